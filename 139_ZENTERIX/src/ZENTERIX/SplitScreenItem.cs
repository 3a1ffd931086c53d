using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One presenter in a split-screen match.
    /// </summary>
    public sealed class SplitScreenItem : JceStruct
    {
        private long _lUid = 0;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private string _sNick = "";

        public string sNick
        {
            get { return _sNick; }
            set { _sNick = value; }
        }

        private string _sAvatarUrl = "";

        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { _sAvatarUrl = value; }
        }

        private int _iLiveStatus = 0;

        public int iLiveStatus
        {
            get { return _iLiveStatus; }
            set { _iLiveStatus = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sNick, 1);
            _os.Write(sAvatarUrl, 2);
            _os.Write(iLiveStatus, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sNick = _is.Read(sNick, 1, false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, false);
            iLiveStatus = _is.Read(iLiveStatus, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iLiveStatus, "iLiveStatus");
        }
    }
}
