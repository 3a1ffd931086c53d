/*
 * Carries a response of a token string and an expiry number, written as tags 0 and 1 and read back
 * from the same tags; Display prints both under their property names.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class GetCdnTokenExRsp : JceStruct
    {
        public string sFlvToken
        {
            get
            {
                return this._sFlvToken;
            }
            set
            {
                this._sFlvToken = value;
            }
        }
        public int iExpireTime
        {
            get
            {
                return this._iExpireTime;
            }
            set
            {
                this._iExpireTime = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFlvToken, 0, true);
            _os.Write(this.iExpireTime, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The existing value is passed as the default, so a new object reading a stream
            // without tag 1 keeps iExpireTime at 0.
            this.sFlvToken = _is.Read(this.sFlvToken, 0, false);
            this.iExpireTime = _is.Read(this.iExpireTime, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.sFlvToken, "sFlvToken");
            _jceDisplayer.Display(this.iExpireTime, "iExpireTime");
        }
        private string _sFlvToken = "";
        private int _iExpireTime;
    }
}
