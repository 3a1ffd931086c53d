using BelvaTra.MsgBus;
namespace VelreNex.TeldaTix
{
    public enum EShowType
    {
        /// <summary>
        /// -1 means none. Values 0 to 12 are contiguous, so do not renumber them.
        /// </summary>
        None = -1,
        Xfq = 0, //小窗翻牌器
        Banner = 1, //banner
        Title = 2, //title
        Search = 3, //搜索框
        Navi = 4, //导航栏
        TreasureBox = 5, //宝箱
        Reward = 6, //中奖

        Offline = 7, //下播
        HomePageCard = 8, //首页广告投放卡
        LivePageCard = 9, //直播广告投放卡
        SmallWindmill = 10, //风车
        PreRoll = 11, //暖场视频

        Applet = 12, //小程序图片广告
    }

    /// <summary>
    /// Numbering starts at 1; there is no zero member, so default(MediaAdvLocalType) does not match
    /// any named value.
    /// </summary>
    public enum MediaAdvLocalType
    {
        Normal = 1,
        QR_Scan = 2,
        QR_ClickScan = 3,
    }
}
