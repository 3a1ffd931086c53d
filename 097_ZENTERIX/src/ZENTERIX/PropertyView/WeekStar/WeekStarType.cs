namespace Zenterix.PropertyView.WeekStar
{
    /// <summary>
    /// The week-star kinds the server takes as iWeekStarType: 2 game, 3 entertainment, as in
    /// ZENTERIX.WeekStarType (GameStar, RecreationStar).
    /// </summary>
    public enum WeekStarType
    {
        GAME_WEEK_STAR = 2,
        ENTERTAIN_WEEK_STAR = 3,
    }
}
