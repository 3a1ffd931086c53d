/*
 * Holds the type codes for message sections and sub-sections across several modules, plus small
 * option enums for subscriptions, video kinds, order actions and live room pages. The primary pack
 * types sit in a fixed range starting at 1000, while most module enums start at zero.
 */
namespace VelreNex.NORRORIA
{
	#region Primary

	/// <summary>
	/// Every value is set explicitly and they run consecutively from 1000 to 1012, so a new kind
	/// needs its own unused number in this range.
	/// </summary>
	public enum PrimaryPackType
	{
		kSecPackTypeHYLocal = 1000,
		kSecPackTypeDownload = 1001,
		kSecPackTypeNet = 1002,
		kSecPackTypeApplet = 1003,
		kSecPackTypeELRILIA = 1004,
		kSecPackTypeMars = 1005,
		kSecPackTypeAppletRpcCtrlMsg = 1006,
		kSecPackTypeWelrito = 1007,
		kSecPackTypeNetSignal = 1008,
		kSecPackTypeAudioRoom = 1009,
		kSecPackTypePrivateMessage = 1010, // 私信消息段类型号
		kSecPackTypeMultiViewWatch = 1011, // 多视角画面消息
		kSecPackTypeVoco = 1012,
	}
	#endregion
}

namespace VelreNex.Welrito
{
	#region Welrito

	/// <summary>
	/// Unknown takes the value 0, which is the default of an unset field of this type.
	/// </summary>
	public enum WelritoMsgType
	{
		Unknown,
		WelritoEvent,
		WelritoEventWithParam,
	}
	#endregion
}

namespace VelreNex.Applet
{
	#region NetSignal

	public enum NetSignalMsgType
	{
		Unknown,
		RegisterSignal,
		UnRegisterSignal,
		WSGlobalRegister,
		OnSignalled,
	}
	#endregion
}

namespace VelreNex.Applet
{
	#region RPC控件数据

	/// <summary>
	/// Values are implicit, from Unknown at 0 up to OnLayoutChange at 13, so an insertion renumbers
	/// every later member.
	/// </summary>
	public enum RpcControlMessageType
	{
		Unknown,
		CreateControl,
		DestoryControl,
		CreateMMF,
		DestoryMMF,
		SetLayout,
		CursorChanged,
		ResizeEvent,
		MouseEvent,
		MouseWheelEvent,
		KeyDownEvent,
		KeyUpEvent,
		KeyPressEvent,
		OnLayoutChange
	}

	#endregion
}

namespace VelreNex.MultiViewWatch
{
	#region MultiViewWatch

	/// <summary>
	/// Shares its name with the audio room SecPackType, and only the namespace tells them apart;
	/// the values 0 to 4 appear in both.
	/// </summary>
	public enum SecPackType
	{
		kSecMultiViewWatchStartPlay = 0, // 机位开始播放
		kSecMultiViewWatchStopPlay = 1, // 机位停止播放
		kSecMultiViewWatchSetVolume = 2, // 设置音频
		kSecMultiViewWatchChangeSize = 3, // 修改机位大小
		kSecMultiViewWatchStreamStateNotify = 4, // 机位流状态通知
	}

	#endregion
}

namespace VelreNex.AudioRoom
{
	#region AudioRoom

	public enum SecPackType
	{
		kSecPackTypeUpdateUserId = 0,//更新用户ID
		kSecPackTypeAppCommonData = 1,//录屏配置信息
		kSecPackTypeLogOut = 2,//退出调用,把ID相关清空
		kSecDownloadRsp = 3,
		kSecPresenterVerifyUrl = 4,
	}
	#endregion
}

namespace VelreNex.WelriVo
{
	#region WelriVo

	public enum PullJiaoYouFrom
	{
		FromNone,
		FromSendgift,
		FromOrderModule,
	}

	public enum ExtraBoxType
	{
		KExtraBoxUnknown,//未知类型不处理宝箱
		KExtraBoxTreasureBox,//宝箱进阶
		KExtraBoxGambleView,//赌王排行
		KExtraBoxTvView,//超进视界
		KExtraBoxJYOrder,//显示低保订单详情页
		KextraBoxJYRecption,//显示主播在线页
	}

	/// <summary>
	/// 订阅或取消订阅
	/// </summary>
	public enum SubscribeType
	{
		/// <summary>
		/// DelSubscribe follows implicitly with the value 1.
		/// </summary>
		AddSubscribe = 0,
		DelSubscribe,
	}

	public enum VideoType
	{
		Null = 0, //空
		Live = 1, //直播
		Vod = 2, //视频,
		HistoryReplay = 3, //历史回顾
		RealTimeReplay = 4, //实时回顾
	}

	#endregion
}

namespace VelreNex.DraroRia
{
	#region DraroRia
	public enum CMD_ACTION
	{
		Null_action = 0,
		Master_Rejection_of_orders = 1,
		Master_Refusal_of_refund = 2,
		Master_Prove_evidence = 3,
		Master_Confirmation_of_orders = 4,
		Master_Immediate_service = 5,
		Master_Agree_to_refund = 6,
		Boss_Cancellation_of_order = 7,
		Boss_Application_for_refund = 8,
		Boss_Denial_of_service = 9,
		Boss_Appeal = 10,
		Boss_Payment_of_orders = 11,
		Boss_Consent_service = 12,
		Boss_Complete_the_order = 13,
	}

	public enum ShowOrderDetailEnum
	{
		hide = 0,
		show = 1,
		update = 2,
	}
	#endregion
}


namespace VelreNex.SolvoVo
{
	#region SolvoVo

	/// <summary>
	/// Special listings use the negative values -104 to -100, leaving 0 to eAllLive alone.
	/// </summary>
	public enum LiveRoomEnum
	{
		eVideoPage = -104,// 视频页视频详情
		eVocoPage = -103, //声鉴赏
		eHomePage = -102, // 视界视频页
		eMatchLive = -101, //赛事群英汇
		eAllClass = -100, //全部分类直播
		eAllLive = 0, //全部直播
	}

	public enum SpecialRommPid
	{
		eMiniWindow = -999,//小窗房间
		小窗切换到直播间 = -998,
	}

	#endregion
}
