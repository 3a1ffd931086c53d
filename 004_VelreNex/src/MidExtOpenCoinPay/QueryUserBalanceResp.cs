/*
 * Pairs the common ExtCommonResponse at tag 0 with useableBalance at tag 1. The balance is a
 * string, so no numeric conversion or range applies here. It reads as the empty string when tag 1
 * is absent from a stream read into a fresh instance.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class QueryUserBalanceResp : Wup.Jce.JceStruct
    {
        public MidExtComm.ExtCommonResponse response { get; set; }

        private string _useableBalance = "";

        public string useableBalance
        {
            get { return _useableBalance; }

            set { _useableBalance = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(useableBalance, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            response = ((MidExtComm.ExtCommonResponse)_is.Read<MidExtComm.ExtCommonResponse>(response, 0, false));
            useableBalance = _is.Read(useableBalance, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<MidExtComm.ExtCommonResponse>(this.response, "response");
            _ds.Display<string>(this.useableBalance, "useableBalance");
        }
    }
}
