/*
 * Pairs the common ExtCommonResponse at tag 0 with an H5Info at tag 1, the same layout as
 * GetExchangePanelUrlReqResp. Both properties start null and remain null after ReadFrom when their
 * tag is not present.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class RequestConsumeResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set; }

        public H5Info addressInfo { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(addressInfo, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            response = ((MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(response, 0, false));
            addressInfo = ((H5Info)_is.Read<H5Info>(addressInfo, 1, false));
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display<H5Info>(this.addressInfo, "addressInfo");
        }
    }
}
