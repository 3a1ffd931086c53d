/*
 * Two-string JCE struct with welfareCode at tag 0 and welfarePwd at tag 1, written, read back and
 * displayed in that order.
 */
using System.Text;
using Wup.Jce;
namespace GameRelease
{
    public sealed class WelfareActivationCode : JceStruct
    {
        private string _welfareCode = "";
        public string welfareCode
        {
            get { return _welfareCode; }
            set { _welfareCode = value; }
        }
        /// <summary>
        /// welfarePwd starts empty like welfareCode and is stored exactly as set.
        /// </summary>
        private string _welfarePwd = "";
        public string welfarePwd
        {
            get { return _welfarePwd; }
            set { _welfarePwd = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.welfareCode, 0, true);
            _os.Write(this.welfarePwd, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.welfareCode = _is.Read(this.welfareCode, 0, false);
            this.welfarePwd = _is.Read(this.welfarePwd, 1, false);
        }
        /// <summary>
        /// Display prints welfarePwd in plain text alongside the code, so any debug dump of this
        /// struct includes both values.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.welfareCode, "welfareCode");
            _ds.Display(this.welfarePwd, "welfarePwd");
        }
    }
}
