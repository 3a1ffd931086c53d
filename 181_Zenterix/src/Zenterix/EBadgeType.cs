/*
 * Badge kinds: personal is 0 and therefore the default, and faith is 1.
 */
namespace ZENTERIX
{
    public enum EBadgeType
    {
        E_BADGE_TYPE_PERSONAL = 0,
        E_BADGE_TYPE_FAITH = 1,
    }
}
