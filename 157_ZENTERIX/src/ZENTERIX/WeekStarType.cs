/*
 * Numbers week star kinds 0 to 3, with CommonWeekStar as the zero default.
 */
namespace ZENTERIX
{
    public enum WeekStarType : int
    {
        CommonWeekStar = 0,
        FaceWeekStar = 1,
        GameStar = 2,
        RecreationStar = 3,
    }
}
