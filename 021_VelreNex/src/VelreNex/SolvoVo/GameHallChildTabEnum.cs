namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 游戏大厅标签页基于id的异常值（公会直播间game）
    /// </summary>
    public enum GameHallChildTabEnum
    {
        eNone = 0,
        eH5PageTab = -1,        // 内部H5网页
        eMiniGamePage = -1100,  // 轻应用标签
        eWebGamePage = -1200,   // 端游网页游戏标签
        ePropMallPage = -1300,  // 礼物商城标签
    }
}
