using Wup.Jce;
using ZENTERIX;

namespace VelreNex.TeldaTix
{
    //请求类型
    public enum EAdReqType : int
    {
        None = -1,
        Room = 0, //直播间
        OutRoom = 1, //开播 页面
        TreasureBox = 2, //宝箱
        Reward = 3, //送礼答谢
        Offline = 4, //攻略公会
        AdvCard = 5, //开播页，详情页里的卡片广告
        SmallWindmill = 6, //走马灯广告
        Banner = 7,//开播页banner广告
        PreRoll = 8, //视频播放广告
    }

    //广告展示类型
    public enum EShowType : int
    {
        None = -1,
        Xfq = 0,   //悬浮球
        Banner = 1, //图片类型
        Title = 2,  //标题
        Search = 3,  //搜索框
        Navi = 4, //下方Nav
        TreasureBox = 5, //宝箱
        Reward = 6, //送礼答谢
        Offline = 7, //攻略公会
        HomePageCard = 8, //首页卡片
        LivePageCard = 9, //开播页卡片
        SmallWindmill = 10,//走马灯广告
        PreRoll = 11, //视频广告
        Applet = 12,  //开播视频小程序
    }

    //落地页类型
    public enum EAdLandingType : int
    {
        EAD_LANDING_TYPE_EXTERNAL = 0,        //跳转到外部
        EAD_LANDING_TYPE_YYBVT,                   //YYB专属优惠券
        EAD_LANDING_TYPE_VXAPPLETS,               //微信小程序
        EAD_LANDING_TYPE_GAMEDETAIL               //游戏详情页
    }

    /** 打点类型
    @note 上报类型：0 - 无上报 1 - 广告物料曝光时上报 2 - 广告物料点击时上报
    3 - 广告物料关闭曝光时上报 4 - 广告连接页曝光时上报 5 - 广告视频播放上报
    */
    public enum ETrackType : int
    {
        None = 0,
        Impression = 1,
        Click = 2,
        Close = 3,
        LandingImpression = 4,
        Play = 5
    }

    /* 广告物料类型 */
    public enum EFaceAdType : int
    {
        EFace_Ad_Type_None = -1,    //无效类型
        EFace_Ad_Type_Face = 0,     //贴脸广告
        EFace_Ad_Type_FloatBall = 1     //悬浮球广告
    }

    //贴脸提醒场景
    public enum EFaceAdSceneType : int
    {
        EFace_Ad_Scene_None = 0,        //无场景
        EFace_Ad_Scene_GamePage,        //游戏促活页
        EFace_Ad_Scene_Event,           //活动页
        EFace_Ad_Scene_AllLive,         //全部直播
        EFace_Ad_Scene_HomePage         //首页 
    }


    /// <summary>
    /// These values name where an ad request comes from. 0 means no location.
    /// </summary>
    public enum EReqAdvLocation : int
    {
        None = 0, //无
        OutRoomAdReq = 1,   //开播页请求广告位置
        RoomAdReq = 2,      //播放页请求广告位置
        ClickedAdReq = 3,   //点击广告详情页请求广告位置
        SearchAdReq = 4,    //搜索页请求广告位置
        PreRollAdReq = 5,    //直播间视频广告请求广告位置

    }

    //扫描二维码，上报的本地类型
    public enum MediaAdvLocalType : int
    {
        Normal = 1, //普通视频广告, 正常播完,或者非点击性行为 产生,quit退出
        QR_Scan = 2, //二维码视频广告,监听到有二维码,开始扫描,被点击性行为 产生. finish结束
        QR_ClickScan = 3, //用户点击二维码, 进入开播页 pre准备, finish结束
    }
}
