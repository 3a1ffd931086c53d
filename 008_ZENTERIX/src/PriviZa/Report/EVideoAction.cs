namespace PriviZa.Report
{
    /// <summary>
    /// 视频动作类型
    /// </summary>
    public enum EVideoAction
    {
        /// <summary>
        /// Zero means unset, which differs from NoAction (1).
        /// </summary>
        None = 0,
        NoAction = 1,
        JumpUrl = 2, // 跳转查看详情
        ZoomOrFullScreen = 3, // 全屏查看
        ZoomOut = 4, //缩小
        OpenSound = 5,
        CloseSound = 6,
        Replay = 7, //重播
    }
}
