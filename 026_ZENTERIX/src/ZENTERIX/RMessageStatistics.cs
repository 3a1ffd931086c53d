/*
 * Carries a single message counter, iRCount, serialized under Jce tag 0, read back as optional and
 * shown by Display.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// 消息统计
    ///
    public sealed class RMessageStatistics : JceStruct
    {
        ///
        /// 消息撤回数
        ///
        public int iRCount { get { return _iRCount; } set { _iRCount = value; } }
        private int _iRCount = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            // The counter is written as it stands; negative values are neither rejected nor
            // clamped.
            _os.Write(iRCount, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRCount = _is.Read(iRCount, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRCount, "iRCount");
        }
    }
}
