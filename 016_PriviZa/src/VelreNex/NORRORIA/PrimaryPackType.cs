/*
 * Top-level packet kinds, each set explicitly, so moving a member never changes its value, but
 * every code must stay unique. No member is 0, so an unassigned field holds a value with no name
 * here.
 */
namespace VelreNex.NORRORIA {
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000,
        kSecPackTypeDownload = 1001,
        kSecPackTypeNet = 1002,
        kSecPackTypeApplet = 1003,
        kSecPackTypeELRILIA = 1004,
        kSecPackTypeMars=  1005,
        kSecPackTypeAppletRpcCtrlMsg = 1006, // 小程序通道控制光通道
        kSecPackTypeWelrito = 1007,           // 魔顔
        kSecPackTypeNetSignal = 1008,        // 信号服务
        kSecPackTypeAudioRoom = 1009,        // 轰趴房
        kSecPackTypePrivateMessage = 1010,   // 私信
        kSecPackTypeMultiViewWatch = 1011,   // 单进程开播
        kSecPackTypeVoco = 1012,             // vocco
        kSecPackTypeSyncWindowMsg = 1013,    // 同步窗口通道
        kSecPackTypeAdvertiseVideo = 1014,      // 视频广告
        kSecPackTypeExternalConfig = 1015,       // 通知服外部业务配置
        kSecPackTypeExternalAnchor = 1016,      // 通知服主播状态变更
        kSecPackTypeSoftwareReport = 1017,   //虎牙/直播客户端软件信息上报
        kSecPackTypeAppletWebViewMsg = 1018, // 直播小程序处理CommonWebView相关消息的通道
        /// <summary>
        /// Codes 1000 through 1019 are all taken with no gap; the next free code is 1020.
        /// </summary>
        kSecPackTypeAddPerformanceMonitor = 1019,// 性能模块相关相关
    };
}
