namespace VelreNex.NORRORIA
{
    /// <summary>
    /// Values are explicit and contiguous from 1000 to 1016. No member is 0, so
    /// default(PrimaryPackType) matches none.
    /// </summary>
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000, // 本地消息
        kSecPackTypeDownload = 1001,    // 下载消息
        kSecPackTypeNet = 1002,    // 网络请求消息
        kSecPackTypeApplet = 1003, // 小程序消息
        kSecPackTypeELRILIA = 1004, // UDB消息
        kSecPackTypeMars = 1005, // 网络层消息
        kSecPackTypeAppletRpcCtrlMsg = 1006,
        kSecPackTypeWelrito = 1007, // imsdk消息
        kSecPackTypeNetSignal = 1008, // 网络层，信令消息
        kSecPackTypeAudioRoom = 1009, // 音频房间
        kSecPackTypePrivateMessage = 1010, // 私聊数据
        kSecPackTypeMultiViewWatch = 1011, // 分屏观看
        kSecPackTypeVoco = 1012, // voco 进程播放器消息
        kSecPackTypeSyncWindowMsg = 1013, // 外站带来的Window
        kSecPackTypeAdvertiseVideo = 1014, // 视频流广告
        kSecPackTypeExternalConfig = 1015, // 外站配置信息
        kSecPackTypeExternalAnchor = 1016, // 外站主播信息
    }
}
