namespace ZENTERIX
{
    /// <summary>
    /// Week star kinds as int codes, with the common kind at zero.
    /// </summary>
    public enum WeekStarType : int
    {
        CommonWeekStar = 0,
        FaceWeekStar = 1,
        GameStar = 2,
        RecreationStar = 3,
    }
}
