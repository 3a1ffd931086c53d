

/*
 * Declares eight plain enums of integer codes for ad display kinds, request kinds, landing
 * behaviour, video tracking events and face-ad types and scenes, with nothing beyond the values
 * themselves.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Values start at 1, so default(MediaAdvLocalType), which is 0, matches no named member.
    /// </summary>
    public enum MediaAdvLocalType
    {
        Normal = 1,

        QR_Scan = 2,

        QR_ClickScan = 3
    }

    public enum EAdLandingType
    {
        EAD_LANDING_TYPE_EXTERNAL = 0,              // 浏览器打开
        EAD_LANDING_TYPE_YYBVT = 1,                 // 踢出客户端，并由客户端启动特定的VT
        EAD_LANDING_TYPE_VXAPPLETS = 2,             // 踢出客户端，并由客户端拉起微信小程序
        EAD_LANDING_TYPE_GAMEDETAIL = 3,
    }

    public enum EReqAdvLocation
    {
        None = 0,
        OutRoomAdReq = 1,
        RoomAdReq = 2,
        ClickedAdReq = 3,
        SearchAdReq = 4,
        PreRollAdReq = 5
    }

    // 定义当前请求类型
    public enum EShowType
    {
        None = -1,
        Xfq = 0,                    // 悬浮球（含气泡）
        Banner = 1,                 // Banner（颜值频道二级页等）
        Title = 2,                  // 标题碰触（直播间标题下方）
        Search = 3,                 // 搜索结果
        Navi = 4,                   // 左侧导航
        TreasureBox = 5,            // 宝箱广告
        Reward = 6,                 // 激励广告
        Offline = 7,                // 缺省（无法获取广告的广告位替换）
        HomePageCard = 8,           // 首页出房卡
        /// <summary>
        /// LivePageCard has no explicit value and takes the previous one plus one, 9, keeping the
        /// run 8, 9, 10 unbroken before SmallWindmill.
        /// </summary>
        LivePageCard,               // 直播间出房卡
        SmallWindmill = 10,         // 小风车广告
        PreRoll = 11,               // 直播开始前和直播过程中的视频广告
        Applet = 12                 // 推出打开内置小程序
    }

    // 广告视频上报事件类型
    public enum ETrackType
    {
        None = 0,
        Impression = 1,             // 视频广告 impression 事件
        Click = 2,                  // 视频广告 click 事件
        Close = 3,                  // 视频广告 Close 事件
        LandingImpression = 4,      // IX 广告落地页 Impression 上报
        Play = 5,                   // 视频广告 Play 事件
    }

    // 廣告請求類型
    public enum EAdReqType
    {
        /// <summary>
        /// The same-named kinds are numbered differently from EShowType: TreasureBox is 2 here and
        /// 5 there, and Banner is 7 here and 1 there, so casting an integer from one enum to the
        /// other mislabels it.
        /// </summary>
        None = -1,
        Room = 0,               // 直播间
        OutRoom = 1,            // 站内
        TreasureBox = 2,        // 宝箱
        Reward = 3,             // 激励
        Offline = 4,            // 缺省
        AdvCard = 5,            // 广告卡片
        SmallWindmill = 6,      // 小风车广告
        Banner = 7,
        PreRoll = 8,            // 直播开始前和直播过程中的视频广告
    }

    public enum EFaceAdType
    {
        /// <summary>
        /// None is -1 here but 0 in EFaceAdSceneType, so a zero-initialised EFaceAdType reads as
        /// EFace_Ad_Type_Face rather than None.
        /// </summary>
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face = 0,
        EFace_Ad_Type_FloatBall = 1,
    }
    public enum EFaceAdSceneType
    {
        EFace_Ad_Scene_None = 0,
        EFace_Ad_Scene_GamePage = 1,
        EFace_Ad_Scene_Event = 2,
        EFace_Ad_Scene_AllLive = 3,
        EFace_Ad_Scene_HomePage = 4
    }
}
