/*
 * Render back-end choice and sub-packet kinds for multi-view playback; both number by position
 * from 0, so D3D11 is the default renderer and kSecMultiViewWatchChangeRenderMode is 6.
 */
namespace VelreNex.MultiViewWatch {
    public enum RenderStrategy
    {
        D3D11 = 0,
        D3D9,
        GDI
    };
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay = 0,     // 开始播放
        kSecMultiViewWatchStopPlay,          // 终止播放
        kSecMultiViewWatchSetVolume,         // 设置音量
        kSecMultiViewWatchChangeSize,        // 改变播放宽高
        kSecMultiViewWatchStreamStateNotify, // 视频流状态的Callback
        kSecMultiViewWatchTafPushNotice,     // 设置监听Taf Push消息 
        kSecMultiViewWatchChangeRenderMode,  // 视频渲染模式切换
    }
}
