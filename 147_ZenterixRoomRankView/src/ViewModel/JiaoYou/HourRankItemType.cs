/*
 * Tags each rank slot as the leading current item (1) or an ordinary ranked row (2).
 */
namespace Zenterix.RoomRankView.ViewModel.JiaoYou
{
    public enum HourRankItemType : int
    {
        kCurrentPresenterRank = 1,
        kCommonRank = 2,
    }
}
