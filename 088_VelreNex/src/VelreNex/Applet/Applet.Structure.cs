namespace VelreNex.Applet {
    /// <summary>
    /// Codes are shared with the applet side, so add new ones at the end instead of renumbering.
    /// Unknown is the zero default of an unset field.
    /// </summary>
    public enum AppletMsgType {
        Unknown = 0,
        ShowLogin = 1,
        UpdateSubscribe = 2,
        SendGift = 3,
        SwitchRoom = 4,
        AppletButtonUpdate = 5,
        AppletButtonHotState = 6,
        PopupGuideWin = 7, // 弹出关注或者礼物特效窗口
        SwitchLine = 8,// 线路切换
        GetUnionId = 9, /// 获取UnionID
        ReportMetric = 10,/// 插件上报数据统计
        HeartBeat = 11,/// 当前窗口状态心跳
        InitializedWindow = 12,/// 窗口初始化完毕
        LoginChange = 13,/// 登录状态发生变化
        BeginLiving = 14,/// 窗口通知应用启动直播
        UserInfo = 15,/// 直播间用户信息
        UserLevel = 16,/// 用户等级
        UserNoble = 17,/// 贵族信息
        BeginPropList = 18, /// 开始道具背包
        UpdateSubscribeCount = 19, /// 道具背包里更新关注或订阅个数
        UpdateSubscribeState = 20, /// 主播端更新本地直播间的订阅状态
        OpenApplet = 21, // 唤起小游戏
        /// <summary>
        /// Reply to SendGift (3).
        /// </summary>
        SendGiftRsp = 22, //通知娱乐赠送礼物的结果
        LiveStreamLine = 23,// 通知娱乐直播流地址
        /// <summary>
        /// Reply to GetUnionId (9).
        /// </summary>
        GetUnionIdRsp = 24,/// 返回获取的UnionID
        UpdateToolWindow = 25,// 通知背包道具刷新
        AnchorBeginLive = 26, //直播间开始直播 如果小游戏没启动 则启动小游戏
    }
}
