namespace VelreNex.Applet
{
    /// <summary> 传递applet模块中的网络信号消息类型定义 </summary>
    public enum NetSignalMsgType : int
    {
        /// <summary>
        /// 网络信号未知类型:
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 注册网络信号
        /// </summary>
        RegisterSignal = 1,
        /// <summary>
        /// 反注册网络信号
        /// </summary>
        UnRegisterSignal = 2,
        /// <summary>
        /// wrapperService发来的信号注册
        /// </summary>
        WSGlobalRegister = 3,
        /// <summary>
        /// 信号通知
        /// </summary>
        OnSignalled = 4,
    }

    /// <summary> 描述Applet模块中传递的消息类型 </summary>
    public enum AppletMsgType : int
    {
        /// <summary>未知消息 </summary>
        Unknown = 0,

        /// <summary> 显示登录按钮</summary>
        ShowLogin = 1,

        /// <summary> 订阅计数变化指令</summary>
        UpdateSubscribe = 2,

        /// <summary>发放礼物的消息</summary>
        SendGift = 3,

        /// <summary>切换房间</summary>
        SwitchRoom = 4,

        /// <summary> applet按钮position .width .height </summary>
        AppletButtonUpdate = 5,

        /// <summary> applet按钮红点状态</summary>
        AppletButtonHotState = 6,

        ///<summary> applet弹框 </summary>
        PopupGuideWin = 7,

        /// <summary>主窗口初始化完毕 </summary>
        InitializedWindow = 8,

        ///<summary>登录状态变化</summary>
        LoginChange = 9,

        /// <summary>当前房间开始直播。由于创建applet时，无法决定房间的开关播状态，主要用于applet发声等需求，进直播后通知一下。</summary>
        BeginLiving = 10,

        ///<summary>用户信息 </summary>
        UserInfo = 11,

        ///<summary> 用户等级 </summary>
        UserLevel = 12,

        ///<summary> 用户贵族信息 </summary>
        UserNoble = 13,

        /// <summary>道具剧场开始发送礼物列表给applet </summary>
        BeginPropList = 14,

        /// <summary>改变订阅数量的值</summary>
        UpdateSubscribeCount = 15,

        /// <summary>UI根据计数状态，更新订阅UI</summary>
        UpdateSubscribeState = 16,

        /// <summary>打开手Q活动 </summary>
        OpenApplet = 17, //wrapperService->applet about to open a applet
    }
}
