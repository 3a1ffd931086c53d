/*
 * Four tab codes, 1 to 4, with no member for 0.
 */
namespace ZENTERIX {
    public enum EWeekRankTabType {
        EWeekRankTabType_Activity = 1,
        EWeekRankTabType_WeekRank = 2,
        EWeekRankTabType_Game = 3,
        EWeekRankTabType_Entertain = 4
    }
}
