using System;

namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// Explicit values because the number itself is what client and server exchange, so reordering
    /// or reusing a value would misread messages already in flight.
    /// </summary>
    [Serializable]
    public enum SecPackType
    {
        kSecMultiViewWatchStartPlay = 0, //开始播放 --- 客户端发送
        kSecMultiViewWatchStopPlay = 1, //停止播放 --- 客户端发送
        kSecMultiViewWatchSetVolume = 2, //修改音量 --- 客户端发送
        kSecMultiViewWatchChangeSize = 3, //改变尺寸 --- 客户端发送
        kSecMultiViewWatchStreamStateNotify = 4, //播放流状态改变 --- server发送
        kSecMultiViewWatchTafPushNotice = 5, //taf推送消息 --- server发送
        kSecMultiViewWatchChangeRenderMode = 6, // 渲染模式 --- 客户端发送
    }
}
