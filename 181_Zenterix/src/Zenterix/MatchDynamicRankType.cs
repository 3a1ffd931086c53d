/*
 * Rank kinds: get is 0 and therefore the default, cost is 1 and rate is 2.
 */
namespace ZENTERIX
{
    public enum MatchDynamicRankType
    {
        MDRankType_Get = 0,
        MDRankType_Cost = 1,
        MDRankType_Rate = 2,
    }
}
