/*
 * Carries a user identity at tag 0, the shared ExtCommonRequest at tag 1 and four strings at tags
 * 2 to 5. Its purchaseOrderId and preOrderNonce share their names with fields of
 * PrePayOrderInfoResp, though this type does not link them itself. The nested objects start null
 * and the strings start empty.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class RequestConsumeReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        public MidExtComm.ExtCommonRequest request { get; set; }

        private string _appId = "";

        private string _extUuid = "";

        private string _purchaseOrderId = "";

        private string _preOrderNonce = "";

        public string appId
        {
            get { return _appId; }

            set { _appId = value; }
        }

        public string extUuid
        {
            get { return _extUuid; }

            set { _extUuid = value; }
        }

        public string purchaseOrderId
        {
            get { return _purchaseOrderId; }

            set { _purchaseOrderId = value; }
        }

        public string preOrderNonce
        {
            get { return _preOrderNonce; }

            set { _preOrderNonce = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(request, 1);
            // Unlike the other requests here, this one carries no pid. Its tags run without gaps
            // from 0 to 5, and ReadFrom reads the same numbers in the same order.
            _os.Write(appId, 2, true);
            _os.Write(extUuid, 3, true);
            _os.Write(purchaseOrderId, 4, true);
            _os.Write(preOrderNonce, 5, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // A missing tag keeps the field's prior value, so an empty nonce after reading can
            // mean either that the sender omitted it or that it was sent empty.
            tId = ((ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(tId, 0, false));
            request = ((MidExtComm.ExtCommonRequest)_is.Read<MidExtComm.ExtCommonRequest>(request, 1, false));
            appId = _is.Read(appId, 2, false);
            extUuid = _is.Read(extUuid, 3, false);
            purchaseOrderId = _is.Read(purchaseOrderId, 4, false);
            preOrderNonce = _is.Read(preOrderNonce, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display<MidExtComm.ExtCommonRequest>(this.request, "request");
            _ds.Display<string>(this.appId, "appId");
            _ds.Display<string>(this.extUuid, "extUuid");
            _ds.Display<string>(this.purchaseOrderId, "purchaseOrderId");
            _ds.Display<string>(this.preOrderNonce, "preOrderNonce");
        }
    }
}
