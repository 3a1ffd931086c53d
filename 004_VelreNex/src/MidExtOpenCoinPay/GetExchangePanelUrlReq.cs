/*
 * Builds a request from a ZENTERIX.UserId at tag 0, the shared ExtCommonRequest at tag 1, and then
 * pid, extUuid and appId. The two nested objects have no initializer and start null, while the
 * three scalar fields default to 0 and empty strings.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class GetExchangePanelUrlReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        public MidExtComm.ExtCommonRequest request { get; set; }

        private long _pid = 0;

        private string _extUuid = "";

        private string _appId = "";

        public long pid
        {
            get { return _pid; }

            set { _pid = value; }
        }

        public string extUuid
        {
            get { return _extUuid; }

            set { _extUuid = value; }
        }

        public string appId
        {
            get { return _appId; }

            set { _appId = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(request, 1);
            _os.Write(pid, 2);
            // Tags 3 and 4 are unused here: extUuid is tag 5 and appId tag 6. ReadFrom uses the
            // same numbers, so these must match the peer rather than follow the property order.
            _os.Write(extUuid, 5, true);
            _os.Write(appId, 6, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = ((ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(tId, 0, false));
            request = ((MidExtComm.ExtCommonRequest)_is.Read<MidExtComm.ExtCommonRequest>(request, 1, false));
            pid = _is.Read(pid, 2, false);
            extUuid = _is.Read(extUuid, 5, false);
            appId = _is.Read(appId, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display<MidExtComm.ExtCommonRequest>(this.request, "request");
            _ds.Display<long>(this.pid, "pid");
            _ds.Display<string>(this.extUuid, "extUuid");
            _ds.Display<string>(this.appId, "appId");
        }
    }
}
