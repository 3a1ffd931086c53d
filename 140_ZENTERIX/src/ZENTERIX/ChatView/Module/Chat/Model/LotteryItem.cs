/*
 * Records a gift that won a lottery: giver, receiver, sent prop and count, and the prize prop id
 * and count. The class is internal and its strings start null.
 */
namespace Zenterix.ChatView.Module.Chat.Model
{
    class LotteryItem
    {
        public string Nick { get; set; }//送礼者昵称
        public int PropId { get; set; }//道具id
        public string PropUrl { get; set; }//道具图标地址
        public int PropCount { get; set; }//道具计数
        public long Uid { get; set; }//送礼者uid
        public string GetGiftNick { get; set; }//受赠者昵称
        public long GetGiftUid { get; set; }//受赠者uid
        public int LotteryPropId { get; set; }//中奖道具id
        public int LotteryPropCount { get; set; }//中奖个数
        public string PropName { get; set; }//道具名字
        public bool IsMakeFriendsGift { get; set; }
    }
}
