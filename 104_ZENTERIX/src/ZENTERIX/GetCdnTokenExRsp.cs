/*
 * Response struct with a token string at tag 0 and an int iExpireTime at tag 1, written, read and
 * displayed in that order.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetCdnTokenExRsp : JceStruct
    {
        private string _sFlvToken = "";
        /// <summary>
        /// Plain int at tag 1 that starts at zero. ReadFrom passes it in as the current value, so a
        /// new instance begins from zero.
        /// </summary>
        private int _iExpireTime = 0;

        public string sFlvToken { get => _sFlvToken; set => _sFlvToken = value; }
        public int iExpireTime { get => _iExpireTime; set => _iExpireTime = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFlvToken, 0, true);
            _os.Write(this.iExpireTime, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.sFlvToken = _is.Read(this.sFlvToken, 0, false);
            this.iExpireTime = _is.Read(this.iExpireTime, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display(this.sFlvToken, "sFlvToken");
            _ceDisplayer.Display(this.iExpireTime, "iExpireTime");
        }
    }
}
