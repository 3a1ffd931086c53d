/*
 * Promotion kinds: app is 1 and web is 2.
 */
namespace ZENTERIX
{
    public enum PromotionType
    {
        PT_APP = 1,
        PT_WEB = 2,
    }
}
