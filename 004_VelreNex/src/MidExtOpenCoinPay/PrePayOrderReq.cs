/*
 * Assembles a request as JCE tags 0 to 6 from a user identity, the shared ExtCommonRequest, a
 * Signature, three scalar ids and a nested PrePayOrder. The nested objects have no initializer and
 * start null, while the scalar ids default to empty strings and 0.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class PrePayOrderReq : Wup.Jce.JceStruct
    {
        public ZENTERIX.UserId tId { get; set; }

        public MidExtComm.ExtCommonRequest request { get; set; }

        private string _appId = "";

        private string _extUuid = "";

        private long _pid = 0;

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

        public long pid
        {
            get { return _pid; }

            set { _pid = value; }
        }

        public PrePayOrder prePayOrder { get; set; }

        public Signature signature { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Writes follow the tags, not the declaration order. signature is declared last but
            // goes out at tag 2, before appId, extUuid and pid at tags 3 to 5, and prePayOrder
            // closes at tag 6. ReadFrom and Display keep the same sequence.
            _os.Write(tId, 0);
            _os.Write(request, 1);
            _os.Write(signature, 2);
            _os.Write(appId, 3, true);
            _os.Write(extUuid, 4, true);
            _os.Write(pid, 5);
            _os.Write(prePayOrder, 6);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = ((ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(tId, 0, false));
            request = ((MidExtComm.ExtCommonRequest)_is.Read<MidExtComm.ExtCommonRequest>(request, 1, false));
            // If the stream has no tag 2, signature keeps whatever it held before the call, which
            // is null on a fresh instance.
            signature = ((Signature)_is.Read<Signature>(signature, 2, false));
            appId = _is.Read(appId, 3, false);
            extUuid = _is.Read(extUuid, 4, false);
            pid = _is.Read(pid, 5, false);
            prePayOrder = ((PrePayOrder)_is.Read<PrePayOrder>(prePayOrder, 6, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(this.tId, "tId");
            _ds.Display<MidExtComm.ExtCommonRequest>(this.request, "request");
            _ds.Display<Signature>(this.signature, "signature");
            _ds.Display<string>(this.appId, "appId");
            _ds.Display<string>(this.extUuid, "extUuid");
            _ds.Display<long>(this.pid, "pid");
            _ds.Display<PrePayOrder>(this.prePayOrder, "prePayOrder");
        }
    }
}
