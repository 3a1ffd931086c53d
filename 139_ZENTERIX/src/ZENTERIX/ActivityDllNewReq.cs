using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the activity module of a room.
    /// </summary>
    public sealed class ActivityDllNewReq : JceStruct
    {
        public UserId tUserId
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

        private long _lPid = 0;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private int _iGameId = 0;

        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lPid, 3);
            _os.Write(iGameId, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lPid = _is.Read(lPid, 3, false);
            iGameId = _is.Read(iGameId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGameId, "iGameId");
        }
    }
}
