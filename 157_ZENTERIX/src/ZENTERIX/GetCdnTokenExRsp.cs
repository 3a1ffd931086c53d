/*
 * Holds a token string at Jce tag 0 and an int expiry value at tag 1 as a response body, and
 * Display prints both for logs.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class GetCdnTokenExRsp : JceStruct {
        private string _sFlvToken = "";
        public string sFlvToken {
            get {
                return this._sFlvToken;
            }
            set {
                this._sFlvToken = value;
            }
        }

        /// <summary>
        /// Plain int; the code applies no unit or range to it, so a value of 0 can come either from
        /// an explicit zero or from a stream that lacks tag 1.
        /// </summary>
        private int _iExpireTime;
        public int iExpireTime {
            get {
                return this._iExpireTime;
            }
            set {
                this._iExpireTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.sFlvToken, 0, true);
            _os.Write(this.iExpireTime, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.sFlvToken = _is.Read(this.sFlvToken, 0, false);
            this.iExpireTime = _is.Read(this.iExpireTime, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sFlvToken, "sFlvToken");
            _ds.Display(this.iExpireTime, "iExpireTime");
        }
    }
}
