/*
 * Negative page codes equal TabType's codes one for one, for example E_MyGamePage -2001 and
 * E_MyGameTab.
 */
namespace ShareGameCenterMsg
{
    public enum GamePageViewType
    {
        E_None = 0,
        E_GameRecoPage = -1001,
        E_MobileGamePage = -1002,
        E_MiniGamePage = -1100,
        E_MiniChessGamePage = -1101,
        E_WebGamePage = -1200,
        E_PropMallPage = -1300,
        E_MyGamePage = -2001,
        E_GameReservePage = -2002,
        E_GameDetailPage = -3001,
    }
}
