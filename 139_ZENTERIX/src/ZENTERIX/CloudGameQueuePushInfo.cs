using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Pushed while waiting in a cloud game queue.
    /// </summary>
    public sealed class CloudGameQueuePushInfo : JceStruct
    {
        private string _sQueueSessionId = "";

        public string sQueueSessionId
        {
            get { return _sQueueSessionId; }
            set { _sQueueSessionId = value; }
        }

        private int _iStatus = 0;

        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        private int _iRank = 0;

        public int iRank
        {
            get { return _iRank; }
            set { _iRank = value; }
        }

        private long _lRemainTime = 0;

        public long lRemainTime
        {
            get { return _lRemainTime; }
            set { _lRemainTime = value; }
        }

        private string _sZenteRixUA = "";

        public string sZenteRixUA
        {
            get { return _sZenteRixUA; }
            set { _sZenteRixUA = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sQueueSessionId, 0);
            _os.Write(iStatus, 1);
            _os.Write(iRank, 2);
            _os.Write(lRemainTime, 3);
            _os.Write(sZenteRixUA, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sQueueSessionId = _is.Read(sQueueSessionId, 0, false);
            iStatus = _is.Read(iStatus, 1, false);
            iRank = _is.Read(iRank, 2, false);
            lRemainTime = _is.Read(lRemainTime, 3, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sQueueSessionId, "sQueueSessionId");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iRank, "iRank");
            _ds.Display(lRemainTime, "lRemainTime");
            _ds.Display(sZenteRixUA, "sZenteRixUA");
        }
    }
}
