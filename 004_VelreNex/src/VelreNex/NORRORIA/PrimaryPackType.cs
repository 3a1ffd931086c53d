namespace VelreNex.NORRORIA
{
/// <summary>
/// PrimaryPackType
/// </summary>
public enum PrimaryPackType :int 
{
    /// <summary>
    /// 本地消息
    /// kSecPackTypeHYLocal = 1000,
    /// </summary>
    kSecPackTypeHYLocal = 1000, 
    /// <summary>
    /// StartDownload
    /// kSecPackTypeDownload = 1001,
    /// </summary>
    kSecPackTypeDownload = 1001, 
    /// <summary>
    /// 网络请求
    /// kSecPackTypeNet = 1002,
    /// </summary>
    kSecPackTypeNet = 1002, 
    /// <summary>
    /// 小程序
    /// kSecPackTypeApplet = 1003,
    /// </summary>
    kSecPackTypeApplet = 1003, 
    /// <summary>
    /// UDB登陆
    /// kSecPackTypeELRILIA = 1004,
    /// </summary>
    kSecPackTypeELRILIA = 1004, 
    /// <summary>
    /// mars消息
    /// kSecPackTypeMars = 1005,
    /// </summary>
    kSecPackTypeMars = 1005, 
    /// <summary>
    /// WPF与html互调指令
    /// kSecPackTypeAppletRpcCtrlMsg = 1006,
    /// </summary>
    kSecPackTypeAppletRpcCtrlMsg = 1006, 
    /// <summary>
    /// welrito
    /// kSecPackTypeWelrito = 1007,
    /// </summary>
    kSecPackTypeWelrito = 1007, 
    /// <summary>
    /// 网络信号系统
    /// kSecPackTypeNetSignal = 1008,
    /// </summary>
    kSecPackTypeNetSignal = 1008, 
    /// <summary>
    /// 派对语音房
    /// kSecPackTypeAudioRoom = 1009,
    /// </summary>
    kSecPackTypeAudioRoom = 1009, 
    /// <summary>
    /// 聊天室私信模块
    /// kSecPackTypePrivateMessage = 1010,
    /// </summary>
    kSecPackTypePrivateMessage = 1010, 
    /// <summary>
    /// 向三维TV端发包
    /// kSecPackTypeMultiViewWatch = 1011,
    /// </summary>
    kSecPackTypeMultiViewWatch = 1011, 
    /// <summary>
    /// Voco sdk桌面端IPC
    /// kSecPackTypeVoco = 1012,
    /// </summary>
    kSecPackTypeVoco = 1012, 
    /// <summary>
    /// 窗口位置关系通讯消息
    /// kSecPackTypeSyncWindowMsg = 1013,
    /// </summary>
    kSecPackTypeSyncWindowMsg = 1013, 
    /// <summary>
    /// 通过Ipc发送广告请求
    /// kSecPackTypeAdvertiseVideo = 1014,
    /// </summary>
    kSecPackTypeAdvertiseVideo = 1014, 
    /// <summary>
    /// 内部支付相关消息的分包名。
    /// kSecPackTypeExternalConfig = 1015,
    /// </summary>
    kSecPackTypeExternalConfig = 1015, 
    /// <summary>
    /// 支付相关的统计上报（客户端与js之间交互）
    /// kSecPackTypeExternalAnchor = 1016,
    /// </summary>
    kSecPackTypeExternalAnchor = 1016, 
    /// <summary>
    /// 软件后台上报
    /// kSecPackTypeSoftwareReport = 1017,
    /// </summary>
    kSecPackTypeSoftwareReport = 1017, 
    /// <summary>
    /// 小程序webview
    /// </summary>
    kSecPackTypeAppletWebViewMsg = 1018,
}


}
