namespace PriviZa
{
/// <summary>
/// 广告落地页类型
/// </summary>
public enum EAdLandingType :int 
{
    /// <summary>
    /// EAD_LANDING_TYPE_EXTERNAL = 0
    /// </summary>
    EAD_LANDING_TYPE_EXTERNAL = 0, 
    /// <summary>
    /// EAD_LANDING_TYPE_YYBVT = 1
    /// </summary>
    EAD_LANDING_TYPE_YYBVT = 1, 
    /// <summary>
    /// EAD_LANDING_TYPE_VXAPPLETS = 2
    /// </summary>
    EAD_LANDING_TYPE_VXAPPLETS = 2, 
    /// <summary>
    /// EAD_LANDING_TYPE_GAMEDETAIL = 3
    /// </summary>
    EAD_LANDING_TYPE_GAMEDETAIL = 3, 
}


/// <summary>
/// EAdvertiseType
/// 广告类型
/// </summary>
public enum EAdvertiseType :int 
{
    /// <summary>
    /// None = -1
    /// 不设置,以请求服务器为准
    /// </summary>
    None = -1, 
    /// <summary>
    /// ChatXfqReq = 0
    /// 	聊天页左侧mini消费卡
    /// </summary>
    ChatXfqReq = 0, 
    /// <summary>
    /// ChatTopBannerReq = 1
    /// 	 聊天页顶部大banner
    /// </summary>
    ChatTopBannerReq = 1, 
    /// <summary>
    /// SearchReq = 3
    /// 搜索页top_banner
    /// </summary>
    SearchReq = 3, 
    /// <summary>
    /// TreasureBoxVideoReq = 5
    /// 宝箱激励视频
    /// </summary>
    TreasureBoxVideoReq = 5, 
    /// <summary>
    /// RewardReq = 6
    /// 打赏页网页底部横幅、底部视频
    /// </summary>
    RewardReq = 6, 
    /// <summary>
    /// OfflineReq = 7
    /// 	带货闪屏
    /// </summary>
    OfflineReq = 7, 
    /// <summary>
    /// 首页右侧卡片banner
    /// HomePageCardReq = 8,
    /// </summary>
    HomePageCardReq = 8, 
    /// <summary>
    /// 直播右侧卡片banner
    /// LivePageCardReq = 9,
    /// </summary>
    LivePageCardReq = 9, 
    /// <summary>
    /// SmallWindmillReq = 10
    /// 小风车
    /// </summary>
    SmallWindmillReq = 10, 
    /// <summary>
    /// PreRollReq = 11
    /// 贴片广告
    /// </summary>
    PreRollReq = 11, 
    /// <summary>
    /// AppletVideoReq = 12
    /// 小程序视频广告
    /// </summary>
    AppletVideoReq = 12, 
    /// <summary>
    /// TreasureBoxTaskReq = 13
    /// 宝箱任务
    /// </summary>
    TreasureBoxTaskReq = 13, 
    /// <summary>
    /// HomePageGameCardReq = 14
    /// 首页-游戏钓鱼
    /// </summary>
    HomePageGameCardReq = 14, 
    /// <summary>
    /// WXGameH5 = 15
    /// 微玩h5取广告
    /// </summary>
    WXGameH5 = 15, 
    /// <summary>
    /// GameCenterWxGame = 16
    /// </summary>
    GameCenterWxGame = 16, 
    /// <summary>
    /// ShortPlay = 17
    /// 短剧
    /// </summary>
    ShortPlay = 17, 
}


/// <summary>
/// EFaceAdSceneType
/// </summary>
public enum EFaceAdSceneType :int 
{
    /// <summary>
    /// EFace_Ad_Scene_None = 0
    /// 默认场景
    /// </summary>
    EFace_Ad_Scene_None = 0, 
    /// <summary>
    /// EFace_Ad_Scene_GamePage = 1
    /// 游戏也
    /// </summary>
    EFace_Ad_Scene_GamePage = 1, 
    /// <summary>
    /// EFace_Ad_Scene_Event = 2
    /// 活动
    /// </summary>
    EFace_Ad_Scene_Event = 2, 
    /// <summary>
    /// EFace_Ad_Scene_AllLive = 3
    /// 直播大厅
    /// </summary>
    EFace_Ad_Scene_AllLive = 3, 
    /// <summary>
    /// EFace_Ad_Scene_HomePage = 4
    /// 首页
    /// </summary>
    EFace_Ad_Scene_HomePage = 4, 
    /// <summary>
    /// EFace_Ad_Scene_GameHall = 5
    /// 游戏大厅
    /// </summary>
    EFace_Ad_Scene_GameHall = 5, 
}


/// <summary>
/// EFaceAdType
/// </summary>
public enum EFaceAdType :int 
{
    /// <summary>
    /// EFace_Ad_Type_None = -1
    /// </summary>
    EFace_Ad_Type_None = -1, 
    /// <summary>
    /// EFace_Ad_Type_Face = 0
    /// </summary>
    EFace_Ad_Type_Face = 0, 
    /// <summary>
    /// EFace_Ad_Type_FloatBall = 1
    /// </summary>
    EFace_Ad_Type_FloatBall = 1, 
}


/// <summary>
/// EProcessName
/// 广告进程Id对应名称
/// </summary>
public enum EProcessName :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// DaldeVio = 1
    /// </summary>
    DaldeVio = 1, 
    /// <summary>
    /// SolteRen = 2
    /// </summary>
    SolteRen = 2, 
}


/// <summary>
/// ETrackType
/// 回传上报数据类型
/// </summary>
public enum ETrackType :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// Impression = 1
    /// </summary>
    Impression = 1, 
    /// <summary>
    /// Click = 2
    /// </summary>
    Click = 2, 
    /// <summary>
    /// Close = 3
    /// </summary>
    Close = 3, 
    /// <summary>
    /// LandingImpression = 4
    /// </summary>
    LandingImpression = 4, 
    /// <summary>
    /// Play = 5
    /// </summary>
    Play = 5, 
    /// <summary>
    /// Req = 6
    /// </summary>
    Req = 6, 
    /// <summary>
    /// Rsp = 7
    /// </summary>
    Rsp = 7, 
}


/// <summary>
/// MediaAdvLocalType
/// </summary>
public enum MediaAdvLocalType :int 
{
    /// <summary>
    /// Normal = 1
    /// 普通投放--浏览器
    /// </summary>
    Normal = 1, 
    /// <summary>
    /// QR_Scan = 2
    /// 扫码--不打开浏览器，	由活动自行扫码打开
    /// </summary>
    QR_Scan = 2, 
    /// <summary>
    /// QR_ClickScan = 3
    /// 点击扫码
    /// </summary>
    QR_ClickScan = 3, 
}


}
