/*
 * Child tab codes: zero means none, the rest are negative.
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
