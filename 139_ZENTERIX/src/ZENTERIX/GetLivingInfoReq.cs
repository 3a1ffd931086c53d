using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks whether a presenter or channel is live.
    /// </summary>
    public sealed class GetLivingInfoReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private long _lTopSid = 0;

        public long lTopSid
        {
            get { return _lTopSid; }
            set { _lTopSid = value; }
        }

        private long _lSubSid = 0;

        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value; }
        }

        private long _lPresenterUid = 0;

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        private string _sPassword = "";

        public string sPassword
        {
            get { return _sPassword; }
            set { _sPassword = value; }
        }

        private int _iIpStack = 0;

        public int iIpStack
        {
            get { return _iIpStack; }
            set { _iIpStack = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lPresenterUid, 3);
            _os.Write(sPassword, 4);
            _os.Write(iIpStack, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTopSid = _is.Read(lTopSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
            lPresenterUid = _is.Read(lPresenterUid, 3, false);
            sPassword = _is.Read(sPassword, 4, false);
            iIpStack = _is.Read(iIpStack, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTopSid, "lTopSid");
            _ds.Display(lSubSid, "lSubSid");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sPassword, "sPassword");
            _ds.Display(iIpStack, "iIpStack");
        }
    }
}
