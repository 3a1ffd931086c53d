/*
 * None is 0, so a default value selects no ranking; rankings run 1 to 4.
 */
namespace Zenterix.GameCenter.Model
{
    public enum GameRankTypeEnum
    {
        None = 0,
        //热门排行
        HotGameRank = 1,
        //新游排行
        NewGameRank = 2,
        //网游排行榜
        WebGameRank = 3,
        //手游排行榜
        MiniGameRank = 4
    }
}
