using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Pushed when the paid-view limit of a video changes.
    /// </summary>
    public sealed class VideoViewLimitChangeNotice : JceStruct
    {
        private string _sPaymentPackageId = "";

        public string sPaymentPackageId
        {
            get { return _sPaymentPackageId; }
            set { _sPaymentPackageId = value; }
        }

        private long _lRandomDelayTimeMs = 0;

        public long lRandomDelayTimeMs
        {
            get { return _lRandomDelayTimeMs; }
            set { _lRandomDelayTimeMs = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPaymentPackageId, 0);
            _os.Write(lRandomDelayTimeMs, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sPaymentPackageId = _is.Read(sPaymentPackageId, 0, false);
            lRandomDelayTimeMs = _is.Read(lRandomDelayTimeMs, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sPaymentPackageId, "sPaymentPackageId");
            _ds.Display(lRandomDelayTimeMs, "lRandomDelayTimeMs");
        }
    }
}
