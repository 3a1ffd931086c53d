/*
 * Card list types and card view types, both numbered by position unless set.
 */
namespace Zenterix.HomePage2.Model
{
    /// <summary>
    /// List1 and List2 take the implicit values 0 and 1 and None is -1, so default(CardListType) is
    /// List1.
    /// </summary>
    public enum CardListType { List1, List2, None = -1 }

    public enum CardViewType
    {
        kLiveCard,          // 直播卡片
        kPromotionCard,     // 运营卡片
        kAdMediaCard,       // 媒体脸广告卡片
        kEmulatorCard,      // 云游戏卡片
    }
}
