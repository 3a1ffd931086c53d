namespace VelreNex.MultiViewWatch
{
    /// <summary>
    /// Members have implicit values from zero in order, so inserting a member shifts every later
    /// value and breaks peers built from the old order.
    /// </summary>
    public enum SecPackType
    {
        /// <summary>
        /// 开始播放
        /// </summary>
        kSecMultiViewWatchStartPlay,

        /// <summary>
        /// 停止播放
        /// </summary>
        kSecMultiViewWatchStopPlay,

        /// <summary>
        /// 设置音量
        /// </summary>
        kSecMultiViewWatchSetVolume,

        /// <summary>
        /// 改变窗口大小
        /// </summary>
        kSecMultiViewWatchChangeSize,

        /// <summary>
        /// 流状态变换通知
        /// </summary>
        kSecMultiViewWatchStreamStateNotify,

        /// <summary>
        /// Any new member belongs at the end to keep the existing numbers.
        /// </summary>
        kSecMultiViewWatchTafPushNotice,

      
        /// <summary>
        /// 改变渲染模式
        /// </summary>
        kSecMultiViewWatchChangeRenderMode,
    }
}
