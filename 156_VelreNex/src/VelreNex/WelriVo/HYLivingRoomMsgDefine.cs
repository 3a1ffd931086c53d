/*
 * Declares live room enums for subscribe actions, extra box kinds, pull sources, show type, video
 * type and recharge close source, all with explicit values.
 */
namespace VelreNex.WelriVo
{
    public enum SubscribeType
    {
        AddSubscribe = 0,
        DelSubscribe = 1,
    }

    public enum ExtraBoxType
    {
        KExtraBoxUnknown = 0, //未知
        KExtraBoxTreasureBox = 1, //神秘礼盒
        KExtraBoxGambleView = 2, //砸蛋抽大奖
        KExtraBoxTvView = 3,
        KExtraBoxJYOrder = 4, // 交友订单协议
        KextraBoxJYRecption = 5, // 交友团队
    }

    public enum PullJiaoYouFrom
    {
        /// <summary>
        /// PullJiaoYouFrom and PullPartyFrom have the same members and values, but they are
        /// separate types, so a value of one must be cast before it can be used as the other.
        /// </summary>
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2, // 从交友订单模块
        FromApplet = 3, //来源于小程序
        FromChangeListen = 4, // 切换听主过来的
    }

    public enum PullPartyFrom
    {
        FromNone = 0,
        FromSendgift = 1,
        FromOrderModule = 2, // 从交友订单模块
        FromApplet = 3, //来源于小程序
        FromChangeListen = 4, // 切换听主过来的
    }

    public enum ShowType
    {
        Unknow = 0,
        TreasuerBox = 1,
    }

    public enum VideoType
    {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3,
        RealTimeReplay = 4,
    }

    public enum RechargeCloseFrom
    {
        None = 0,
        LivingRoom = 1,		// 直播间内打开充值窗口，关闭充值窗口须回调。
    }
}
