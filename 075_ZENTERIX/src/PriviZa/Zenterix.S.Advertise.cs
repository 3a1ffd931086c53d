using Wup.Jce;
using PriviZa.Config;

namespace PriviZa
{
	/// <summary>
	/// Numeric values travel inside serialised messages, so they have to match the other side.
	/// </summary>
	public enum EAdLandingType
	{
		EAD_LANDING_TYPE_EXTERNAL		= 0,
		EAD_LANDING_TYPE_YYBVT			= 1,
		EAD_LANDING_TYPE_VXAPPLETS		= 2,
		EAD_LANDING_TYPE_GAMEDETAIL     = 3,
	}
	
	/// <summary>
	/// Value 2 and value 4 are not defined; casting them for logs prints just the bare number.
	/// </summary>
	public enum EAdvertiseType
	{
		None                 = -1,
		ChatXfqReq		     = 0, ///< 会话框后面的幸福区
		ChatTopBannerReq	 = 1, ///< 会话框顶部banner
		SearchReq            = 3, ///< 搜索
		TreasureBoxVideoReq  = 5, ///< 宝箱视频广告，对应android定义ADV_TREASUREBOX_VIDEO="treasurebox_video"
		RewardReq            = 6, ///< 激励视频广告，对应android定义ADV_REWARD="reward"
		OfflineReq           = 7, ///< 离线广告，对应android定义ADV_OFFLINE="offline"
		HomePageCardReq		 = 8, ///< 游戏首页卡片广告
		LivePageCardReq		 = 9,             ///< 直播页卡片广告
		SmallWindmillReq =	10,  ///< 风车等小图
		PreRollReq = 11,          ///< 视频暂停页
		AppletVideoReq = 12,       ///< 小程序视频
		TreasureBoxTaskReq  = 13,               // 宝箱任务
		HomePageGameCardReq  = 14,               // 首页游戏频道卡片位
		WXGameH5 = 15,                           // 微信广告H5
		GameCenterWxGame = 16,                  // 游戏中心->微游戏
		ShortPlay = 17,                       // 短剧
		

	}


	public enum EFaceAdType
	{
		EFace_Ad_Type_None         = -1,
		EFace_Ad_Type_Face = 0, // 贴脸Ad
		EFace_Ad_Type_FloatBall = 1    //角标Ad
	}

	public enum EFaceAdSceneType
	{
		EFace_Ad_Scene_None				= 0,
		EFace_Ad_Scene_GamePage			= 1,    // 游戏直播
		EFace_Ad_Scene_Event			= 2,    // 活动直播
		EFace_Ad_Scene_AllLive			= 3,    // 全部直播
		EFace_Ad_Scene_HomePage         = 4,    // 首页推荐
		EFace_Ad_Scene_GameHall         = 5,    // 游戏大厅
	}

	public enum EProcessName
	{
		None            = 0,    // 未知
		DaldeVio		= 1,	// 客户端
		SolteRen		= 2 	// 直播
	}

	/// <summary>
	/// Written to logs by name from the TrackType field of tracking notices.
	/// </summary>
	public enum ETrackType
	{
		None					= 0,
		Impression              = 1, ///< 曝光
		Click					= 2, ///< 点击
		Close					= 3, ///< 关闭
		LandingImpression       = 4, ///< 落地页曝光
		Play                    = 5, ///< 视频播放
		Req                     = 6, ///< 广告拉取
		Rsp                     = 7, ///< 广告返回
	}
	
	public enum MediaAdvLocalType
	{
		Normal = 1,
		QR_Scan = 2,
		QR_ClickScan = 3,
	}
}

namespace PriviZa.Config
{
	public enum BlackWhiteListDimension
	{
		BlackWhiteListDimension_GAME = 1,
		BlackWhiteListDimension_ROOM = 2,
	}

	public enum BlackWhiteListType
	{
		None = 0,
		Direct = 1,
		Exclude = 2,
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// Same name as SelmeNia.SecPackType but a separate type in another namespace, with its own
	/// values.
	/// </summary>
	public enum SecPackType : int
	{
		kSecPackTypeADPushRTBNotice 					= 1025500,// 推送RTB	  ADRoomRTBNoticePush 
		kSecPackTypeADPushAISceneNotice					= 1025502,// 推送AI场控广告 ADRoomAISceneNoticePush 
		kSecPackTypeADRoomSdShowPrepare					= 1025566, 
		kSecPackTypeADRoomSdShowPrepareRefresh			= 1025567,//	配置刷新	AdSdShowPrepareCfgRefreshPush 
	}
}
