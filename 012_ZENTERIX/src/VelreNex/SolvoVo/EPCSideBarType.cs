/*
 * Values start at 1 and count up, so EPC_SideBar_GameCenter is 5 and default(0) names no member.
 */
namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 左侧边栏类型
    /// </summary>
    public enum EPCSideBarType
    {
        EPC_SideBar_HomePage = 1,
        EPC_SideBar_Match,
        EPC_SideBar_Hot,
        EPC_SideBar_Video,
        EPC_SideBar_GameCenter
    }
}
