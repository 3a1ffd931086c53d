
/*
 * Declares integer-backed enums that classify face ads and their scenes, media ad variants, where
 * and why an ad is requested, the slot that shows it, the tracking event recorded and where a
 * click lands; no state or behaviour lives here.
 */
namespace VelreNex.TeldaTix
{
    public enum EFaceAdType
    {
        /// <summary>
        /// With None at -1, Face is 0 and FloatBall is 1, so a default-initialised value of this
        /// type is Face rather than None.
        /// </summary>
        EFace_Ad_Type_None = -1,
        EFace_Ad_Type_Face,
        EFace_Ad_Type_FloatBall
    }

    public enum EFaceAdSceneType
    {
        EFace_Ad_Scene_None = 0,
        EFace_Ad_Scene_GamePage,
        EFace_Ad_Scene_Event,
        EFace_Ad_Scene_AllLive,
        EFace_Ad_Scene_HomePage
    }

    public enum MediaAdvLocalType
    {
        Normal = 1,
        QR_Scan = 2,
        QR_ClickScan = 3
    }

    public enum EReqAdvLocation
    {
        None = 0,
        /// <summary>
        /// Later members count up implicitly, which makes PreRollAdReq 5; inserting a member
        /// mid-list renumbers every one after it.
        /// </summary>
        OutRoomAdReq = 1,
        RoomAdReq,
        ClickedAdReq,
        SearchAdReq,
        PreRollAdReq,
    }
    
    public enum EAdReqType
    {
        /// <summary>
        /// Room is 0 and PreRoll is 7, so an unassigned value reads as Room, not None.
        /// </summary>
        None = -1,
        Room,       //内容流
        OutRoom,    //推荐间外露窗口
        TreasureBox,//财宝箱
        Reward,     //打赏
        Offline,    //开播提醒
        AdvCard,    //主播名片
        SmallWindmill,//小风车
        Banner,       //轮播
        PreRoll,      //片头
    }

    public enum EShowType
    {
        None = -1,
        Xfq,      //直播小窗口
        Banner,
        Title,
        Search,   //搜索词
        Navi,     //推荐框
        TreasureBox, //财宝箱
        Reward,  //打赏
        Offline, //开播提醒
        HomePageCard,//大厅tab主播名片
        LivePageCard,//直播间tab主播名片
        SmallWindmill,//小风车
        PreRoll,      //片头
        Applet,       //原生小程序
    }

    public enum ETrackType
    {
        None = 0,
        Impression,
        Click,
        Close,
        LandingImpression,
        Play,
    }

    public enum EAdLandingType
    {
        EAD_LANDING_TYPE_EXTERNAL = 0,
        EAD_LANDING_TYPE_YYBVT = 1,
        EAD_LANDING_TYPE_VXAPPLETS = 2,
        EAD_LANDING_TYPE_GAMEDETAIL = 3,
    }
}
