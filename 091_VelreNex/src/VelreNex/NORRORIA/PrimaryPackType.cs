namespace VelreNex.NORRORIA
{
    /// <summary>
    /// Pipe消息类型
    /// </summary>
    public enum PrimaryPackType
    {
        /// <summary>
        /// 本地
        /// </summary>
        kSecPackTypeHYLocal = 1000,

        /// <summary>
        /// 下载服务
        /// </summary>
        kSecPackTypeDownload = 1001,

        /// <summary>
        /// 安全网络服务
        /// </summary>
        kSecPackTypeNet = 1002,

        /// <summary>
        /// 端内小应用服务
        /// </summary>
        kSecPackTypeApplet = 1003,

        /// <summary>
        /// udb服务
        /// </summary>
        kSecPackTypeELRILIA = 1004,

        /// <summary>
        /// 常驻服务
        /// </summary>
        kSecPackTypeMars = 1005,

        /// <summary>
        /// 小程序Rpc远程控制
        /// </summary>
        kSecPackTypeAppletRpcCtrlMsg = 1006,

        /// <summary>
        /// 高清录制服务
        /// </summary>
        kSecPackTypeWelrito = 1007,

        /// <summary>
        /// 实时消息服务
        /// </summary>
        kSecPackTypeNetSignal = 1008,

        /// <summary>
        /// 房间上麦消息
        /// </summary>
        kSecPackTypeAudioRoom = 1009,

        /// <summary>
        /// 私信
        /// </summary>
        kSecPackTypePrivateMessage = 1010,

        /// <summary>
        /// 画中画
        /// </summary>
        kSecPackTypeMultiViewWatch = 1011,

        /// <summary>
        /// 语音服务
        /// </summary>
        kSecPackTypeVoco = 1012,

        /// <summary>
        /// 画中画消息包类型
        /// </summary>
        kSecPackTypeSyncWindowMsg = 1013,

        /// <summary>
        /// 广告透传服务视频信息
        /// </summary>
        kSecPackTypeAdvertiseVideo = 1014,

        /// <summary>
        /// 配置类
        /// </summary>
        kSecPackTypeExternalConfig = 1015,

        /// <summary>
        /// 外发调用主站JS方法
        /// </summary>
        kSecPackTypeExternalAnchor = 1016,

        /// <summary>
        /// PC_Mars服务
        /// </summary>
        kSecPackTypeSoftwareReport = 1017,

        /// <summary>
        /// 端内小应用全局消息
        /// </summary>
        kSecPackTypeAppletWebViewMsg = 1018,

        /// <summary>
        /// 新增性能检测
        /// </summary>
        kSecPackTypeAddPerformanceMonitor = 1019,
    }
}
