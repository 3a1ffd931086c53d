/*
 * Whether a card item is shared: 0 not shared, 1 shared.
 */
namespace ZENTERIX
{
    public enum ECardItemDivideType
    {
        CIDT_FREE = 0, // 不分享
        CIDT_DIVIDE = 1, // 分享
    }
}
