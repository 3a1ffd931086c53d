using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Result of leaving a cloud game queue.
    /// </summary>
    public sealed class ExitCloudGameQueueRsp : JceStruct
    {
        private int _iRetCode = 0;

        public int iRetCode
        {
            get { return _iRetCode; }
            set { _iRetCode = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRetCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRetCode = _is.Read(iRetCode, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRetCode, "iRetCode");
        }
    }
}
