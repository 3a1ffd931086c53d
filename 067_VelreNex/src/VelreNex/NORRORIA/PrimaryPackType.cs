namespace VelreNex.NORRORIA
{
    /// <summary>
    /// 1000 字节极速推包开发者自定义类型对应关系如下，双方定义需保持一致
    /// </summary>
    public enum PrimaryPackType
    {
        /// <summary>
        /// 内部用途
        /// </summary>
        kSecPackTypeHYLocal = 1000,

        /// <summary>
        /// 下载
        /// </summary>
        kSecPackTypeDownload = 1001,

        /// <summary>
        /// 网络请求
        /// </summary>
        kSecPackTypeNet = 1002,

        /// <summary>
        /// 小程序
        /// </summary>
        kSecPackTypeApplet = 1003,

        /// <summary>
        /// ELRILIA
        /// </summary>
        kSecPackTypeELRILIA = 1004,
        /// <summary>
        /// mars
        /// </summary>
        kSecPackTypeMars = 1005,
        /// <summary>
        /// 调用applet 事件
        /// </summary>
        kSecPackTypeAppletRpcCtrlMsg = 1006,

        /// <summary>
        /// WELRITO
        /// </summary>
        kSecPackTypeWelrito = 1007,

        /// <summary>
        /// 调用通知
        /// </summary>
        kSecPackTypeNetSignal = 1008,

        /// <summary>
        /// Packet types from 1009 on are numbered explicitly in order. The peer side must use the
        /// same values.
        /// </summary>
        kSecPackTypeAudioRoom = 1009,

        kSecPackTypePrivateMessage = 1010,
        kSecPackTypeMultiViewWatch = 1011,
        kSecPackTypeVoco = 1012,
        kSecPackTypeSyncWindowMsg = 1013,
        kSecPackTypeAdvertiseVideo = 1014,
        kSecPackTypeExternalConfig = 1015,
        kSecPackTypeExternalAnchor = 1016,
        kSecPackTypeSoftwareReport = 1017,
        kSecPackTypeAppletWebViewMsg = 1018,
    }
}
