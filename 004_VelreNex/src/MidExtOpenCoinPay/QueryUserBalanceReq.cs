/*
 * Carries a user identity at tag 0, the shared ExtCommonRequest at tag 1, and extUuid, appId and
 * pid at tags 3 to 5. The nested objects start null, and the scalars default to empty strings and
 * 0.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class QueryUserBalanceReq : Wup.Jce.JceStruct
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
            // Tag 2 is skipped, and pid, declared first among the scalars, is written last at tag
            // 5. ReadFrom must keep these numbers, since the same-named fields sit at other tags
            // in GetExchangePanelUrlReq and PrePayOrderReq.
            _os.Write(extUuid, 3, true);
            _os.Write(appId, 4, true);
            _os.Write(pid, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = ((ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(tId, 0, false));
            request = ((MidExtComm.ExtCommonRequest)_is.Read<MidExtComm.ExtCommonRequest>(request, 1, false));
            extUuid = _is.Read(extUuid, 3, false);
            appId = _is.Read(appId, 4, false);
            pid = _is.Read(pid, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display<MidExtComm.ExtCommonRequest>(this.request, "request");
            _ds.Display<string>(this.extUuid, "extUuid");
            _ds.Display<string>(this.appId, "appId");
            _ds.Display<long>(this.pid, "pid");
        }
    }
}
