/*
 * Values 1 to 5 match the Model GameTypeEnum; zero names no type.
 */
namespace ShareGameCenterMsg
{
    public enum GameTypeEnum
    {
        MobileGame = 1,
        WebGame = 2,
        PCGame = 3,
        H5Game = 4,
        MiniGame = 5
    }
}
