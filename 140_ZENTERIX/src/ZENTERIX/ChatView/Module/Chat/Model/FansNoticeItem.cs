/*
 * Describes one fan service reminder card. It holds its kind from FansNoticeType, the presenter
 * avatar, texts split into prefix, body and suffix, the prop image and count, a button label, and
 * numeric prop, price and level values. Every string starts empty rather than null.
 */
using ZENTERIX;

namespace Zenterix.ChatView.Module.Chat.Model
{
    public class FansNoticeItem
    {
        public FansNoticeType eFansMsgType { get; set; }//粉丝服务提醒消息类型
        public string sPresnterAvatarUrl { get; set; } = "";//主播头像
        public string sNickName { get; set; } = "";//显示昵称
        public string sActionTitle { get; set; } = "";//赠送标题
        public string sActionContent { get; set; } = "";//赠送提醒

        public string sPreActionContent { get; set; } = "";//赠送提醒前缀
        public string sSuffixActionContent { get; set; } = "";//赠送提醒后缀
        public string sPropUrl { get; set; } = "";//道具图
        public string sPropNums { get; set; } = "";//道具数量
        public string sBtnText { get; set; } = "";//按钮显示文字
        public int iActionType { get; set; }//赠送的道具类型（直接续费或升级，或者赠送其他道具）  
        public int iBadgeUpLevel { get; set; }//粉丝牌新等级
        public int iPropId { get; set; }
        public int iPropItemPrice { get; set; }
    }
    /// <summary>
    /// No values are assigned, so these number 0 to 3 in order, and a new FansNoticeItem has
    /// Enum_GuardRenew.
    /// </summary>
    public enum FansNoticeType
    {
        Enum_GuardRenew,
        Enum_GuardSend,
        Enum_GuardUpgrade,
        Enum_FansBadgeUpgrade,
    }
}
