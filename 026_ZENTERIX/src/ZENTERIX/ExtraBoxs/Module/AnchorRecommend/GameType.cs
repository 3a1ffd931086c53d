namespace Zenterix.ExtraBoxs.Module.AnchorRecommend
{
    /// <summary>
    /// Kind of the recommended game, as the card's AdGameType gives it (the numbers are not in the code).
    /// </summary>
    public enum GameType
    {
        TypeNone = 0,
        TypePCGame = 1,
        TypeMobileGame = 2,
        TypeWebGame = 3,
        TypeH5Game = 4,
    }
}
