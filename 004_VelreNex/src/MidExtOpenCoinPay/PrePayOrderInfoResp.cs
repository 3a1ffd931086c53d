/*
 * Holds four strings at tags 0 to 3: a code and message, a nonce and an order id. It is nested at
 * tag 1 of PrePayOrderResp. Its preOrderNonce and purchaseOrderId share their names with the
 * fields that RequestConsumeReq writes at tags 5 and 4.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class PrePayOrderInfoResp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// code is a string, unlike the integer res of ExtCommonResponse, so a caller reading
        /// PrePayOrderResp sees two separate results of different types.
        /// </summary>
        private string _code = "";

        private string _msg = "";

        private string _preOrderNonce = "";

        private string _purchaseOrderId = "";

        public string code
        {
            get { return _code; }

            set { _code = value; }
        }

        public string msg
        {
            get { return _msg; }

            set { _msg = value; }
        }

        public string preOrderNonce
        {
            get { return _preOrderNonce; }

            set { _preOrderNonce = value; }
        }

        public string purchaseOrderId
        {
            get { return _purchaseOrderId; }

            set { _purchaseOrderId = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(code, 0, true);
            _os.Write(msg, 1, true);
            _os.Write(preOrderNonce, 2, true);
            _os.Write(purchaseOrderId, 3, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            code = _is.Read(code, 0, false);
            msg = _is.Read(msg, 1, false);
            preOrderNonce = _is.Read(preOrderNonce, 2, false);
            purchaseOrderId = _is.Read(purchaseOrderId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string>(this.code, "code");
            _ds.Display<string>(this.msg, "msg");
            _ds.Display<string>(this.preOrderNonce, "preOrderNonce");
            _ds.Display<string>(this.purchaseOrderId, "purchaseOrderId");
        }
    }
}
