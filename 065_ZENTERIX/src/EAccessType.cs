namespace ZENTERIX
{
	/// <summary>
	/// All enums here use explicit int values. Stored or transmitted numbers map back by value, so
	/// existing numbers must not change. This one starts at 1, so default(ActivityStatusType) is 0
	/// and matches no named member.
	/// </summary>
	[System.Serializable]
	public enum ActivityStatusType : int {
		/// <summary>
		/// 预热阶段
		/// </summary>
		WARM_UP_TYPE = 1,
		/// <summary>
		/// 活动开始
		/// </summary>
		BEGIN_TYPE = 2,
		/// <summary>
		/// 监测阶段
		/// </summary>
		MONSTOR_TYPE = 3,
		/// <summary>
		/// 奖励阶段
		/// </summary>
		BONUS_TYPE = 4,
		/// <summary>
		/// 活动结束
		/// </summary>
		END_TYPE = 5,
	}

	/// <summary>
	/// Starts at 0, so an unset value reads as AT_ACTIVITY.
	/// </summary>
	[System.Serializable]
	public enum ActivityType : int {
		/// <summary>
		/// 大型活动
		/// </summary>
		AT_ACTIVITY = 0,
		/// <summary>
		/// 频道活动
		/// </summary>
		AT_CHANNEL = 1,
		/// <summary>
		/// 主播个人
		/// </summary>
		AT_PRESENTER = 2,
	}

	/// <summary>
	/// Starts at 1, so 0 has no name.
	/// </summary>
	[System.Serializable]
	public enum AdShowType : int {
		/// <summary>
		/// 横幅banner
		/// </summary>
		BANNER = 1,
		/// <summary>
		/// 血粉区广告位
		/// </summary>
		XFQ = 2,
		/// <summary>
		/// 横幅连banner
		/// </summary>
		CBANNER = 3,
		/// <summary>
		/// 广告浮层
		/// </summary>
		AD_TIME = 4,
	}

	/// <summary>
	/// Values 7 to 97 are unused, and the custom kinds start at 98.
	/// </summary>
	[System.Serializable]
	public enum AdType : int {
		QR = 1,
		LITTLE_IMAGE = 2,
		MIDDLE_IMAGE = 3,
		BIG_IMAGE = 4,
		BANNER_IMAGE = 5,
		VIDEO = 6,
		/// <summary>
		/// 自定义图片广告
		/// </summary>
		CUSTOM_IMAGE = 98,
		/// <summary>
		/// 自定义视频广告
		/// </summary>
		CUSTOM_VIDEO = 99,
		/// <summary>
		/// 自定义网页广告
		/// </summary>
		CUSTOM_WEBVIEW = 100,
	}

	/// <summary>
	/// 0 is PrePublish, so an unset status reads as pre-publish, not online.
	/// </summary>
	[System.Serializable]
	public enum AdvertStatus : int {
		/// <summary>
		/// 预发布状态
		/// </summary>
		AdvertStatus_PrePublish = 0,
		/// <summary>
		/// 上线状态
		/// </summary>
		AdvertStatus_OnLine = 1,
		/// <summary>
		/// 下线状态
		/// </summary>
		AdvertStatus_OffLine = 2,
		/// <summary>
		/// 过期状态
		/// </summary>
		AdvertStatus_OutTime = 3,
	}

	/// <summary>
	/// 0 means OK, so an unset code reads as success.
	/// </summary>
	[System.Serializable]
	public enum AppGetPackageWaterRspCode : int {
		/// <summary>
		/// 正常可允许继续营收
		/// </summary>
		AGPW_OK = 0,
		/// <summary>
		/// 月配额不足
		/// </summary>
		AGPW_MonthErr = 1,
		/// <summary>
		/// 其他原因
		/// </summary>
		AGPW_OtherErr = 2,
	}

	[System.Serializable]
	public enum AttendeeAdjusterType : int {
		/// <summary>
		/// 直播时长可参与值
		/// </summary>
		EAAT_LiveTimeAttendee = 1,
		/// <summary>
		/// 直播收益可参与值
		/// </summary>
		EAAT_RevenueViewer = 2,
		/// <summary>
		/// 直播积分可参与值
		/// </summary>
		EAAT_PointsViewer = 3,
		/// <summary>
		/// 积分可参与值比例
		/// </summary>
		EAAT_PointsRatio = 4,
		/// <summary>
		/// 主播粉丝可参与值
		/// </summary>
		EAAT_PresenterAttendee = 5,
		/// <summary>
		/// 主播收益可参与值
		/// </summary>
		EAAT_PresenterViewer = 6,
		/// <summary>
		/// 主播分位比例
		/// </summary>
		EAAT_CompressRatio = 7,
		/// <summary>
		/// 分位区间参与值比例
		/// </summary>
		EAAT_CategoryRatio = 8,
	}

	/// <summary>
	/// Starts at 1, so 0 means neither success, failure nor ignored.
	/// </summary>
	[System.Serializable]
	public enum AuditExpectedPunishActionResultEnum : int {
		/// <summary>
		/// 成功
		/// </summary>
		AEPARE_SUCCES = 1,
		/// <summary>
		/// 失败
		/// </summary>
		AEPARE_FAILED = 2,
		/// <summary>
		/// 未处理
		/// </summary>
		AEPARE_IGNORED = 3,
	}

	[System.Serializable]
	public enum AuditExpectedPunishActionType : int {
		/// <summary>
		/// 警告
		/// </summary>
		AEPAT_WARN = 1,
		/// <summary>
		/// 遮罩
		/// </summary>
		AEPAT_MASK = 2,
		/// <summary>
		/// 封停
		/// </summary>
		AEPAT_KILL = 3,
	}

	[System.Serializable]
	public enum AuditMediaType : int {
		AMT_WEB = 1,
		AMT_M3U8 = 2,
		AMT_FLV = 3,
	}

	[System.Serializable]
	public enum AuditProofTypeEnum : int {
		APTE_PIC = 1,
		APTE_VIDEO = 2,
		APTE_AUDIO = 3,
		APTE_TEXT = 4,
	}

	/// <summary>
	/// A lower number means higher sensitivity, per the member docs. Numeric comparisons depend on
	/// this order.
	/// </summary>
	[System.Serializable]
	public enum AuditPunishLevelEnum : int {
		/// <summary>
		/// A级 高敏感
		/// </summary>
		APLE_A = 1,
		/// <summary>
		/// B级 低敏感
		/// </summary>
		APLE_B = 2,
		/// <summary>
		/// C级 弱弱敏感
		/// </summary>
		APLE_C = 3,
		/// <summary>
		/// 太水
		/// </summary>
		APLE_TS = 4,
	}

	[System.Serializable]
	public enum AuditPunishSourceEnum : int {
		/// <summary>
		/// 稽查
		/// </summary>
		APSE_INSPECTION = 1,
		/// <summary>
		/// 系统
		/// </summary>
		APSE_SYSTEM = 2,
		/// <summary>
		/// 踩坑
		/// </summary>
		APSE_REPORTED = 3,
		/// <summary>
		/// 直审
		/// </summary>
		APSE_DIRECT = 4,
	}

	[System.Serializable]
	public enum AuditReplayStreamType : int {
		/// <summary>
		/// URL类型的视频源
		/// </summary>
		ARST_URL = 1,
		/// <summary>
		/// 阿里云录制视频源
		/// </summary>
		ARST_ALIRECORD = 2,
	}

	/// <summary>
	/// Only 0 and 1 are named. Any other code falls outside both.
	/// </summary>
	[System.Serializable]
	public enum AuditResponseCodeEnum : int {
		/// <summary>
		/// 成功
		/// </summary>
		ARCE_SUCCESS = 0,
		/// <summary>
		/// 失败
		/// </summary>
		ARCE_ERROR = 1,
	}

	[System.Serializable]
	public enum BonusType : int {
		/// <summary>
		/// 展示，大屏飘屏，幸运鹿活动
		/// </summary>
		EBT_NORMAL = 0,
		/// <summary>
		/// 砰砰大屏飘屏
		/// </summary>
		EBT_THUMP = 1,
		/// <summary>
		/// 弹幕超级暴击
		/// </summary>
		EBT_CRIT = 2,
		/// <summary>
		/// EBT_MAX equals the number of kinds listed before it. A new kind must go before it, and
		/// its value must be raised to match.
		/// </summary>
		EBT_MAX = 3,
	}

	/// <summary>
	/// Only 0 is outside the 2001 to 2008 range. An unset value reads as CHANNEL_UNKNOW.
	/// </summary>
	[System.Serializable]
	public enum CHANNELTYPE : int {
		CHANNEL_UNKNOW = 0,
		CHANNEL_PC_CLIENT = 2001,
		CHANNEL_WEB_FLASH = 2002,
		CHANNEL_WEB_H5 = 2003,
		CHANNEL_IOS = 2004,
		CHANNEL_ANDROID = 2005,
		CHANNEL_IPAD = 2006,
		CHANNEL_APP_H5 = 2007,
		CHANNEL_DALDEVIO = 2008,
	}

	/// <summary>
	/// 现金收银台接口msg
	/// </summary>
	[System.Serializable]
	public enum CP_ERRORCODE : int {
		/// <summary>
		/// Negative values are system errors and 0 is success. The values have gaps: 3 is unused,
		/// and there are separate groups at 100 to 111, 913, 20001, 30001 to 30004 and 40001 to
		/// 40002.
		/// </summary>
		CPEC_SYSTEMERR = -1,
		/// <summary>
		/// 成功
		/// </summary>
		CPEC_OK = 0,
		CPEC_UNKOWN = 1,
		CPEC_MYCLIENT = 2,
		CPEC_NOMEMORY = 4,
		CPEC_PERMISSIONDENIED = 5,
		CPEC_NOCLIENTID = 6,
		CPEC_NOSHARD = 7,
		/// <summary>
		/// 余额不足
		/// </summary>
		CPEC_NOENOUGH = 8,
		CPEC_INVALID = 9,
		CPEC_FAILED = 10,
		/// <summary>
		/// 未找到记录
		/// </summary>
		CPEC_NOTFOUND = 11,
		/// <summary>
		/// 参数错误
		/// </summary>
		CPEC_PARAMERROR = 100,
		/// <summary>
		/// 道具过期/冻结
		/// </summary>
		CPEC_ITEM_EXPIRED = 101,
		/// <summary>
		/// 用户虎钻不足
		/// </summary>
		CPEC_NOT_ENOUGH = 102,
		/// <summary>
		/// 使用道具失败
		/// </summary>
		CPEC_USEITEM_ERR = 103,
		/// <summary>
		/// 领取道具失败
		/// </summary>
		CPEC_GET_ITEM_ERR = 104,
		CPEC_ITEM_OVERFLOW = 105,
		/// <summary>
		/// 道具不足
		/// </summary>
		CPEC_NOTALLSUCC = 106,
		/// <summary>
		/// 重复下单
		/// </summary>
		CPEC_REORDER = 107,
		/// <summary>
		/// 无效订单
		/// </summary>
		CPEC_ORDERINVALID = 108,
		/// <summary>
		/// 扣除余额失败
		/// </summary>
		CPEC_DELITEM_ERR = 109,
		/// <summary>
		/// 事务执行超时
		/// </summary>
		CPEC_TRAN_TIMEOUT = 110,
		CPEC_USE_TYPE_INVALID = 111,
		/// <summary>
		/// 订单相关
		/// </summary>
		CPEC_ORDER_NOT_FOUND = 913,
		/// <summary>
		/// 充值失败
		/// </summary>
		CPEC_RECHARDFAILED = 20001,
		/// <summary>
		/// 重复充值
		/// </summary>
		CPEC_RECHARGEAGAIN = 30001,
		/// <summary>
		/// 重复使用
		/// </summary>
		CPEC_USEAGAIN = 30002,
		/// <summary>
		/// 多用户冲突ID已存在黑名单中
		/// </summary>
		CPEC_USERINBLACKLIST = 30003,
		CPEC_STORAGE_NOT_EXIST = 40001,
		CPEC_STORAGE_NOT_PASSED = 40002,
		/// <summary>
		/// Declared after the 4000x codes, but its value belongs to the 3000x group. Declaration
		/// order is not numeric order.
		/// </summary>
		CPEC_FAIL_TOKEN_VERIFY = 30004,
	}

	[System.Serializable]
	public enum CRInvStatus : int {
		CRINV_DEFAULT = 0,
		CRINV_ACCEPT = 1,
		CRINV_REJECT = 2,
		CRINV_FINISH = 3,
	}

	[System.Serializable]
	public enum CWS_IDTYPE : int {
		IDT_TCID = 0,
		IDT_SCID = 1,
		IDT_UID = 2,
		IDT_BJGH = 3,
	}

	[System.Serializable]
	public enum CWS_OperType : int {
		OT_ADD = 0,
		OT_DEL = 1,
		OT_MODIFY = 2,
	}

	[System.Serializable]
	public enum CfgChatErrCode : int {
		RC_FAIL = -1,
		RC_OK = 0,
		RC_InvalidUseFlag = 1,
		RC_StopTimeError = 2,
		RC_InvalidStopTime = 3,
		RC_ChannelIDListIsEmpty = 4,
	}

	/// <summary>
	/// Each value is a day count, so the number can be used directly as days. YEAR is 360, not 365.
	/// 0 has no name.
	/// </summary>
	[System.Serializable]
	public enum ChangeNickCardDatesType : int {
		/// <summary>
		/// 30天
		/// </summary>
		MONTH = 30,
		/// <summary>
		/// 360天
		/// </summary>
		YEAR = 360,
	}

	[System.Serializable]
	public enum ChangeNickCardType : int {
		/// <summary>
		/// 使用虎豆购买水晶兑换卡
		/// </summary>
		GOLDBEAN = 1,
		/// <summary>
		/// 使用消费碎片购买水晶兑换卡
		/// </summary>
		PIECE = 2,
	}

	[System.Serializable]
	public enum ContractType : int {
		/// <summary>
		/// 主播合同
		/// </summary>
		PRESENTER = 1,
		/// <summary>
		/// 商家合同
		/// </summary>
		BUSINESS = 2,
		/// <summary>
		/// 机构人员
		/// </summary>
		AI = 3,
		/// <summary>
		/// 潜在渠道
		/// </summary>
		SEI = 4,
	}

	[System.Serializable]
	public enum CreateGameRspType : int {
		/// <summary>
		/// 成功
		/// </summary>
		ECGRT_OK = 0,
		/// <summary>
		/// 未知错误
		/// </summary>
		ECGRT_UnknowErr = 1,
		/// <summary>
		/// 无权限
		/// </summary>
		ECGRT_NoPermission = 2,
		/// <summary>
		/// 不在奖池范围内
		/// </summary>
		ECGRT_OutOfJackpotRange = 3,
		/// <summary>
		/// 本场游戏进行中
		/// </summary>
		ECGRT_GamePlaying = 4,
		/// <summary>
		/// 当日游戏机会已用完
		/// </summary>
		ECGRT_OutOfDailyTimes = 5,
		/// <summary>
		/// 数据库出错
		/// </summary>
		ECGRT_MySqlErr = 6,
	}

	/// <summary>
	/// 0 is YY_PROTOCOL, so an unset value selects it.
	/// </summary>
	[System.Serializable]
	public enum DeliverProtocolType : int {
		/// <summary>
		/// 调用原来 ELRILIA 协议，YY框架发送方式 NOT_SET
		/// </summary>
		YY_PROTOCOL = 0,
		/// <summary>
		/// TAF协议在YY框架通道发送
		/// </summary>
		TAF_PROTOCOL = 1,
		/// <summary>
		/// JSON协议在YY框架通道发送
		/// </summary>
		JSON_PROTOCOL = 2,
	}

	/// <summary>
	/// 下发方式
	/// </summary>
	[System.Serializable]
	public enum DeliverType : int {
		/// <summary>
		/// 0 is BC_BY_TOPSID, so an unset value selects it.
		/// </summary>
		BC_BY_TOPSID = 0,
		BC_BY_SUBSID = 1,
		BC_BY_USERGROUP = 2,
		UC_BY_UID = 3,
	}

	/// <summary>
	/// 0 is the first member, so an unset value selects it.
	/// </summary>
	[System.Serializable]
	public enum DomainCompany : int {
		EDOMAINCOMPANY_ALI = 0,
		EDOMAINCOMPANY_TX = 1,
		EDOMAINCOMPANY_WS = 2,
		EDOMAINCOMPANY_WS_NGB = 3,
		EDOMAINCOMPANY_TX_PUSH = 4,
		EDOMAINCOMPANY_JS = 5,
	}

	/// <summary>
	/// 支持的业务词库类型
	/// </summary>
	[System.Serializable]
	public enum EAWordsType : int {
		EWT_GAME = 0,
		EWT_PROFILE_WITHTAG = 1,
		EWT_TID = 2,
		EWT_STID = 3,
	}

	[System.Serializable]
	public enum EAccessType : int {
		/// <summary>
		/// 移动端/PC-service通道
		/// </summary>
		Live_ACCESS_SERVICE = 0,
		/// <summary>
		/// 手机WEB-HTTP访问通道
		/// </summary>
		Live_ACCESS_HTTP = 1,
	}

	/// <summary>
	/// Declaration order is not numeric: 200 and 201 follow 202 and 203, 110 and 111 come last, and
	/// 301 is unused. No member is 0.
	/// </summary>
	[System.Serializable]
	public enum EAdInfoTemplateId : int {
		/// <summary>
		/// 移动端闪屏顶部背景图
		/// </summary>
		E_APP_FLASH = 100,
		/// <summary>
		/// 移动端首页顶部背景图
		/// </summary>
		E_APP_TOP_BANNER = 101,
		/// <summary>
		/// 移动端首页顶部悬浮球
		/// </summary>
		E_APP_SUS_BALL = 102,
		/// <summary>
		/// 移动端首页信息流卡片</summary>
		E_APP_MIDDLE_BANNER = 103,
		/// <summary>
		/// 移动端瞬间广告-单图
		/// </summary>
		E_APP_AD_MOMENT_IMAGE = 104,
		/// <summary>
		/// 移动端瞬间广告-视频
		/// </summary>
		E_APP_AD_MOMENT_VIDEO = 105,
		/// <summary>
		/// 移动端视频播放页大图文
		/// </summary>
		E_APP_AD_VIDEO_PAGE = 106,
		/// <summary>
		/// 移动端视频播放页中视频
		/// </summary>
		E_APP_AD_MID_VID = 107,
		/// <summary>
		/// 移动端视频播放页悬浮球
		/// </summary>
		E_APP_AD_BALL = 108,
		/// <summary>
		/// 移动端视频播放页中图片
		/// </summary>
		E_APP_AD_MID_PIC = 109,
		/// <summary>
		/// 移动端小卡片
		/// </summary>
		E_APP_AD_SMALL_CARD = 202,
		/// <summary>
		/// 移动端视频播放页大卡片
		/// </summary>
		E_APP_AD_BIG_CARD = 203,
		/// <summary>
		/// 移动端视频播放页视频流广告
		/// </summary>
		E_APP_AD_FLOW_VIDEO = 200,
		/// <summary>
		/// 移动端视频播放页简嵌入广告
		/// </summary>
		E_APP_AD_VIDEO_IMAGE = 201,
		/// <summary>
		/// 移动端视频播放页大图流广告
		/// </summary>
		E_APP_AD_FLOW_BIG_IMAGE = 204,
		/// <summary>
		/// 移动端视频播放页简嵌入广告2
		/// </summary>
		E_APP_AD_VIDEO_IMAGE_2 = 205,
		/// <summary>
		/// 移动端视频播放页大卡片2
		/// </summary>
		E_APP_AD_BIG_CARD_2 = 206,
		/// <summary>
		/// 移动端视频播放页小卡片2
		/// </summary>
		E_APP_AD_SMALL_CARD_2 = 207,
		/// <summary>
		/// 移动端视频播放页超大图流
		/// </summary>
		E_APP_AD_SY_XXL_TW = 208,
		/// <summary>
		/// 移动端视频播放页超大图盒
		/// </summary>
		E_APP_AD_SY_XXL_TWSP = 209,
		/// <summary>
		/// 移动端视频刺激广告图
		/// </summary>
		E_APP_AD_STIMULATE_VIDEO = 300,
		/// <summary>
		/// 移动端视频播放页超大视频流
		/// </summary>
		E_APP_AD_SY_XLSX = 302,
		/// <summary>
		/// 移动端视频播放页添加到容器广告
		/// </summary>
		E_APP_AD_ICON_IMAGE = 110,
		/// <summary>
		/// 移动端视频播放页添加到容器广告，视频小版
		/// </summary>
		E_APP_AD_ICON_VIDEO = 111,
	}

	[System.Serializable]
	public enum EAssociateWordType : int {
		EAWT_NONE = 0,
		EAWT_PRESENTER = 1,
		EAWT_GAME = 2,
		EAWT_CHANNEL = 3,
	}

	/// <summary>
	/// Numbered 1 to 12 with no gaps. 0 has no name.
	/// </summary>
	[System.Serializable]
	public enum EAuditOpType : int {
		/// <summary>
		/// 充值
		/// </summary>
		CP_OPRECHARGE = 1,
		/// <summary>
		/// 消费
		/// </summary>
		CP_OPUSE = 2,
		/// <summary>
		/// 道具上架
		/// </summary>
		CP_OPINOFFICIAL = 3,
		/// <summary>
		/// 道具下架
		/// </summary>
		CP_OPOUTOFFICIAL = 4,
		/// <summary>
		/// 道具过期
		/// </summary>
		CP_OPEXPIRED = 5,
		CP_TRANSLATION = 6,
		/// <summary>
		/// 冻结入库
		/// </summary>
		CP_OPINSTORAGE = 7,
		/// <summary>
		/// 解冻出库
		/// </summary>
		CP_OPOUTSTORAGE = 8,
		/// <summary>
		/// 挂单消费
		/// </summary>
		CP_OPPRECONSUME = 9,
		/// <summary>
		/// 挂单充值
		/// </summary>
		CP_OPPRERECHARGE = 10,
		/// <summary>
		/// 挂单消费提现
		/// </summary>
		CP_OPWDCONSUME = 11,
		/// <summary>
		/// 挂单充值提现
		/// </summary>
		CP_OPWDRECHARGE = 12,
	}

	/// <summary>
	/// Only 1 and 2 are named. An unset value of 0 is neither add nor revoke.
	/// </summary>
	[System.Serializable]
	public enum EAuditorAction : int {
		/// <summary>
		/// 添加
		/// </summary>
		EAA_ADD = 1,
		/// <summary>
		/// 撤销
		/// </summary>
		EAA_REVOKE = 2,
	}

}
