/*
 * Hour-rank entry kinds numbered from 1, so a default value of 0 matches neither.
 */
namespace Zenterix.RoomInteractive.Rank.JiaoYou
{
    public enum HourRankItemType
    {
        kCurrentPresenterRank = 1,
        kCommonRank = 2
    }
}
