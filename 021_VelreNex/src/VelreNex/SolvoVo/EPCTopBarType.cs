namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 周边cef打开入口
    /// </summary>
    public enum EPCTopBarType
    {
        EPC_TopBar_HomePage = 1,    // 首页顶部TopBar
        EPC_TopBar_GameCenter,      // 游戏中心
        EPC_TopBar_CasualGame,      // 小游戏
        EPC_TopBar_CloudGame,       // 云游戏
        EPC_TopBar_GameBooster,     // 游戏加速器
    }
}
