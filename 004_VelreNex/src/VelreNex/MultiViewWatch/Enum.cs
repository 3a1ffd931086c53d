namespace VelreNex.MultiViewWatch
{
/// <summary>
/// RenderStrategy
/// </summary>
public enum RenderStrategy :int 
{
    /// <summary>
    /// D3D11 = 0
    /// </summary>
    D3D11 = 0, 
    /// <summary>
    /// D3D9 = 1
    /// </summary>
    D3D9 = 1, 
    /// <summary>
    /// GDI = 2
    /// </summary>
    GDI = 2, 
}


/// <summary>
/// SecPackType
/// </summary>
public enum SecPackType :int 
{
    /// <summary>
    /// 开始播放
    /// kSecMultiViewWatchStartPlay = 0,
    /// </summary>
    kSecMultiViewWatchStartPlay = 0, 
    /// <summary>
    /// 停止播放
    /// kSecMultiViewWatchStopPlay = 1,
    /// </summary>
    kSecMultiViewWatchStopPlay = 1, 
    /// <summary>
    /// 设置音量(开启关闭)
    /// kSecMultiViewWatchSetVolume = 2,
    /// </summary>
    kSecMultiViewWatchSetVolume = 2, 
    /// <summary>
    /// 切换尺寸
    /// kSecMultiViewWatchChangeSize = 3,
    /// </summary>
    kSecMultiViewWatchChangeSize = 3, 
    /// <summary>
    /// 上行业务，主播推送状态更新。
    /// kSecMultiViewWatchStreamStateNotify = 4,
    /// </summary>
    kSecMultiViewWatchStreamStateNotify = 4, 
    /// <summary>
    /// taf 协议推送的信息
    /// kSecMultiViewWatchTafPushNotice = 5,
    /// </summary>
    kSecMultiViewWatchTafPushNotice = 5, 
    /// <summary>
    /// 切换渲染模式
    /// kSecMultiViewWatchChangeRenderMode = 6,
    /// </summary>
    kSecMultiViewWatchChangeRenderMode = 6, 
}


}
