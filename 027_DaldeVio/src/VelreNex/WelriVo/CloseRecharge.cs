/*
 * Carries a single integer close source under JCE tag 1, not 0, and both ReadFrom and WriteTo use
 * that same tag.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public partial class CloseRecharge : JceStruct
    {
        /// <summary>
        /// 关闭来源
        /// </summary>
        public int iCloseFrom { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iCloseFrom = _is.Read(iCloseFrom, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCloseFrom, 1);
        }
    }
}
