using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Reports entering or leaving a room; eOp tells which.
    /// </summary>
    public sealed class UserEventReq : JceStruct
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

        private long _lPid = 0;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private int _eOp = 0;

        public int eOp
        {
            get { return _eOp; }
            set { _eOp = value; }
        }

        private string _sTraceSource = "";

        public string sTraceSource
        {
            get { return _sTraceSource; }
            set { _sTraceSource = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lPid, 3);
            _os.Write(eOp, 4);
            _os.Write(sTraceSource, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lPid = _is.Read(lPid, 3, false);
            eOp = _is.Read(eOp, 4, false);
            sTraceSource = _is.Read(sTraceSource, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lPid, "lPid");
            _ds.Display(eOp, "eOp");
            _ds.Display(sTraceSource, "sTraceSource");
        }
    }
}
