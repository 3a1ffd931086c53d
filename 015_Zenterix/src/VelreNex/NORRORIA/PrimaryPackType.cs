using VelreNex.NORRORIA;

/*
  * 如需更新dll包,打开VelreNex项目,修改MsgType.cs代码,不要改变消息类型顺序并生成模块打包dll,将新的dll拷贝到 HYPIPE目录下的SFBin目录中,
  * 同时也需要更新C#、CEF的协议解析代码
*/

namespace VelreNex.NORRORIA
{
    // 主消息类型
    public enum PrimaryPackType
    {
        /// <summary>
        /// Primary types start at 1000 and rise by one, which keeps them clear of the second-level
        /// SecPackType enums that start at 0. New types go at 1020 onward; per the header note, the
        /// C# and CEF parsers must learn them too.
        /// </summary>
        kSecPackTypeHYLocal = 1000, //直播间本地消息
        kSecPackTypeDownload = 1001, //下载
        kSecPackTypeNet = 1002, //与业务服务器通讯的消息
        kSecPackTypeApplet = 1003,//应用市场
        kSecPackTypeELRILIA=1004,//Udb消息
        kSecPackTypeMars=1005,//mars消息
        kSecPackTypeAppletRpcCtrlMsg = 1006, //小程序rpc消息
        kSecPackTypeWelrito=1007,//WelritoSdk消息
        kSecPackTypeNetSignal=1008,//游戏本地信令接口消息
        kSecPackTypeAudioRoom=1009,//聊天室
        kSecPackTypePrivateMessage = 1010,//私信消息
        kSecPackTypeMultiViewWatch = 1011,//多直播间播放器
        kSecPackTypeVoco = 1012,//Voco
        kSecPackTypeSyncWindowMsg = 1013,//直播间内同步窗口
        kSecPackTypeAdvertiseVideo = 1014,//视频广告
        kSecPackTypeExternalConfig = 1015,//外部主播配置通知
        kSecPackTypeExternalAnchor = 1016,//外部主播通知
        kSecPackTypeSoftwareReport = 1017,//软件使用上报
        kSecPackTypeAppletWebViewMsg = 1018,//小程序webview控制消息
        kSecPackTypeAddPerformanceMonitor = 1019,//性能指标上报消息
    };
}
