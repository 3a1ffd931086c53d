/*
 * Packet type numbers 0 to 6 for multi-view watching, plus a choice of render strategy.
 */
namespace VelreNex.MultiViewWatch
{
    public enum SecPackType
    {
        //URI
        kSecMultiViewWatchStartPlay = 0,                // 开始播放
        kSecMultiViewWatchStopPlay = 1,                 // 停止播放
        kSecMultiViewWatchSetVolume = 2,                // 设置音量
        kSecMultiViewWatchChangeSize = 3,               // 切换窗口大小
        kSecMultiViewWatchStreamStateNotify = 4,        // 直播流状态事件通知
        kSecMultiViewWatchTafPushNotice = 5,            // 推送taf事件
        kSecMultiViewWatchChangeRenderMode = 6,         // 切换渲染模式
    }

    /// <summary>
    /// Values are implicit: D3D11 is 0, D3D9 1 and GDI 2, so reordering members changes them.
    /// </summary>
    public enum RenderStrategy
    {
        D3D11,
        D3D9,
        GDI
    }    
}
