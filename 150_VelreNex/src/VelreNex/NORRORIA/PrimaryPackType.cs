namespace VelreNex.NORRORIA
{
    /// <summary>PipeCommand的数据类型</summary>
    public enum PrimaryPackType : int
    {
        /// <summary>与HYLivingUI模块进行通信，接收与发送的消息包协议号 </summary>
        kSecPackTypeHYLocal = 1000,

        /// <summary>diwnload模块接收的消息包协议号 </summary>
        kSecPackTypeDownload = 1001,

        /// <summary>net模块YYHttp Start包协议号</summary>
        kSecPackTypeNet = 1002,

        /// <summary>applet模块 </summary>
        kSecPackTypeApplet = 1003,

        /// <summary>udb端对端rpc管道 </summary>
        kSecPackTypeELRILIA = 1004,

        /// <summary>Mars网络模块对端消息 </summary>
        kSecPackTypeMars = 1005,

        /// <summary>
        /// 用于Applet与HostApplet之间的RPC消息通知
        /// </summary>
        kSecPackTypeAppletRpcCtrlMsg = 1006,

        /// <summary>
        /// 用于Hiisee进程内部，模块之间的通信.
        /// </summary>
        kSecPackTypeWelrito = 1007,

        /// <summary>
        /// 应用执行网络信号通知
        /// </summary>
        kSecPackTypeNetSignal = 1008,

        /// <summary>AudioRoom</summary>
        kSecPackTypeAudioRoom = 1009,

        /// <summary>AppChatClient</summary>
        kSecPackTypePrivateMessage = 1010,
    }
}
