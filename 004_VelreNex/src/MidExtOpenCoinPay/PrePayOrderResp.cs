/*
 * Pairs the common ExtCommonResponse at tag 0 with a PrePayOrderInfoResp at tag 1, writing,
 * reading and displaying both in that order. Each nested object stays null when it is never set,
 * or when its tag is missing from a stream read into a fresh instance.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class PrePayOrderResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set; }

        public PrePayOrderInfoResp prePayOrderInfoResp { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(prePayOrderInfoResp, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            response = ((MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(response, 0, false));
            prePayOrderInfoResp = ((PrePayOrderInfoResp)_is.Read<PrePayOrderInfoResp>(prePayOrderInfoResp, 1, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display<PrePayOrderInfoResp>(this.prePayOrderInfoResp, "prePayOrderInfoResp");
        }
    }
}
