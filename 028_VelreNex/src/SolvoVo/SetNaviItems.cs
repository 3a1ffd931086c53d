/*
 * Holds six show flags under tags 0 to 5: matches, lives, classes, videos, web games and
 * bYowaShow.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class SetNaviItems : JceStruct
    {
        /// <summary>
        /// All six flags default to false, so any tag absent from a decoded message leaves that
        /// flag false on a fresh instance.
        /// </summary>
        public bool bMatchesShow { get; set; }
        public bool bLivesShow { get; set; }
        public bool bClassesShow { get; set; }
        public bool bVideoesShow { get; set; }
        public bool bWebGameShow { get; set; }
        public bool bYowaShow { get; set; }

        /// <summary>
        /// Tags follow declaration order 0 to 5 in both methods. Reordering the properties changes
        /// nothing on the wire, but renumbering tags changes the layout.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            bMatchesShow = _is.Read(bMatchesShow, 0, false);
            bLivesShow = _is.Read(bLivesShow, 1, false);
            bClassesShow = _is.Read(bClassesShow, 2, false);
            bVideoesShow = _is.Read(bVideoesShow, 3, false);
            bWebGameShow = _is.Read(bWebGameShow, 4, false);
            bYowaShow = _is.Read(bYowaShow, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bMatchesShow, 0);
            _os.Write(bLivesShow, 1);
            _os.Write(bClassesShow, 2);
            _os.Write(bVideoesShow, 3);
            _os.Write(bWebGameShow, 4);
            _os.Write(bYowaShow, 5);
        }
    }
}
