namespace DaldeVio.Web2
{
    /// <summary>
    /// Page ids that MainVM.SetCurGameId keeps in place of a game id; the same negative values
    /// as VelreNex.SolvoVo.LiveRoomEnum, and -108 as EnterH5WebPage.CurGameId.
    /// </summary>
    public enum EHomeGameId
    {
        EGame_Schedule = -101,
        EGame_Video = -104,
        EGame_Subscribe = -105,
        EGame_History = -106,
        EGame_Search = -107,
        EGame_Community = -108,
    }
}
