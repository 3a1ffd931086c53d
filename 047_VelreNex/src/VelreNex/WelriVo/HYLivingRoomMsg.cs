/*
 * Numbers living-room options: video types, play modes, recharge close sources, subscribe actions
 * and extra-box pages, each starting at 0. MediaPlayMode has no access modifier, so it is internal
 * to its assembly.
 */
namespace VelreNex.WelriVo
{
    public enum VideoType
    {
        Null = 0,
        Live = 1,
        Vod = 2,
        HistoryReplay = 3,
        RealTimeReplay = 4,
    }
    enum MediaPlayMode
    {
        Default = 0,//默认模式
        LAVFilters = 1,
        FFmpeg = 2
    }
    public enum RechargeCloseFrom
    {
        None = 0,			//请求信息打开时默认值
        LivingRoom = 1		//直播间打开，关闭时不显示充值成功页
    }

    public enum SubscribeType
    {
        AddSubscribe = 0,
        DelSubscribe = 1,
    }
    public enum ExtraBoxType
    {        
        KExtraBoxUnknown = 0,// 未知页面
        KExtraBoxTreasureBox = 1,// 招财猫
        KExtraBoxGambleView = 2,// 骰子
        KExtraBoxTvView = 3,// 电视遥控器
        KExtraBoxJYOrder = 4,// 交友订单
        KextraBoxJYRecption = 5,//招待卡
    }
}
