using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The place taken in a cloud game queue.
    /// </summary>
    public sealed class EnterCloudGameQueueRsp : JceStruct
    {
        private int _iRetCode = 0;

        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }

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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
            _os.Write(sQueueSessionId, 1);
            _os.Write(iStatus, 2);
            _os.Write(iRank, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
            sQueueSessionId = _is.Read(sQueueSessionId, 1, false);
            iStatus = _is.Read(iStatus, 2, false);
            iRank = _is.Read(iRank, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
            _ds.Display(sQueueSessionId, "sQueueSessionId");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iRank, "iRank");
        }
    }
}
