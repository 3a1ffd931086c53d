/*
 * Groups four strings, timeStamp, signType, signStr and nonce, as JCE tags 0 to 3, and is nested
 * at tag 2 of PrePayOrderReq. Nothing here computes or checks a signature; the type only moves the
 * values on and off the stream.
 */
using System.Text;

namespace MidExtOpenCoinPay
{
    public sealed class Signature : Wup.Jce.JceStruct
    {
        /// <summary>
        /// The time stamp is text, not a number, so its format and unit are whatever the caller
        /// fills in.
        /// </summary>
        private string _timeStamp = "";

        private string _signType = "";

        private string _signStr = "";

        private string _nonce = "";

        public string timeStamp
        {
            get { return _timeStamp; }

            set { _timeStamp = value; }
        }

        public string signType
        {
            get { return _signType; }

            set { _signType = value; }
        }

        public string signStr
        {
            get { return _signStr; }

            set { _signStr = value; }
        }

        public string nonce
        {
            get { return _nonce; }

            set { _nonce = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(timeStamp, 0, true);
            _os.Write(signType, 1, true);
            _os.Write(signStr, 2, true);
            _os.Write(nonce, 3, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            timeStamp = _is.Read(timeStamp, 0, false);
            signType = _is.Read(signType, 1, false);
            signStr = _is.Read(signStr, 2, false);
            nonce = _is.Read(nonce, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<string>(this.timeStamp, "timeStamp");
            _ds.Display<string>(this.signType, "signType");
            _ds.Display<string>(this.signStr, "signStr");
            _ds.Display<string>(this.nonce, "nonce");
        }
    }
}
