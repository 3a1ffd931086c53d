namespace Zenterix.IMEx.Model
{
    // The values follow the IM service's own enums in ZENROLIX.Model.
    public enum AccompanyNotifyMsgType
    {
        kNone = 0,    //未知消息
        kOrderNotify = 1,   //订单消息
    }

    public enum AccompanyOrderNotifyItemType
    {
        kText = 0,  //普通文本
        kJumpText = 1,  //可跳转文本
    }

    public enum JumpType
    {
        DEFAULT = -1,    //不跳转
        JiaoYouOrder = 2, //跳转约玩订单页面
    }
}
