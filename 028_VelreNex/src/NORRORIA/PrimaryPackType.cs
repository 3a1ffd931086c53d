/*
 * Lists the top-level routing codes stored in a pipe packet's integer iUrl field, which tell the
 * receiver which subsystem a payload belongs to. The values are explicit and contiguous from 1000
 * to 1019, so they stay fixed if members are reordered.
 */
namespace VelreNex.NORRORIA
{
    public enum PrimaryPackType
    {
        kSecPackTypeHYLocal = 1000,//暂未使用，若使用预留
        kSecPackTypeDownload = 1001,//下载
        kSecPackTypeNet = 1002,//长连接
        kSecPackTypeApplet =  1003,//小程序相关
        kSecPackTypeELRILIA    =   1004,  //验证UDB
        kSecPackTypeMars    =   1005,  //长连接相关
        kSecPackTypeAppletRpcCtrlMsg = 1006, //小程序DirectX渲染相关数据通知
        kSecPackTypeWelrito = 1007,//安全
        kSecPackTypeNetSignal = 1008,//WS全局信号监听
        kSecPackTypeAudioRoom = 1009,
        kSecPackTypePrivateMessage = 1010,
        kSecPackTypeMultiViewWatch = 1011,
        kSecPackTypeVoco = 1012,
        kSecPackTypeSyncWindowMsg = 1013,
        kSecPackTypeAdvertiseVideo = 1014,
        kSecPackTypeExternalConfig = 1015,//外部进程向Hyexternal请求内部下载配置信息
        kSecPackTypeExternalAnchor = 1016,//外部进程向HyExternal请求主播相关信息
        kSecPackTypeSoftwareReport = 1017,//外部进程向HyExternal请求运行信息
        kSecPackTypeAppletWebViewMsg = 1018,
        /// <summary>
        /// The external proxy sends add, delete and interval-setting performance monitor messages
        /// under this one code.
        /// </summary>
        kSecPackTypeAddPerformanceMonitor = 1019,
    }
}
