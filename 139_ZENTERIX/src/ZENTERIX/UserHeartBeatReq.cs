using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Keeps a viewer counted in a room.
    /// </summary>
    public sealed class UserHeartBeatReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private long _lTid = 0;

        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        private long _lSid = 0;

        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        private long _lShortTid = 0;

        public long lShortTid
        {
            get { return _lShortTid; }
            set { _lShortTid = value; }
        }

        private long _lPid = 0;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lShortTid, 3);
            _os.Write(lPid, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lShortTid = _is.Read(lShortTid, 3, false);
            lPid = _is.Read(lPid, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lShortTid, "lShortTid");
            _ds.Display(lPid, "lPid");
        }
    }
}
