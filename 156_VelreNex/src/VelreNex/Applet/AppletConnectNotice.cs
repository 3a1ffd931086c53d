/*
 * Notice with one long at tag 0 that defaults to zero. WriteTo and ReadFrom both use that tag, so
 * the value round-trips unchanged.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// 通知applet单机连接成功
    /// </summary>
    public class AppletConnectNotice: JceStruct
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
