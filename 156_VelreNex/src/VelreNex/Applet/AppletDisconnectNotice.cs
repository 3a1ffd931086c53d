/*
 * Same single-field layout as AppletConnectNotice: one long at tag 0, zero by default, written and
 * read under the same tag.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// 单击的心跳未响应，通知applet断开连接
    /// </summary>
    public class AppletDisconnectNotice : JceStruct
    {
        public long lReserve { get; set; } = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lReserve, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lReserve = _is.Read(lReserve, 0, false);
        }
    }
}
