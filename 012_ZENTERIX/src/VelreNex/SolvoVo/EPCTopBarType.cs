/*
 * Values start at 1 and count up, so EPC_TopBar_GameBooster is 5 and default(0) names no member.
 */
namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 顶部栏类型
    /// </summary>
    public enum EPCTopBarType
    {
        EPC_TopBar_HomePage = 1,
        EPC_TopBar_GameCenter,
        EPC_TopBar_CasualGame,
        EPC_TopBar_CloudGame,
        EPC_TopBar_GameBooster
    }
}
