namespace Zenterix.JiaoyouPage.ViewModel
{
    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum JiaoYouPKState
    {
        /// <summary>
        /// kNone is -1, so default(JiaoYouPKState) is kPKing rather than none. Set kNone
        /// explicitly.
        /// </summary>
        kNone = -1,
        /// <summary>
        /// PK 中
        /// </summary>
        kPKing = 0,
        /// <summary>
        /// 正常结束
        /// </summary>
        kNormalEnd = 1,
        /// <summary>
        /// 强制结束
        /// </summary>
        kForceEnd = 2,
        /// <summary>
        /// 结算显示（只有 （1段位赛/麦序赛）才会有）
        /// </summary>
        kShowPKResult = 3,
    };

    /// <summary>
    /// PK 结果
    /// </summary>
    public enum JiaoYouPKReuslt
    {
        /// <summary>
        /// Results start at 1, so an unset value of 0 matches no result.
        /// </summary>
        kWin = 1,       // 胜利
        kFail = 2,      // 失败
        kDraw = 3,      // 平局
    };

    /// <summary>
    /// Explicit values start at 1, and 0 is not a valid type.
    /// </summary>
    public enum PKLogType
    {
        kCmdStarPK = 1,
        kGetInfo = 2,
        kPush = 3,
    };

    /// <summary>
    /// PK 中统计数据的 类型
    /// </summary>
    public enum StatType
    {
        /// <summary>
        /// Type_None is -1, so a default of 0 reads as Type_MaiUserStat. Assign Type_None
        /// explicitly.
        /// </summary>
        Type_None = -1,
        // 主播麦序
        Type_MaiUserStat = 0,
        // 女王 九命
        Type_BossStat = 1,
        // 公屏 礼物
        Type_ReceptionStat = 2,
        // 骑士 贴贴
        Type_GuardStat = 3,
    }

    /// <summary>
    /// The values are implicit, running 0 to 4. The default is Paring.
    /// </summary>
    public enum ParingView
    {
        ///<summary>匹配页</summary>  
        Paring,
        ///<summary>等待页</summary> 
        Waiting,
        ///<summary>飘屏顶部通知成功：准备跳转 ｜ 成功收到房间已经建立推送 </summary> 
        Success,
        ///<summary>飘屏顶部通知拒绝：准备跳转</summary> 
        Rejected,
        ///<summary> 飘屏顶部通知异常（匹配 | 邀请）页面准备跳转 </summary> 
        Error
        
    };
}
