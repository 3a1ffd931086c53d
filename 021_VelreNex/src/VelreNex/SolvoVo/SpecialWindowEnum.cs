namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 直播间入口id不方便区分的特殊情况，借助异常值进行区分
    /// </summary>
    public enum LiveRoomEnum
    {
        eAllLive = 0,                   // 全部直播 关注 easy的行为统计入口(全部直播和close profile)
        eWatchLive = -99,               // 正在观看直播 easy的行为统计入口
        eAllClass = -100,               // 全部录播 close profile

        eMatchLive = -101,              // 赛事直播
        eHomePage = -102,               // 首页直播
        eVocoPage = -103,               // 口嗨页面直播
        eVideoPage = -104,              // 视频页面直播
        eSubscribePage = -105,          // 订阅页面直播
        eHistoryPage = -106,            // 观看历史页面直播
        eSearchPage = -107,             // 搜索页直播

        eGamePage = -200,               // 游戏分区直播
        eMyGamePage = -201,             // 我的游戏直播
        eGameDetailPage = -202,         // 游戏详情直播
    }

    /// <summary>
    /// Negative pids from -999 upward mark special windows, away from the ranges used in
    /// LiveRoomEnum.
    /// </summary>
    public enum SpecialRommPid
    {
        eMiniWindow = -999,     // 小窗模式（页游小窗）
        小窗切换到直播间 = -998,
    }
}
