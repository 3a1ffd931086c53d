/*
 * Pairs a game number with a game name at tags 0 and 1, with matching serialize, deserialize and
 * display methods.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TopWatchCategory : JceStruct
    {
        private int _iGameId = 0;
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        private string _sGameName = "";
        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iGameId, 0);
            _os.Write(sGameName, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Fields read as optional keep their prior values when absent, so a fresh instance
            // that reads empty input ends with iGameId 0 and an empty sGameName.
            iGameId = _is.Read(iGameId, 0, false);
            sGameName = _is.Read(sGameName, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(iGameId, "iGameId");
            d.Display(sGameName, "sGameName");
        }
    }
}
