using VelreNex.NORRORIA;

/*
  * 如需更新dll包,打开VelreNex项目,修改MsgType.cs代码,不要改变消息类型顺序并生成模块打包dll,将新的dll拷贝到 HYPIPE目录下的SFBin目录中,
  * 同时也需要更新C#、CEF的协议解析代码
*/

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 游戏大厅2.0升级， 打开 游戏直播间 和 主播间的 的 tab 类型
    /// </summary>
    internal enum EPCEntryType
    {
        EPC_EntryType_PropMall = 1,//道具商城
        EPC_EntryType_MiniGameCenter = 2,//微游戏
        EPC_EntryType_WebPageGameCenter = 3,//二级游戏
        EPC_EntryType_H5 = 4,
    };

    /// <summary>
    /// 主窗口  进入 直播间时携带的 顶部栏状态
    /// </summary>
    public enum EPCTopBarType
    {
        EPC_TopBar_HomePage = 1,//进入直播间时 的顶部栏状态
        EPC_TopBar_GameCenter = 2,//进入游戏直播间时 的顶部栏状态
        EPC_TopBar_CasualGame =  3,//休闲游戏
        EPC_TopBar_CloudGame = 4,//云游戏
        EPC_TopBar_GameBooster = 5,//游戏加速器
    };

    /// <summary>
    /// 主窗口  进入 直播间时携带的 侧边栏状态
    /// </summary>
    public enum EPCSideBarType
    {
        EPC_SideBar_HomePage = 1,//首页
        EPC_SideBar_Match = 2,//赛事
        EPC_SideBar_Hot = 3,//热门
        EPC_SideBar_Video = 4,//视频
        EPC_SideBar_GameCenter = 5, //游戏
        EPC_SideBar_Community = 6, //社区
    };


    /// <summary>
    /// 主窗口菜单 代理枚举
    /// </summary>
    public enum GameHallChildTabEnum
    {
        // eWebGamePage、ePropMallPage、eH5PageTab 不发送房间页

        eNone = 0,

        /// <summary>
        /// Hall tabs are negative; any other value in this field is taken as a real game id. The
        /// codes below step by -100 from -1100, and -1100, -1200 and -1300 also appear in
        /// ShareGameCenterMsg.GamePageViewType.
        /// </summary>
        eH5PageTab = -1,//游戏大厅  h5   start =-1000
        eMiniGamePage = -1100, //小游戏
        eWebGamePage = -1200,//网页游戏
        ePropMallPage = -1300, //道具商城

        //直接传真实游戏id
    }

    /// <summary>
    /// 主窗口菜单 代理枚举  这个枚举生命周期只持续1秒，在S主窗把tab切换的时候用来发送，之后切换到直播页的时候，传给房间用的属性就会重置。
    /// </summary>
    public enum LiveRoomEnum
    {
        eAllLive = 0,

        /// <summary>
        /// Room pages run from -99 to -108 and game pages from -200 to -202. Zero means all live.
        /// </summary>
        eWatchLive = -99,//观看页

        eAllClass = -100,

        eMatchLive = -101,//综合赛事

        eHomePage = -102,//推荐

        eVocoPage = -103,

        eVideoPage = -104,//视频

        eSubscribePage = -105,//关注

        eHistoryPage = -106,//历史

        eSearchPage = -107,//搜索
        
        eCommunityPage = -108,//社区

        eGamePage = -200,//游戏列表页入场
        eMyGamePage = -201,//我的游戏
        eGameDetailPage = -202,//游戏详情页
    }

    public enum SpecialRommPid
    {
        /// <summary>
        /// Both pids are negative and lie outside the ranges used by LiveRoomEnum.
        /// </summary>
        小窗切换到直播间 = -998,
        eMiniWindow = -999,
    }

    public enum VideoPlaySceneEnum
    {
        None = 0,

        /// <summary>
        /// Scene codes start at 1002; 1001 and 1006 are not assigned.
        /// </summary>
        VideoList = 1002,//视频上下平分列表
        VideoHomePage = 1003,//视频推荐
        VideoSearch = 1004,//视频搜索 
        VideoHistory = 1005,//视频历史

        TelmeToDefault = 1007, //2021.7.14活动页使用pid传值
    }

    public enum VideoPageEnum
    {
        VideoWeb = 1,//服务端推的网页地址
        VideoPage = 2,//分页播放还是页面播放
    }

    public enum MainWindowState
    {
        None = 0,
        Normal = 1,
        Maximize = 2,
        Minimize = 3,
    }
}
