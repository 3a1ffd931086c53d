/*
 * Holds one gift event for chat: giver, receiver, prop id and image URL, and count and group
 * values in both number and string form. Only sExpMsg starts empty; the other strings start null.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    public class ChatPropItem
    {
        public string sExpMsg { get; set; } = "";
        public long lPid { get; set; }//主播yyuid
        public long lUid { get; set; }//送礼者Uid
        public string sNick { get; set; }//送礼者昵称
        public int iPropId { get; set; }
        public string sPropUrl { get; set; }//道具的ImageView URL 需做查询
        public int iCount { get; set; }
        public string sCount { get; set; }
        public string sGroup { get; set; }//多倍道具
        public int iGroup { get; set; }
        public long lTicks { get; set; }//用于超多倍道具的头部时间的UpdateTime字段
        public string GetGiftNick { get; set; }//受赠用户昵称
        public long GetGiftUid { get; set; }//受赠用户Uid
        public bool IsMakeFriendsGift { get; set; }
    }
}
