/*
 * Values 1 to 5 match ShareGameCenterMsg.GameTypeEnum, so casting by number keeps the kind.
 */
namespace Zenterix.GameCenter.Model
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
