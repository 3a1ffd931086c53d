namespace PriviZa.Report {
    /// <summary>
    /// 二期客户端反馈核心参数：视频关闭方式
    /// 
    /// 注意：业务不要修改该类，这里定义与二期上报定义的枚举一致
    /// </summary>
    public enum ECloseScene
    {
        // 无
        None = 0,
        // 直接关闭
        Close = 1,
        // 视频播放完自动关闭
        AutoClose = 2,
        // 客户端负反馈不喜欢
        DisLike = 3,
        // 落地页关闭
        LandingClose = 4,

     }

    /// <summary>
    /// AdSizeType.ZoomOut is 2 but EVideoAction.ZoomOut is 4. Convert between them by name, never
    /// by casting the number.
    /// </summary>
    public enum AdSizeType
    {
        None = 0,
        FullScreen = 1,//全屏
        ZoomOut = 2,//小窗
        EndFrame = 3, //结尾帧
        PinP=4,//画中画
        HalfScreen= 5,//半屏
    }

    /// <summary>
    /// 视频动作值类型
    /// </summary>
    public enum EVideoAction
    {
        None=0,//无
        NoAction=1,//无动作
        JumpUrl=2,//跳转URL
        ZoomOrFullScreen=3,//点击视频进入小窗或进入全屏
        ZoomOut=4,//视频关闭进入小窗
        OpenSound=5,//打开声音
        CloseSound=6,//关闭声音
        Replay=7//重播
    }

    /// <summary>
    /// 负反馈规则
    /// </summary>
    public enum ENegativeFeedbackRule
    {
        /// <summary>
        /// The number is the rule's index. None (0) means no rule applies.
        /// </summary>
        None = 0,
        One = 1,//负反馈规则1
        Two = 2,//负反馈规则2
        Three = 3,//负反馈规则3
        Four = 4,//负反馈规则4
        Five=5//负反馈规则5
    }
}
