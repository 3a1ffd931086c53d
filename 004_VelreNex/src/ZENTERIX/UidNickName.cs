/*
 * Pairs a long id with a nickname string and serializes them as Jce tags 0 and 1, mirrored in
 * ReadFrom and listed by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UidNickName : JceStruct
    {
        private long _lUid;
        /// <summary>
        /// Starts as an empty string rather than null, so a new instance already has a string to
        /// write and to pass to Read.
        /// </summary>
        private string _sNickName = "";

        public long lUid
        {
            set => _lUid = value;
            get => _lUid;
        }

        public string sNickName
        {
            set => _sNickName = value;
            get => _sNickName;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNickName, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNickName = _is.Read(sNickName, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
        }
    }
}
