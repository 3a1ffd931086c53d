/*
 * Numbers top-level packet types with explicit consecutive values, from kSecPackTypeHYLocal 1000
 * to kSecPackTypeAppletWebViewMsg 1018. Because each member sets its own value, a new type takes a
 * number outside 1000 to 1018.
 */
namespace VelreNex.NORRORIA
{
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000,//进程间通信
        kSecPackTypeDownload = 1001,//下载相关
        kSecPackTypeNet = 1002,//网络
        kSecPackTypeApplet = 1003,//小程序
        kSecPackTypeELRILIA = 1004,//ELRILIA
        kSecPackTypeMars = 1005,//长连接
        kSecPackTypeAppletRpcCtrlMsg = 1006,//小程序远程控制消息结构
        kSecPackTypeWelrito = 1007,//热点
        kSecPackTypeNetSignal = 1008,
        kSecPackTypeAudioRoom = 1009,//音频房间
        kSecPackTypePrivateMessage = 1010,//私聊消息
        kSecPackTypeMultiViewWatch = 1011,
        kSecPackTypeVoco = 1012,//语音消息
        kSecPackTypeSyncWindowMsg = 1013,//窗口同步消
        kSecPackTypeAdvertiseVideo = 1014,//点播视频广告数据消息
        kSecPackTypeExternalConfig = 1015,//外部信息配置
        kSecPackTypeExternalAnchor = 1016,//外部主播登录消息
        kSecPackTypeSoftwareReport = 1017,//客户端硬件信息上报
        kSecPackTypeAppletWebViewMsg = 1018,//小程序webview消息
    };
}
