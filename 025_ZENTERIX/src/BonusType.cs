/*
 * Bonus kinds numbered 0 to 2; EBT_MAX = 3 equals the count before it.
 */
namespace ZENTERIX
{
    public enum BonusType
    {
        EBT_NORMAL = 0,
        EBT_THUMP = 1,
        EBT_CRIT = 2,
        EBT_MAX = 3
    }
}
