namespace PriviZa {
    /// <summary>
    /// 外链类型
    /// </summary>
    public enum EAdLandingType
    {
        /// <summary>
		/// 外部链接或按钮直播间
		/// </summary>
        EAD_LANDING_TYPE_EXTERNAL = 0,
        /// <summary>
        /// 虎牙小游戏链接
        /// </summary>
        EAD_LANDING_TYPE_YYBVT = 1,

        /// <summary>
        /// 微信小程序链接
        /// </summary>
        EAD_LANDING_TYPE_VXAPPLETS = 2,

        /// <summary>
		/// 游戏详情页链接
		/// </summary>
        EAD_LANDING_TYPE_GAMEDETAIL = 3,

        EAD_LANDING_TYPE_WEGAME = 4,
	}
    public enum EAdveriseBusiness
    {

        AdvGetBySlotAdv = 0,                     //通过维度获取广告
    };
    /// <summary>
    /// 广告类型 --自定义 
    /// </summary>
    public enum EAdvertiseType
    {
        /// <summary>
        /// None is -1 because 0 already belongs to ChatXfqReq, so an unset field reads as
        /// ChatXfqReq, not None. Values 2 and 4 are unused.
        /// </summary>
        None = -1,
        ChatXfqReq = 0,                      //小浮球
        ChatTopBannerReq = 1,                //房间横幅
        SearchReq = 3,                       //首页搜索前的搜索热词
        TreasureBoxVideoReq = 5,             //宝箱视频
        RewardReq = 6,                       //挂机广告
        OfflineReq = 7,                      //未开播,广告位文案
        HomePageCardReq = 8,                 //首页信息流封面
        LivePageCardReq = 9,                 //直播信息流封面
        SmallWindmillReq = 10,               //小风车
        PreRollReq = 11,                     //贴片广告
        AppletVideoReq = 12,                 //观众互动小程序
        TreasureBoxTaskReq = 13,             //宝箱任务
        HomePageGameCardReq = 14,            //游戏首页信息流封面         
        WXGameH5 = 15,                       //微信小游戏+H5
        GameCenterWxGame = 16,               //游戏中心微信小游戏
        ShortPlay = 17,                      //短剧
        BigCard = 18,                        //卡片大图
        NotifyPopup = 19,                    //右下角弹窗
        RewardPreloadReq = 20,               //惊喜页广告
        BannerCardReq = BigCard,             // the banner card comes back as the big card (AdvertiseBcAndHcMsg.tBigCardMsg)
    };

    /// <summary>
    /// 当前进程状态
    /// </summary>
    public enum ECurrentProcessType
    {
        /// <summary>
        /// These are codes, not an ordered range: end (200) is lower than start (300). Compare them
        /// only for equality.
        /// </summary>
        start = 300,
        end = 200,
        click360=1000,
        close360=2000,
    }

    public enum EFaceAdSceneType
    {
        EFace_Ad_Scene_None = 0,//未知
        EFace_Ad_Scene_GamePage = 1,//游戏页
        EFace_Ad_Scene_Event = 2,//面部捕捉活动房间
        EFace_Ad_Scene_AllLive = 3,//全部直播
        EFace_Ad_Scene_HomePage = 4,//面部捕捉推荐房间
        EFace_Ad_Scene_GameHall = 5,//游戏大厅
    }

    public enum EFaceAdType
    {
        /// <summary>
        /// None is -1, so an unset field reads as EFace_Ad_Type_Face (0).
        /// </summary>
        EFace_Ad_Type_None = -1,//未知
        EFace_Ad_Type_Face = 0,//面部捕捉广告
        EFace_Ad_Type_FloatBall = 1,//浮动球广告
    }
    /// <summary>
    /// 进程名称
    /// </summary>
    public enum EProcessName
    {
        None =0,
        DaldeVio = 1,//虎牙
        SolteRen = 2,//直播
    }
    /// <summary>
	/// 打点类型定义：定义来自于需求
	/// 但是目前上报行为只有曝光(i)与点击（C）
	/// </summary>
	public enum ETrackType
    {
        None = 0,

        Impression = 1, //曝光

        Click = 2,      //点击

        Close = 3,      //小窗关闭

        LandingImpression = 4, // 落地页曝光

        Play = 5,       //视频播放

        Req = 6,        //请求

        Rsp = 7,        //回包

        Personalization = 8,        // 归因标识

        NegativeFeedBack = 9,       // 负反馈类型(视频广告动作)

    }
    public enum EVideoReport
    {
        None =0,
        VideoStart = 1,
        VideoPause=2,
        VideoContinue=3,
        VideoExit=4,
        VideoFinish=5,
        VideoClick=6,
        VideoHover=7
    }

    /// <summary>
    /// Starts at 1, so 0 has no name.
    /// </summary>
    public enum MediaAdvLocalType
    {
        Normal = 1,
        QR_Scan = 2,
        QR_ClickScan=3
    }
}
