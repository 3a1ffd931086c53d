/*
 * Numbers the primary pack kinds, one per message family such as download, network, applet, audio
 * room, private message and web-view traffic. The values run without gaps from 1000 to 1018, so
 * the next free value is 1019.
 */
namespace VelreNex.NORRORIA
{
    /// <summary>
    /// 数据类型定义
    /// </summary>
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000,
        kSecPackTypeDownload = 1001,
        kSecPackTypeNet = 1002,
        kSecPackTypeApplet = 1003,
        kSecPackTypeELRILIA = 1004,
        kSecPackTypeMars = 1005,
        kSecPackTypeAppletRpcCtrlMsg = 1006,
        kSecPackTypeWelrito = 1007,

        // applet相关
        kSecPackTypeNetSignal = 1008,//信号消息服务

        // audioroom audioroom->daldevio
        kSecPackTypeAudioRoom = 1009,

        kSecPackTypePrivateMessage = 1010, // 私聊

        kSecPackTypeMultiViewWatch = 1011, // 多视角观看

        kSecPackTypeVoco = 1012, // 口嗨消息包

        kSecPackTypeSyncWindowMsg = 1013, // 弹幕同步窗口消息

        kSecPackTypeAdvertiseVideo = 1014,

        kSecPackTypeExternalConfig = 1015,

        kSecPackTypeExternalAnchor = 1016,

        kSecPackTypeSoftwareReport = 1017,

        kSecPackTypeAppletWebViewMsg = 1018,  // H5与智能体通信消息
    }
}
