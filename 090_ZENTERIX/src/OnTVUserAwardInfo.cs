/*
 * Describes one user's award entry: two long ids, three strings for nickname, logo and award name,
 * and a nested OnTVBarrage at tag 5. The strings start empty and the nested struct starts null.
 * lUid and lYYid sit at tags 0 and 1, the same positions OnTVInfo gives them, though the rest of
 * the two layouts differ.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVUserAwardInfo : JceStruct
    {
        private long _lUid;
        private long _lYYid;
        private string _sNickName = "";
        private string _sLogo = "";
        private string _sAwardName = "";
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        public long lYYid
        {
            get { return _lYYid; }
            set { _lYYid = value; }
        }
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }
        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }
        public string sAwardName
        {
            get { return _sAwardName; }
            set { _sAwardName = value; }
        }
        public OnTVBarrage tBarrage { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lYYid, 1);
            _os.Write(sNickName, 2, false);
            _os.Write(sLogo, 3, false);
            _os.Write(sAwardName, 4, false);
            // The nested struct goes last at tag 5; the strings before it are written with the
            // extra false argument, while ints and structs are written without it.
            _os.Write(tBarrage, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lYYid = _is.Read(lYYid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            sLogo = _is.Read(sLogo, 3, false);
            sAwardName = _is.Read(sAwardName, 4, false);
            // Reading tBarrage passes the current value, null on a fresh instance, as the value to
            // keep when tag 5 is absent.
            tBarrage = _is.Read<OnTVBarrage>(tBarrage, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lYYid, "lYYid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sLogo, "sLogo");
            _ds.Display(sAwardName, "sAwardName");
            _ds.Display<OnTVBarrage>(tBarrage, "tBarrage");
        }
    }
}
