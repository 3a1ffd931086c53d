namespace ZENROLIX.Model
{
    /// <summary>
    /// kNone is 0, so an unset message type reads as unknown.
    /// </summary>
    public enum AccompanyNotifyMsgType
    {
        kNone = 0,    //未知消息
        kOrderNotify = 1,   //订单消息
        kOfficialInvitationCard = 2,  //官方活动邀约卡
        kOfficialRcmdMasterCard = 3,  //官方推荐陪玩师卡片
    }

    public enum AccompanyOrderNotifyItemType
    {
        kText = 0,  //普通文本
        kJumpText = 1,  //可跳转文本
    }

    /// <summary>
    /// JumpUrl is 0, so an unset jump type reads as a URL jump.
    /// </summary>
    public enum JumpType
    {
        JumpUrl = 0,     //跳转URL
        JumpChannel = 1, //跳转频道
        //约玩App新增跳转
        JiaoYouOrder = 2, //跳转约玩订单页面, jump_param表示订单状态
        NoPage = -1,     //无跳转
        
    }
}
