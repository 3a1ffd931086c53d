using Wup;

namespace VelreNex.SolvoVo
{
    // 模块入口
    enum EPCEntryType
    {
        /// <summary>
        /// Explicit values starting at 1, so zero is not a valid entry type.
        /// </summary>
        EPC_EntryType_PropMall = 1,                        // 道具商城
        EPC_EntryType_MiniGameCenter = 2,                  // 小游戏中心
        EPC_EntryType_WebPageGameCenter = 3,               // 网页游戏中心
        EPC_EntryType_H5 = 4
    };

    // 头部组件类型
    public enum EPCTopBarType
    { 
        /// <summary>
        /// Starts at 1; zero means no top bar item.
        /// </summary>
        EPC_TopBar_HomePage = 1,     //首页
        EPC_TopBar_GameCenter = 2,   //游戏中心
        EPC_TopBar_CasualGame = 3,   //小游侠
        EPC_TopBar_CloudGame = 4,    //云游戏
        EPC_TopBar_GameBooster = 5,  //游戏加速器
    };

    // 侧边栏类型
    public enum EPCSideBarType
    { 
        /// <summary>
        /// Starts at 1; zero does not match any side bar entry.
        /// </summary>
        EPC_SideBar_HomePage = 1,    //首页
        EPC_SideBar_Match = 2,       //赛事
        EPC_SideBar_Hot = 3,         //热门
        EPC_SideBar_Video = 4,       //视频
        EPC_SideBar_GameCenter = 5,  //游戏中心
        EPC_SideBar_Community = 6,   //社区服务
    };

}
