namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 周边cef打开入口类型
    /// </summary>
    public enum EPCSideBarType
    {
        EPC_SideBar_HomePage = 1,   // 首页侧边栏
        EPC_SideBar_Match,          // 比赛日导航
        EPC_SideBar_Hot,            // 热门比赛侧边栏
        EPC_SideBar_Video,          // 录播游戏侧边栏
        EPC_SideBar_GameCenter,     // 游戏中心
    }
}
