/*
 * Carries a subscription event as four JCE fields with tags 0 to 3: a source string, a
 * subscription type, a user id and a window handle stored as a long.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 在订阅时打点
    /// </summary>
    public partial class SubscribeReq : JceStruct
    {
        /// <summary>
        /// 订阅来源
        /// </summary>
        public string sSource { get; set; } = "";
        public int iSubscribeType { get; set; }
        public long lUserId { get; set; }
        /// <summary>
        /// Stored as a long so that a 64-bit handle value fits.
        /// </summary>
        public long lTopWnd { get; set; }  //wpf 窗口Handle

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing source tag leaves sSource at "".
            sSource = _is.Read(sSource, 0, false);
            iSubscribeType = _is.Read(iSubscribeType, 1, false);
            lUserId = _is.Read(lUserId, 2, false);
            lTopWnd = _is.Read(lTopWnd, 3, false);

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sSource, 0, true);
            _os.Write(iSubscribeType, 1);
            _os.Write(lUserId, 2);
            _os.Write(lTopWnd, 3);
        }
    }
}
