/*
 * Response holding one int result, iResult, written to and read from Jce tag 0 and shown by
 * Display.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 【备注】：
    /// AdminoRhino微服务提供的接入接口，包括：WUP(tars)接口、CP接口(http)。
    ///
    public sealed class ReportMessageRsp : JceStruct
    {
        ///
        /// 【备注】：
        /// 0：匹配非可管理词
        /// 1：匹配到可管理词
        ///
        public int iResult { get { return _iResult; } set { _iResult = value; } }
        private int _iResult = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            // Values other than 0 and 1 are not rejected. On read, a missing tag leaves the
            // current value, which starts at 0.
            _os.Write(iResult, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iResult = _is.Read(iResult, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iResult, "iResult");
        }
    }
}
