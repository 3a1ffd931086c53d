namespace SharedLiveRoomPopupMsg
{
    /// <summary>
    /// 互动弹窗类型-不与CPP中定义枚举名一致
    /// DO NOT change the item value
    /// 会导致独立小窗端CppPopupType对应的InteractiveActivityType异常
    /// </summary>
    public enum PopupType
    {
        /// <summary>
        /// Implicit numbering makes position the value: kNone is 0, kMatchRecommendCard is 7.
        /// </summary>
        kNone, //默认值
        
        kApplet, //小程序
        
        kBarrageEgg, //弹幕蛋
        
        kSmallWindmillPic, //小风车（半屏图文个人成就任务）
        
        kSmallWindmillVideo, //小风车（半屏视频个人成就任务）
        
        kGameRelease, //开始新游发布（弹幕蛋类型）

        /// <summary>
        /// Append new popup kinds at the end; inserting shifts every later value.
        /// </summary>
        kBountyAdv, //星秀赏金任务图文小卡片
        
        kMatchRecommendCard, //赛事竞猜推荐通用卡片
    }
}
