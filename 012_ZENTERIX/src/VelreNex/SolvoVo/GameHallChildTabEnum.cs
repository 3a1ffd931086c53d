/*
 * Child-tab ids use eNone = 0 and negative values from -1 down to -1300.
 */
namespace VelreNex.SolvoVo
{
    public enum GameHallChildTabEnum
    {
        eNone = 0,
        eH5PageTab = -1,
        eMiniGamePage = -1100,
        eWebGamePage = -1200,
        ePropMallPage = -1300,
    }
}
