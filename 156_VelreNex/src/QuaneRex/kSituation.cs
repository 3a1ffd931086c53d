namespace QuaneRex
{
    /// 状态(场景): 用来说明以何种形式进入直播间
    public enum kSituation
    {
        /// <summary>
        /// Values are explicit from 0 to 8. Zero is the default, so an unset situation reads as
        /// kDefaultEnterRoom.
        /// </summary>
        kDefaultEnterRoom  = 0,   // 默认AlphaPlayer进直播间/视频结束接口找到下一个VOD继续播放
        kClickRefreshButton = 1,   // 点击刷新按钮
        kPlayVideo = 2,   // 播放视频
        kStartPlayerTimeoutRestart = 3,   // 启动AlphaPlayer超时重新拉流播放
        kPipeBrokenRestartPlayer = 4,   // 管道断裂(或AlphaPlayer崩溃)后重拉流
        kManualSwitchPlayer = 5,   // 手动切换播放器
        kVideoBuff = 6,   // 视频卡顿
        kNoticeRefreshStreamInfo = 7,   // 通知刷新流信息
        kMatchPlayback2LiveRoom = 8, // 从比赛回放页跳转至直播间
    }
}
