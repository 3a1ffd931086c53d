/*
 * Small enums for media views. In ExtraBoxType, zero keeps the normal flow and the members after
 * GambleView count up from 3. MediaPlayMode picks the playback backend, TabTypeEnum a tab,
 * SubscribeType adding or removing a subscription, and VideoType live, on-demand or replay video.
 */
namespace VelreNex.WelriVo;

public enum ExtraBoxType{
                KExtraBoxUnknown = 0,      //进入线下正常流程
                KExtraBoxTreasureBox = 1,  //进入到额外盒子中展示HYTreasureBoxWndForYY
                KExtraBoxGambleView = 2,   //进入到额外盒子中展示git GambleView
                KExtraBoxTvView,            //显示小程序 路径：Crazy\UI\Views
                KExtraBoxJYOrder,             //游戏陪玩，客户端Crazy\module\gameEscort\MediaPanel，管理游戏陪玩下单列表
                KextraBoxJYRecption           //游戏陪玩，客户端Crazy\module\gameEscort\MediaPanel，管理游戏陪玩订单的接待界面列表
}

internal enum MediaPlayMode{
            Default = 0,
            LAVFilters = 1,
            FFmpeg = 2
}

public enum TabTypeEnum{
            None = 0,
            Reviews = 1
}

public enum SubscribeType{
    AddSubscribe = 0,
    DelSubscribe = 1,
}

public enum VideoType{
    Null = 0,
    Live = 1,
    Vod = 2,
    HistoryReplay = 3,
    RealTimeReplay = 4,
}
