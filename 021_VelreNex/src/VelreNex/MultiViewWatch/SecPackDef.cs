namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// 渲染策略
    /// </summary>
    public enum RenderStrategy
    {
        /// <summary>
        /// D3D 11 渲染
        /// </summary>
        D3D11 = 0,
        /// <summary>
        /// D3D 9 渲染
        /// </summary>
        D3D9 = 1,
        /// <summary>
        /// GDI rendering. The members carry explicit values, so reordering them does not change
        /// what 0, 1 and 2 mean. Any integer still casts to this enum, so a value outside 0 to 2
        /// yields an unnamed strategy that matches none of these members.
        /// </summary>
        GDI = 2,
    }
    /// <summary>
    /// 消息总线上报上来的消息
    /// 
    /// 只有具名的消息才会被找到
    /// </summary>
    public enum SecPackType
    {
        /// <summary>
        /// 开始播放请求。
        /// </summary>
        kSecMultiViewWatchStartPlay = 0,

        /// <summary>
        /// 停止播放请求。
        /// </summary>
        kSecMultiViewWatchStopPlay = 1,

        /// <summary>
        /// 音量设置请求。
        /// </summary>
        kSecMultiViewWatchSetVolume = 2,

        /// <summary>
        /// 大小改变，尽管外部会收到Size_Changed event, 如果窗口自己更改大小，不会自动通知播放器
        /// </summary>
        kSecMultiViewWatchChangeSize = 3,

        /// <summary>
        /// 流状态通知
        /// </summary>
        kSecMultiViewWatchStreamStateNotify = 4,

        /// <summary>
        /// 直接使用 Msg Bus 消息的 TafPushNotice数据流
        /// </summary>
        kSecMultiViewWatchTafPushNotice = 5,
        /// <summary>
        /// 更改渲染模式， 以及通知启动渲染 
        /// </summary>
        kSecMultiViewWatchChangeRenderMode = 6,
    };
}
