/*
 * Carries a show flag at tag 0, true by default, and a window handle as a long at tag 1. A missing
 * tag 0 keeps the flag true.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 人机验证
    /// </summary>
    public class UserSafeVerify : JceStruct
    {
        public bool bShow { get; set; } = true;

        public long lTopWnd { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
            lTopWnd = _is.Read(lTopWnd, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
            _os.Write(lTopWnd, 1);
        }
    }
}
