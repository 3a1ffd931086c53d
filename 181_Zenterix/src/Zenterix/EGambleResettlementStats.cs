/*
 * Resettlement states numbered 0 to 5, with kResettlementAvailable at 0 as the default value.
 */
namespace ZENTERIX
{
    public enum EGambleResettlementStats
    {
        kResettlementAvailable = 0,
        kResettlementFinish = 1,
        kResettlementForbid = 2,
        kResettlementTDing = 3,
        kResettlementGetbacking = 4,
        kResettlementGetbackOK = 5,
    }
}
