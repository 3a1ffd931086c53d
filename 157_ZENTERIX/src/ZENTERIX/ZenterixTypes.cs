namespace ZENTERIX
{
    /// <summary>
    /// Zenterix.HardwareTransAction.DecorationBusinessType
    /// </summary>
    public enum DecorationBusinessType
    {
        /// <summary>
        /// These values cross the wire as numbers. System.Text.Json writes enums as integers unless
        /// a string converter is added, so renaming a member keeps compatibility but changing a
        /// value does not. This holds for every enum in this file.
        /// </summary>
        E_Business_UNKnow = 0,
        E_Business_Emoji = 1,
        E_Business_VipLists = 2,
        E_Business_Noble = 3,
    }

    /// <summary>
    /// Zenterix.BroadcastPushMsg.DeliverProtocolType
    /// </summary>
    public enum DeliverProtocolType
    {
        /// <summary>
        /// YY_PROTOCOL is 0, so a message whose protocol field is missing deserialises as
        /// YY_PROTOCOL.
        /// </summary>
        YY_PROTOCOL = 0,
        TAF_PROTOCOL = 1,
        JSON_PROTOCOL = 2,
    }

    /// <summary>
    /// Zenterix.BroadcastPushMsg.DeliverType
    /// </summary>
    public enum DeliverType
    {
        /// <summary>
        /// BC_BY_TOPSID is 0, so an unset deliver type reads as a broadcast by top sid.
        /// </summary>
        BC_BY_TOPSID = 0,
        BC_BY_SUBSID = 1,
        BC_BY_USERGROUP = 2,
        UC_BY_UID = 3,
    }

    /// <summary>
    /// UserCardDiyExportService.DomainCompany
    /// </summary>
    public enum DomainCompany
    {
        /// <summary>
        /// The first company listed is 0 and becomes the default when the field is absent.
        /// </summary>
        EDOMAINCOMPANY_ALI = 0,
        EDOMAINCOMPANY_TX = 1,
        EDOMAINCOMPANY_WS = 2,
        EDOMAINCOMPANY_WS_NGB = 3,
        EDOMAINCOMPANY_TX_PUSH = 4,
        EDOMAINCOMPANY_JS = 5,
        EDOMAINCOMPANY_HW = 6,
        EDOMAINCOMPANY_BD = 7,
    }

    /// <summary>
    /// YSubChannelService.EACommentStatus
    /// </summary>
    public enum EACommentStatus
    {
        /// <summary>
        /// This is the only member and it is 1. A zero-initialised field, or a JSON property that
        /// was never sent, holds 0, which has no name here.
        /// </summary>
        E_ZHI_XU_COMMENT_AUDITING = 1,
    }

    /// <summary>
    /// HYAppTemplateService.EAWordsType
    /// </summary>
    public enum EAWordsType
    {
        EWT_GAME = 0,
        EWT_PROFILE_WITHTAG = 1,
        EWT_TID = 2,
        EWT_STID = 3,
    }

    /// <summary>
    /// Zenterix.HardwareTransAction.EAccessType
    /// </summary>
    public enum EAccessType
    {
        Live_ACCESS_SERVICE = 0,
        Live_ACCESS_HTTP = 1,
    }

    /// <summary>
    /// HYAPPAdService.EAdInfoElementId
    /// </summary>
    public enum EAdInfoElementId
    {
        /// <summary>
        /// Values 100 and 101 are the same numbers as E_APP_FLASH and E_APP_TOP_BANNER in
        /// EAdInfoTemplateId. These are separate enums, so a cast between them maps by number only.
        /// </summary>
        E_APP_AD_ELEMENT_FLASH = 100,
        E_APP_AD_ELEMENT_BIG_BALL = 101, // 头部广告视角下的入口悬浮窗广告位
    }

    /// <summary>
    /// HYAPPAdService.EAdInfoTemplateId
    /// </summary>
    public enum EAdInfoTemplateId
    {
        /// <summary>
        /// The values are neither contiguous nor declared in numeric order; for example, 202 and
        /// 203 come before 200. Match by value, never by position. C# accepts two members with the
        /// same number without complaint, so check the whole list before adding one.
        /// </summary>
        E_APP_FLASH = 100,
        E_APP_TOP_BANNER = 101,
        E_APP_SUS_BALL = 102,
        E_APP_MIDDLE_BANNER = 103,
        E_APP_AD_MOMENT_IMAGE = 104,
        E_APP_AD_MOMENT_VIDEO = 105,
        E_APP_AD_VIDEO_PAGE = 106,
        E_APP_AD_MID_VID = 107, // 弹窗开屏 - 视频/图片
        E_APP_AD_BALL = 108,
        E_APP_AD_MID_PIC = 109,
        E_APP_AD_SMALL_CARD = 202, //直播间 - 推荐小卡片（广点通）
        E_APP_AD_BIG_CARD = 203, // 直播间 - 推荐大卡片（广点通）
        E_APP_AD_FLOW_VIDEO = 200,
        E_APP_AD_VIDEO_IMAGE = 201,
        E_APP_AD_FLOW_BIG_IMAGE = 204,
        E_APP_AD_VIDEO_IMAGE_2 = 205,
        E_APP_AD_BIG_CARD_2 = 206,
        E_APP_AD_SMALL_CARD_2 = 207,
        E_APP_AD_SY_XXL_TW = 208, // 顺眼文字链
        E_APP_AD_SY_XXL_TWSP = 209, // 顺眼文字
        E_APP_AD_STIMULATE_VIDEO = 300, // 激励视频
        E_APP_AD_STIMULATE_VIDEO_V = 301, // 激励视频（竖版）
        E_APP_AD_SY_XLSX = 302, // 文字图标
        E_APP_AD_ICON_IMAGE = 110, // 角标图片
        E_APP_AD_ICON_VIDEO = 111, // 视频角标
        E_APP_AD_SJ_VIDEO = 125, // 横滑视频广告
        E_APP_AD_FULL_VIDEO = 400, // 全屏视频
        E_APP_AD_FULL_VIDEO_2 = 130, // 退屏弹窗
        E_APP_AD_SPLASH_FULL = 1000,
        E_APP_AD_DRAW_FEED_V = 250,  // 竖版信息流
        E_APP_AD_DRAW_FEED_H = 251,  // 横版信息流
        E_APP_AD_BALL_GIF = 999,  // 悬浮球广告位（默认的悬浮球，竖版）
        E_APP_AD_BALL_GIF_V_LAND = 998, // 竖版视角下悬浮球广告位（竖屏下固定位置，横屏下漂浮窗）
        E_APP_AD_ELEMENT_NOT_FULL = 1001, // 非全屏广告位
        E_APP_AD_ELEMENT_FULL = 1002, // 全屏广告位
        E_APP_AD_PUBLIC_SCREEN = 996, // 公屏广告位
        /// <summary>
        /// The parent id 101 in the note is the same number as E_APP_AD_ELEMENT_BIG_BALL in
        /// EAdInfoElementId.
        /// </summary>
        E_APP_AD_BIG_BALL = 997, // 横屏视角下可折叠漂浮窗（广告信息绑定的是父id为101广告位的子广告位）
        E_APP_AD_CARD_VIDEO_V = 255, // 竖版视角下视频卡片（无代码位）
        E_APP_AD_CARD_VIDEO_H = 256, // 横版视角下视频卡片（无代码位）
        E_APP_AD_FLOAT_VIDEO = 995, //（漂浮）视频广告，横竖屏通用
        E_APP_AD_ADTASK_LAND = 304, //（跳开流量）激励视频（横版视角）
        E_APP_AD_ADTASK_VIDEO_LAND = 306, //（跳开流量）激励视频（横版视角）（模板304的付费版）
    }

    /// <summary>
    /// yysubch_yysubchanprofile.EAssociateWordType
    /// </summary>
    public enum EAssociateWordType
    {
        EAWT_NONE = 0,
        EAWT_PRESENTER = 1,
        EAWT_GAME = 2,
        EAWT_CHANNEL = 3,
    }

    /// <summary>
    /// Zenterix.BroadcastPushMsg.EAuditOpType
    /// </summary>
    public enum EAuditOpType
    {
        /// <summary>
        /// The numbering runs from 1 to 15 with no gaps; a default 0 is not an operation.
        /// </summary>
        CP_OPRECHARGE = 1,
        CP_OPUSE = 2,
        CP_OPINOFFICIAL = 3,
        CP_OPOUTOFFICIAL = 4,
        CP_OPEXPIRED = 5,
        CP_TRANSLATION = 6,
        CP_OPINSTORAGE = 7,
        CP_OPOUTSTORAGE = 8,
        CP_OPPRECONSUME = 9,
        CP_OPPRERECHARGE = 10,
        CP_OPWDCONSUME = 11,
        CP_OPWDRECHARGE = 12,
        CP_TRANSFERRECHARGE = 13,
        CP_TRANSFERCONSUME = 14,
        CP_OPFREEZE = 15,
    }

    /// <summary>
    /// YSubChannelService.EAuditorAction
    /// </summary>
    public enum EAuditorAction
    {
        /// <summary>
        /// Numbering starts at 1, so default 0 is not a defined action. Enum.IsDefined returns
        /// false for it.
        /// </summary>
        EAA_ADD = 1,
        EAA_REVOKE = 2,
        EAA_MODIFY = 3,
    }

    /// <summary>
    /// YSubChannelService.EAuditorPermission
    /// </summary>
    public enum EAuditorPermission
    {
        /// <summary>
        /// PermissionAll is -1, which in two's complement has every bit set, so it contains each
        /// single-bit permission below. Test a permission with a bitwise AND against the flag, not
        /// with equality.
        /// </summary>
        PermissionAll = -1,
        /// <summary>
        /// Zero grants nothing and is also default(EAuditorPermission), so an unset field reads as
        /// no permission.
        /// </summary>
        PermissionNUll = 0,
        /// <summary>
        /// Permissions are powers of two so they can be OR-ed into one int. A new permission needs
        /// the next unused bit (64), not the next integer. There is no [Flags] attribute, so
        /// ToString on a combined value such as 3 prints the number, not the names.
        /// </summary>
        PermissionMute = 1,
        PermissionUnMute = 2,
        PermissionAddBlack = 4,
        PermissionRevokeBlack = 8,
        PermissionDelComment = 16,
        PermissionWaring = 32,
    }

    /// <summary>
    /// RoomAuditorUserStatus.EAuditorUserRoleType
    /// </summary>
    public enum EAuditorUserRoleType
    {
        /// <summary>
        /// Roles start at 1, so default 0 is no defined role.
        /// </summary>
        E_AUDITOR_ROLE_SUPER_MANAGER = 1,
        E_AUDITOR_ROLE_NORMAL_MANAGER = 2,
        E_AUDITOR_ROLE_NET_POLICE = 3,
        E_AUDITOR_ROLE_ZHIXU = 4,
        E_AUDITOR_ROLE_GUILD_MANAGER = 5,
        E_AUDITOR_ROLE_NORMAL_USER = 6,
        /// <summary>
        /// 7 to 10 are unused; the green manager is 11.
        /// </summary>
        E_AUDITOR_ROLE_GREEN_MANAGER = 11,
    }

    /// <summary>
    /// RoomAuditorUserStatus.EAuditorUserStatuType
    /// </summary>
    public enum EAuditorUserStatuType
    {
        /// <summary>
        /// NULL is 0 and is the default status when none is sent.
        /// </summary>
        E_AUDITOR_STATUS_NULL = 0,
        E_AUDITOR_STATUS_MUTED_PID = 1,
        E_AUDITOR_STATUS_MUTED_GLOBAL = 2,
        E_AUDITOR_STATUS_BLACKLIST_PID = 3,
        E_AUDITOR_STATUS_BLACKLIST_GLOBAL = 4,
        E_AUDITOR_STATUS_WARNING = 5,
    }

    /// <summary>
    /// yysubch_yysubchanprofile.EAuditorUserType
    /// </summary>
    public enum EAuditorUserType
    {
        EAR_SUPER_MANAGER = 1,
        EAR_NORMAL_MANAGER = 2,
        EAR_MUTED_USER = 3,
        EAR_NORMAL_USER = 4,
        EAR_BLACK_USER = 5,
        EAR_OWVP_USER = 6,
        /// <summary>
        /// 7 to 10 are unused here too. The green manager is 11 in both auditor role enums, though
        /// the other numbers name different roles in each.
        /// </summary>
        EAR_GREEN_MANAGER = 11,
    }

    /// <summary>
    /// yysubch_yysubchanprofile.EAutoPushForwardType
    /// </summary>
    public enum EAutoPushForwardType
    {
        E_AUTO_PUSH_FORWARD_YL = 1,
        E_AUTO_PUSH_FORWARD_SUB_IMMERSION_PAGE = 2,//积分沉浸分会场
    }

    /// <summary>
    /// Zenterix.BadgeProtocol.EBadgeType
    /// </summary>
    public enum EBadgeType
    {
        /// <summary>
        /// Personal is 0 and therefore the default when the type is absent.
        /// </summary>
        E_BADGE_TYPE_PERSONAL = 0,
        E_BADGE_TYPE_FAITH = 1,
    }

    /// <summary>
    /// HYAppBannerService.EBannerSourceType
    /// </summary>
    public enum EBannerSourceType
    {
        /// <summary>
        /// 4 is not a member. A received 4 still casts without error but has no name, and the same
        /// goes for 0.
        /// </summary>
        EBANNER_GAME_HOME = 1,
        EBANNER_ENTERTAINMENT_HOME = 2,// legency
        EBANNER_SEARCH = 3,
        EBANNER_MY_TAB = 5,
        EBANNER_CAST_SCREEN = 6,// 投屏入口Banner
    }

    /// <summary>
    /// UserCardDiyExportService.EBatchGetUri
    /// </summary>
    public enum EBatchGetUri
    {
        /// <summary>
        /// Numbering starts at 1, so a default 0 matches no request kind.
        /// </summary>
        EBatchGetUri_GameAd = 1,
        EBatchGetUri_OnTVPanel = 2,
        EBatchGetUri_UserCardDiyList = 3,
    }

    /// <summary>
    /// HistoryLogin.EBoxErrorCode
    /// </summary>
    public enum EBoxErrorCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        ERR_BOX_SUCCESS = 0,
        /// <summary>
        /// 邀请者未完成状态
        /// </summary>
        ERR_BOX_NOT_FINISH = 501,
        /// <summary>
        /// 被挂起状态
        /// </summary>
        ERR_BOX_WAIGUA = 502,
        /// <summary>
        /// 充值失败
        /// </summary>
        ERR_BOX_RECHARGE_FAIL = 503,
        /// <summary>
        /// 手机绑定
        /// </summary>
        ERR_BOX_PHONE_BIND = 504,
        /// <summary>
        /// 配置不存在
        /// </summary>
        ERR_BOX_CFG_NOT_EXIST = 505,
        /// <summary>
        /// 奖品发放失败
        /// </summary>
        ERR_BOX_DRAW_FAIL = 506,
        /// <summary>
        /// URL AUTH失败
        /// </summary>
        ERR_BOX_URL_AUTH = 507,
        /// <summary>
        /// DB失败
        /// </summary>
        ERR_BOX_DB_FAIL = 508,
        /// <summary>
        /// 发放税率达到6月里上限
        /// </summary>
        ERR_BOX_DBFrequency = 509,
        /// <summary>
        /// MD5校验失败
        /// </summary>
        ERR_BOX_MD5 = 510,
        /// <summary>
        /// UDB服务失败
        /// </summary>
        ERR_BOX_ELRILIA = 511,
        /// <summary>
        /// CUL设备号
        /// </summary>
        ERR_BOX_CUL = 512,
        /// <summary>
        /// IP不符合
        /// </summary>
        ERR_BOX_IP = 513,
        /// <summary>
        /// GUID为空
        /// </summary>
        ERR_BOX_GUID = 514,
        /// <summary>
        /// 地区不符合
        /// </summary>
        ERR_BOX_ADDRESS = 515,
        /// <summary>
        /// GUID领取频率限制
        /// </summary>
        ERR_BOX_GUIDFREQ = 516,
        /// <summary>
        /// UA版本不符合
        /// </summary>
        ERR_BOX_UAVERSION = 518,
        /// <summary>
        /// IP领取频率限制
        /// </summary>
        ERR_BOX_IPFREQ = 519,
        /// <summary>
        /// 安全策略
        /// </summary>
        ERR_BOX_SECURITY = 520,
        /// <summary>
        /// 行为验证未通过错误码
        /// </summary>
        ERR_BOX_VERIFY_CODE = 929,
    }

    /// <summary>
    /// EventActivityInfo.EBuyType
    /// </summary>
    public enum EBuyType
    {
        TWEB = 0,
        TTOPIC = 1,
        TCCombine = 2,
    }

    /// <summary>
    /// Zenterix.HardwareTransAction.ECUS_RSTCODE
    /// </summary>
    public enum ECUS_RSTCODE
    {
        /// <summary>
        /// Only this member is negative, and default(ECUS_RSTCODE) is ECUS_CONTINUE (0), not a
        /// failure. An unset result therefore reads as "continue".
        /// </summary>
        ECUS_FAILED = -1,
        ECUS_CONTINUE = 0,
        ECUS_STOP = 1,
        ECUS_KEEP = 2,
    }

    /// <summary>
    /// HistoryLogin.ECardExpiredType
    /// </summary>
    public enum ECardExpiredType
    {
        /// <summary>
        /// 固定时间
        /// </summary>
        CET_DEFAULT = 1,
        /// <summary>
        /// 浮动时间
        /// </summary>
        CET_FLOATINGTIME = 2,
        /// <summary>
        /// 永不过期
        /// </summary>
        CET_UNEXPIRE = 3,
    }

    /// <summary>
    /// HistoryLogin.ECardItemDivideType
    /// </summary>
    public enum ECardItemDivideType
    {
        /// <summary>
        /// 白拿(默认)
        /// </summary>
        CIDT_FREE = 0,
        /// <summary>
        /// 免费瓜子
        /// </summary>
        CIDT_DIVIDE = 1,
    }

    /// <summary>
    /// HistoryLogin.ECdnPolicyLevel
    /// </summary>
    public enum ECdnPolicyLevel
    {
        ECdnPolicyLevel_Schedule = 0,
        ECdnPolicyLevel_Force = 1,
    }

    /// <summary>
    /// HYCharade.ECharaderGuess
    /// </summary>
    public enum ECharaderGuess
    {
        /// <summary>
        /// Miss is 0, so an unset guess reads as a miss.
        /// </summary>
        E_CHARADE_GUESS_MISS = 0,
        E_CHARADE_GUESS_CATCH = 1,
        E_CHARADE_GUESS_CATCHED = 2,
    }

    /// <summary>
    /// HYCharade.ECharaderStatus
    /// </summary>
    public enum ECharaderStatus
    {
        /// <summary>
        /// Logout is 0 and is the default status.
        /// </summary>
        E_CHARADE_LOGOUT = 0,
        E_CHARADE_PART_RUNNING = 1,
        E_CHARADE_PART_STOP = 2,
        E_CHARADE_ROUND_STOP = 3,
    }

    /// <summary>
    /// Zenterix.HardwareTransAction.EChlModeMode
    /// </summary>
    public enum EChlModeMode
    {
        /// <summary>
        /// The free mode is 0 and is the default channel mode.
        /// </summary>
        EZiYouMode = 0,
        EZhuXiMode = 1,
        EMaiXuMode = 2,
    }

    /// <summary>
    /// Zenterix.HardwareTransAction.ECodecType
    /// </summary>
    public enum ECodecType
    {
        /// <summary>
        /// H264 is 0 and is what an unset codec field becomes.
        /// </summary>
        H264 = 0,
        NV_H265 = 1,
        NV_H264 = 2,
        MY_H264 = 3,
        INTEL_H265 = 4,
        INTEL_H264 = 5,
        X265 = 6,
        AMD_H264 = 7,
        AMD_H265 = 8,
        HUYAECodecType_H265_Transcode_H264 = 9,
    }

    /// <summary>
    /// HYXLogSys.ECollectionContentType
    /// </summary>
    public enum ECollectionContentType
    {
        E_COLLECTION_TYPE_NULL = 0,
        E_COLLECTION_TYPE_MOMENT = 1,
    }

    /// <summary>
    /// HYXLogSys.ECollectionDefaultGroup
    /// </summary>
    public enum ECollectionDefaultGroup
    {
        /// <summary>
        /// Both groups sit at 100000 and above, well apart from small ids.
        /// </summary>
        E_DEFAULT_GROUP_ALL = 100000,
        E_DEFAULT_GROUP_VIDEO = 100001,
    }

    /// <summary>
    /// HYDecorationService.ECommDecorationsType
    /// </summary>
    public enum ECommDecorationsType
    {
        /// <summary>
        /// 通用装扮
        /// </summary>
        ECommDecorationsType_Deco = 1,
        /// <summary>
        /// 通用头像框
        /// </summary>
        ECommDecorationsType_AvatarDeco = 2,
        /// <summary>
        /// 通用厅卡类型
        /// </summary>
        ECommDecorationsType_CardType = 3,
        /// <summary>
        /// 通用vip弹幕条样式
        /// </summary>
        ECommDecorationsType_VipBarBG = 4,
        /// <summary>
        /// 进场特效样式
        /// </summary>
        ECommDecorationsType_EnterStream = 5,
    }

    /// <summary>
    /// HYAppBannerService.ECommEnterInfoType
    /// </summary>
    public enum ECommEnterInfoType
    {
        /// <summary>
        /// Serialize is 0 and is the default view type.
        /// </summary>
        KCommEnterSerializeViewType = 0,
        KCommEnterCustomViewType = 1,
        KCommEnterMakeFriendsViewType = 2,
    }

    /// <summary>
    /// SocialCommentNsf.ECommentTag
    /// </summary>
    public enum ECommentTag
    {
        ECommentTagLike = 1,
        ECommentTagAuthorLike = 2,
        ECommentTag_Prsenter = 3,
        ECommentTag_Author = 4,
    }

    /// <summary>
    /// HYAppExService.ECommonReturnViewType
    /// </summary>
    public enum ECommonReturnViewType
    {
        /// <summary>
        /// RETURN_NONE is 0, so an absent value means no return jump.
        /// </summary>
        RETURN_NONE = 0,//无返回跳转
        POP_UP = 1,//以弹窗样式返回，透明页面
        BIG_CARD = 2,//以大卡片样式返回，透明页面，点击任意位置返回
        REFRESH_ALL = 3,//进入页面时将分发的网络请求上，带上sourceInfo，再返回后做客户端全页面刷新处理
        REFRESH_PART = 4,//进入页面时将分发的网络请求上，带上sourceInfo，再返回作客户端局部刷新处理
    }

    /// <summary>
    /// HYXLogSys.ECommunityGameAppointmentStatus
    /// </summary>
    public enum ECommunityGameAppointmentStatus
    {
        E_GAME_DEFAULT = 0, // （默认值，未命中任何状态）
        E_GAME_AVAILABLE = 1, // （可预约状态：即将上线游戏展示预约UI）
        E_GAME_BOOKED = 2, // （已预约状态：即将上线游戏已预约UI）
        E_GAME_DOWNLOADABLE = 3, // （可下载状态：预游戏已上线展示游戏UI）
        E_GAME_COMING_SOON = 4, // （开放体验不允许预约状态预估上线中游戏[体验游戏类]）
        E_GAME_RELEASE_NO_DOWNLOAD = 5, // （已上线但不允许下载预约游戏[游戏已预约，但是地区限制等原因下载时没有链接]）
        E_GAME_PLAY_NOW = 6, // 立即体验按钮
    }

    /// <summary>
    /// HYXLogSys.ECommunityGameDataFromType
    /// </summary>
    public enum ECommunityGameDataFromType
    {
        // 个人预约页面
        E_COMMUNITY_GAME_FROM_PERSONAL = 0,
        // 回游页带出的卡片
        E_COMMUNITY_GAME_FROM_HOME_PAGE_GAME = 1,
        // Hu车猜你喜欢
        E_COMMUNITY_GAME_FROM_HU_CHE_FAVOR = 2,
    }

    /// <summary>
    /// HYXLogSys.ECommunityPageFromScene
    /// </summary>
    public enum ECommunityPageFromScene
    {
        E_COMMUNITY_PAGE_FROM_LIVE_ROOM_REC = 1, //直播间-推荐
        E_COMMUNITY_PAGE_FROM_LIVE_ROOM_HOT_TAB = 2,//直播间-热门tab
        E_COMMUNITY_PAGE_FROM_PERSONAL_HOMEPAGE = 3,//个人主页-我的评论或赞
        E_COMMUNITY_PAGE_FROM_COMMENT_LIST = 4,//评论列表-查看全部按钮
        E_COMMUNITY_PAGE_FROM_JUHE_TAB = 5,//聚合tab
    }

    /// <summary>
    /// HYXLogSys.ECommunityPageResourceType
    /// </summary>
    public enum ECommunityPageResourceType
    {
        E_COMMUNITY_PAGE_RESOURCE_NOTICE_COLUMN = 1,//通告栏
        E_COMMUNITY_PAGE_RESOURCE_NOTICE_CARD = 2, //聊天小卡片
        E_COMMUNITY_PAGE_RESOURCE_NOTICE_PIC = 3,//聊天图文消息
    }

    /// <summary>
    /// Zenterix.HardwareTransAction.ECompatibleFlag
    /// </summary>
    public enum ECompatibleFlag
    {
        /// <summary>
        /// 表示硬解可兼容性功能有性能需求
        /// </summary>
        ECompatibleFlag_PerformanceRequired = 1,
        /// <summary>
        /// 关闭硬解可兼容性功能，使用场景主要为线下问题复现
        /// </summary>
        ECompatibleFlag_Disable = 2,
    }

    /// <summary>
    /// HYComplexMoment.EComplexMomAttachType
    /// </summary>
    public enum EComplexMomAttachType
    {
        /// <summary>
        /// Attachment types run from 1 to 9 with no gaps; 0 is not an attachment.
        /// </summary>
        E_SMALL_VIDEO_ATTACH   = 1,
        E_SMALL_AUDIO_ATTACH   = 2,
        E_SMALL_TEXT_ATTACH    = 3,
        E_SMALL_PICTURE_ATTACH = 4,
        E_SMALL_DECORATION_ATTACH = 5,
        E_SMALL_ACTION_ATTACH = 6, // 转发
        E_GOODS_INFO_ATTACH    = 7,
        E_FORWADED_MOM_ATTACH  = 8,
        E_VOTE_ATTACH          = 9, //投票
    }

    /// <summary>
    /// HYAppBannerService.EConsumeGiftBizType
    /// </summary>
    public enum EConsumeGiftBizType
    {
        /// <summary>
        /// None is 0, so an unset biz type reads as no business.
        /// </summary>
        EConsumeGiftBizType_None = 0,
        EConsumeGiftBizType_FetterCard = 1,
        EConsumeGiftBizType_SlotMachine = 2,
        EConsumeGiftBizType_FirstSight = 3,
    }

    /// <summary>
    /// HYAppBannerService.EConsumeGiftToastType
    /// </summary>
    public enum EConsumeGiftToastType
    {
        /// <summary>
        /// Hint is 0, so an absent toast type shows a hint.
        /// </summary>
        EConsumeGiftToastType_Hint = 0,
        EConsumeGiftToastType_JumpUrl = 1,
        EConsumeGiftToastType_PopWnd = 2,
    }

    /// <summary>
    /// HYAppBoxService.ECustomBoxState
    /// </summary>
    public enum ECustomBoxState
    {
        /// <summary>
        /// 计时中
        /// </summary>
        E_CUSTOMBOX_TIMING = 0,
        /// <summary>
        /// 可点击, 领取
        /// </summary>
        E_CUSTOMBOX_FINISH = 1,
        /// <summary>
        /// 已领取
        /// </summary>
        E_CUSTOMBOX_RECEIVED = 2,
        /// <summary>
        /// 领取失败，弹toast需要点击
        /// </summary>
        E_CUSTOMBOX_FINIHFAILT = 3,
        /// <summary>
        /// 失败
        /// </summary>
        E_CUSTOMBOX_FAILT = 4,
        /// <summary>
        /// 无宝箱
        /// </summary>
        E_CUSTOMBOX_NONE = 5,
        /// <summary>
        /// 未知状态
        /// </summary>
        E_CUSTOMBOX_UNKOWN = 6,
    }

    /// <summary>
    /// YSubChannelProfile.EDaiyanClubUserType
    /// </summary>
    public enum EDaiyanClubUserType
    {
        /// <summary>
        /// Numbering starts at 7, so 0 through 6 have no name, and a default 0 is not a valid user
        /// type.
        /// </summary>
        EDCUT_HEADER = 7,
        EDCUT_VICE_HEADER = 8,
        EDCUT_NORMAL_MEMBER = 9,
        EDCUT_NORMAL_USER = 10,
    }

    /// <summary>
    /// HYDecorationService.EDecorationAppType
    /// </summary>
    public enum EDecorationAppType
    {
        /// <summary>
        /// These values are not declared in numeric order. 13000 comes before 11100, and 11104
        /// before 11103. Find members by value, and keep new values clear of every number already
        /// listed.
        /// </summary>
        kDecorationAppTypeCommon = 100,              ///通用装扮
        kDecorationAppTypeContentBubble = 5000,      ///正文气泡
        kDecorationAppTypeContentBubbleNew = 5001,   ///气泡新样式
        kDecorationAppTypeEffectsMessenger = 5002,   ///特效消息气泡
        kDecorationAppTypeMsgInterConnect = 5010,    ///消息联动
        kDecorationAppTypeMsgLocation= 5011,         ///消息地址
        
        kDecorationAppTypeChannel = 10000,     ///频道装扮
        kDecorationAppTypeGuildAdmin = 10090,  ///家族管理员装扮
        kDecorationAppTypeAdmin = 10100,       ///房管装扮
        kDecorationAppTypeDaiyanClub = 10150,  ///大焰装扮icon
        kDecorationAppTypeNoble = 10200,       ///爵位装扮
        KDecorationAppTypeGuildVip = 10210,    ///家族VIP（家族荣誉勋章互动）
        kDecorationAppTypeGuard = 10300,       ///守护装扮(废弃)
        kDecorationAppTypeDiamondUser_V2 = 10310,           ///金钻news tag装扮
        kDecorationAppTypeTeamMedalV2 = 10350, ///战队勋章V2
        kDecorationAppTypeTrialFans = 10399,//体验粉丝勋章
        kDecorationAppTypeFans = 10400,        ///粉丝装扮(废弃)
        kDecorationAppTypeWatchTogetherVip = 10425, ///一起看vip icon
        kDecorationAppTypeTeamMedal = 10450,   ///战队勋章(废弃)
        kDecorationAppTypeVIP = 10500,         ///vip装扮
        kDecorationAppTypeUserProfile = 10560, ///用户资料卡装扮
        kDecorationAppTyperPurpleDiamond = 10600,             ///紫钻装扮
        kDecorationAppTypeStamp = 10700,       ///盖章装扮
        KDecorationAppTypeNobleEmoticon = 10800,               ///爵位表情包
        KDecorationAppTypeAnotherAi = 10801,   ///他人AI
        KDecorationAppTypePresenter = 10900,   ///主播装扮
        KDecorationAppTypeFirstRecharge = 11000, ///首充装扮
        KDecorationAppTypeACOrderIntimacy = 12001,             ///修罗场勋章
        kDecorationAppTypeSuperWord = 13000,///超级弹幕装饰物
        kDecorationAppTypeCheckRoom = 11100, // 主播按钮-查房
        kDecorationAppTypeTWatch = 11101,  ///俄罗斯Tv大屏装饰物
        kDecorationAppTypeEasterEgg = 11102,                 ///元宵节弹幕彩蛋
        kDecorationAppTypeEasterEggCounter = 11104,         ///ai兔包计时器，type影响计时器样式和逻辑
        /// <summary>
        /// 11103 is declared after 11104 but sits between 11102 and 11104 numerically.
        /// </summary>
        kDecorationAppTypeRepeatMessengeFilter = 11103, ///重复消息过滤器
        kDecorationAppTypeDiamondUser = 14000,    ///钻石名片装扮
        kDecorationAppTypeRedBag = 15000, ///红包of直播间
        /// <summary>
        /// These two values are far above the rest, at 100009 and 100100. Any range check written
        /// against the 5000–15000 band would not include them.
        /// </summary>
        kDecorationAppTypeUsrAvatarDeco = 100009,      ///用户头像挂件
        kDecorationAppTypeUsrBeautyId = 100100 ,        ///美丽ID of 名片入厅
    }

    /// <summary>
    /// YSubChannelProfile.EDecorationType
    /// </summary>
    public enum EDecorationType
    {
        /// <summary>
        /// 0 is the default as well as the "undetermined" type, so a missing field and an explicit
        /// "none" cannot be told apart.
        /// </summary>
        EDecorationType_None       = 0,  ///不确定UDB装扮类型
        EDecorationType_Act        = 1,  ///弹幕行为
        EDecorationType_Card       = 2,  ///厅卡装扮
        EDecorationType_UsrAvatarDeco = 3, ///用户头像挂件
        EDecorationType_UsrBeautyIdDeco = 4, ///用户美丽ID
    }

    /// <summary>
    /// HYDecorationService.EDecorationViewType
    /// </summary>
    public enum EDecorationViewType
    {
        /// <summary>
        /// There is no 3. Text is 1, icon is 2 and super word is 4.
        /// </summary>
        kDecorationViewTypeCustomized = 0,      ///客户端根据业务需求自定义
        kDecorationViewTypeText = 1,            ///装饰类型为文本展示
        kDecorationViewTypeIcon = 2,            ///装饰类型为图片展示
        kDecorationViewTypeSuperWord = 4,            ///超级弹幕装饰物
    }

    /// <summary>
    /// ClientRefreshFloatNoticeNsf.EDirectorNoticeType
    /// </summary>
    public enum EDirectorNoticeType
    {
        /// <summary>
        /// Only 1 and 2 exist; any other value, including 0, has no name.
        /// </summary>
        E_DIRECTOR_NOTICE_TOAST = 1,
        E_DIRECTOR_NOTICE_POPUP = 2,
    }

    /// <summary>
    /// HYXLog.EDynamicListFilterFlag
    /// </summary>
    public enum EDynamicListFilterFlag
    {
        E_DYNAMICLIST_NO_FILTER = 0,      //<没有业务需求
        E_DYNAMICLIST_DEFAULT_FILTER = 1, //<默认过滤规则，用于业务对内容不做过滤时上报
        E_DYNAMICLIST_ZHIXU_FILTER = 2,   //<直续规则过滤
    }

    /// <summary>
    /// HYAppBannerService.EEggCounterType
    /// </summary>
    public enum EEggCounterType
    {
        kEggCounterType_Normal = 0,//正常，纯兔包计数器
        kEggCounterType_AiZhushou = 1,//ai助手，支持发无限次，发送的anchor存在有效时间
        kEggCounterType_SetModle = 2,//自定义埋点弹幕内容和url
        
    }

    /// <summary>
    /// HYAppBannerService.EEggCounterVDataType
    /// </summary>
    public enum EEggCounterVDataType
    {
        kEggCounterType_SetModle_Comment = 0,//自定义弹幕内容
        kEggCounterType_SetModle_Icon = 1,//自定义弹幕url
        
    }

    /// <summary>
    /// HYAppBannerService.EEnterBannerUriType
    /// </summary>
    public enum EEnterBannerUriType
    {
        /// <summary>
        /// The banner uri types start at 1000 and run up to 1004.
        /// </summary>
        kEnterBannerUriTypeCommon = 1000,      ///通用类型
        kEnterBannerUriTypeAccompanyVipLevelStreamer = 1001, // 伴侣/学姐类型—个人名片显示开播头像框
        kAccompanyUserEnterRoomCPEffect = 1002, //CP用户厅卡lottie动画。
        kEnterBannerUriTypeUserCard = 1003, ///用户名片弹出。
        /// <summary>
        /// Per the note, an empty value keeps the old UI, and the new UI needs this value together
        /// with a separate bannerType of 1.
        /// </summary>
        kEnterBannerUriTypeSuperVipVar = 1004, //进厅banner_背景头像默认动图|吸顶公屏文案|背景包，【若该值为空则仍旧使用旧样式UI】与山河公式bannerType == 1（V0.79.0为撑山头像框类型）同时满足才是新UI
    }

    /// <summary>
    /// HYAppBannerService.EEnterBannerUserCardItem_Type
    /// </summary>
    public enum EEnterBannerUserCardItem_Type
    {
        EEnterBannerUserCardItem_Type_WeekRank = 1,
        EEnterBannerUserCardItem_Type_Guard = 2,
        EEnterBannerUserCardItem_Type_SuperVip = 3,
        EEnterBannerUserCardItem_Type_PWVip = 4,
        EEnterBannerUserCardItem_Type_XDList = 5,
        EEnterBannerUserCardItem_Type_DS = 6,
        EEnterBannerUserCardItem_Type_Mount = 7,
        EEnterBannerUserCardItem_Type_XSList = 8,
        EEnterBannerUserCardItem_Type_Guard_TS = 9,
        EEnterBannerUserCardItem_Type_Guard_ZZ = 10,
        EEnterBannerUserCardItem_Type_Fans_Plus = 11, ///粉丝进厅banner-铭牌样式
        EEnterBannerUserCardItem_Type_FansEnter = 12, ///粉丝进厅banner-入厅卡样式
    }

    /// <summary>
    /// HYAppBannerService.EEnterBannerViewType
    /// </summary>
    public enum EEnterBannerViewType
    {
        /// <summary>
        /// Serialize is 0 and is the default banner view type.
        /// </summary>
        KBannerSerializeViewType = 0,
        KBannerCustomViewType = 1,
    }

    /// <summary>
    /// HYAppBannerService.EEntryBannerContentIconType
    /// </summary>
    public enum EEntryBannerContentIconType
    {
        /// <summary>
        /// 高密排列-方形(默认值)
        /// </summary>
        E_ENTRY_BANNER_CONTENT_ICON_TIGHT_SQUARE = 1,
        /// <summary>
        /// 高密排列-圆形
        /// </summary>
        E_ENTRY_BANNER_CONTENT_ICON_TIGHT_CIRCLE = 2,
        /// <summary>
        /// 稀疏排列-方形图标
        /// </summary>
        E_ENTRY_BANNER_CONTENT_ICON_SPARSE = 3,
    }

    /// <summary>
    /// HYAppBannerService.EEntryBannerType
    /// </summary>
    public enum EEntryBannerType
    {
        /// <summary>
        /// default 默认值
        /// </summary>
        E_ENTRY_BANNER_DEFAULT = 0,
        /// <summary>
        /// skill 技能类banner
        /// </summary>
        E_ENTRY_BANNER_SKILL = 1,
        /// <summary>
        /// shop 商店类banner
        /// </summary>
        E_ENTRY_BANNER_SHOP = 2,
        /// <summary>
        /// hot_discuss 热点话题banner
        /// </summary>
        E_ENTRY_BANNER_HOT_DICUSS = 3,
    }

    /// <summary>
    /// HYXLogSys.EExpressionShowMode
    /// </summary>
    public enum EExpressionShowMode
    {
        EExpressionShowMode_Default = 0,
        EExpressionShowMode_PubScreenOnly = 1,//<只在公屏展示
        EExpressionShowMode_BulletScreenOnly = 2,//<只在弹幕展示
    }

    /// <summary>
    /// HYFaceTrigger.EFaceRankComponAppType
    /// </summary>
    public enum EFaceRankComponAppType
    {
        /// <summary>
        /// 不确定
        /// </summary>
        EFaceRankComponType_Common = 0,
        /// 表情PK组件
        EFaceRankComponType_FacePKRank = 1,
        /// 表情新星榜组件
        EFaceRankComponType_FaceNewStarRank = 2,
    }

    /// <summary>
    /// HYAppCommon.EFansBadgeIdentity
    /// </summary>
    public enum EFansBadgeIdentity
    {
        EFansIdentity_Normal = 0,
        EFansIdentity_SuperFans = 1,
        EFansIdentity_SuperFansAnnual = 2,
        /// <summary>
        /// 5 to 10 are unused. Identities jump from SFPlusAnnual (4) to the guard levels at 11–13.
        /// </summary>
        EFansIdentity_SFPlus = 3,
        EFansIdentity_SFPlusAnnual = 4,
        /// <summary>
        /// The guard levels are consecutive, 11 to 13. GuardLevel1 through GuardLevel3 differ from
        /// 11 by 0, 1 and 2.
        /// </summary>
        EFansIdentity_GuardLevel1 = 11,
        EFansIdentity_GuardLevel2 = 12,
        EFansIdentity_GuardLevel3 = 13,
    }

    /// <summary>
    /// HYAppService.EFansTipsType
    /// </summary>
    public enum EFansTipsType
    {
        TIPS_NONE = 0,//默认
        BADGE_SCORE_WILL_DECREASE = 1,//将要掉级
        BADGE_SCORE_DECREASE = 2,//亲密度降级
        BADGE_WILL_LOSE = 3,//待失效
    }

    /// <summary>
    /// HYXLogSys.EFavorContentType
    /// </summary>
    public enum EFavorContentType
    {
        E_FAVOR_COMMUNITY_GAME = 1,
    }

    /// <summary>
    /// HYAppHttpService.EFilterCond
    /// </summary>
    public enum EFilterCond
    {
        /// <summary>
        /// Vdata={}
        /// </summary>
        E_ALL = 1, //-大厅：默认Vcond（不下发客户端即可），Vdata={}
        /// <summary>
        /// Vdata相应的频道id列表
        /// </summary>
        E_SOMECHANNEL = 2, //Vcond = 2表示下挂在某些指定频道之下，Vdata相应的频道id列表
        /// <summary>
        /// Vdata为空
        /// </summary>
        E_HOT = 3, //道 Vcond = 3表示推荐直播频道下的热门，"热门tab"，Vdata为空
        /// <summary>
        /// Vdata相应的游戏id列表
        /// </summary>
        E_GAMEID = 4,  //游戏 Vcond = 4表示下挂在某些游戏之下，Vdata相应的游戏id列表
        /// <summary>
        /// Vcond = 5表示查询某些游戏分类关联的游戏列表，Vdata相应的游戏分类id列表
        /// </summary>
        E_GAMETYPE = 5, 
        /// <summary>
        /// E_GAMETYPE (5) sits just above; the values run from 1 to 6 without gaps, and 0 is
        /// undefined.
        /// </summary>
        E_RECTYPE = 6, //推荐 Vcond = 6表示某些推荐频道关联的频道列表，Vdata相应的推荐频道id列表
    }

    /// <summary>
    /// HYPass.EFirstRechargeItemType
    /// </summary>
    public enum EFirstRechargeItemType
    {
        /// <summary>
        /// 3 and 6 are absent. Do not reuse them without checking both ends.
        /// </summary>
        FRIT_SUPER_FANS_BADGE = 1,
        FRIT_FANS_BADGE = 2,
        FRIT_GOLDEN_BEANS = 4,
        FRIT_EXPERIENCE = 5,
        FRIT_TIGER_FOOD = 7,
        FRIT_WHITE_BEANS = 8,
    }

    /// <summary>
    /// HYAppService.EFloatNoticeType
    /// </summary>
    public enum EFloatNoticeType
    {
        /// <summary>
        /// The notice types start at 1, so 0 names no notice.
        /// </summary>
        FLOAT_NOTICE_TEXT = 1,//文字通知
        FLOAT_NOTICE_IMAGE = 2,//海报通知
        FLOAT_NOTICE_VOTE = 3,//投票通知（聚合投票）
    }

    /// <summary>
    /// HYCustomizeOrderNsf.EFlowPackageOrderStatus
    /// </summary>
    public enum EFlowPackageOrderStatus
    {
        /// <summary>
        /// 已创建
        /// </summary>
        EFLOW_PACKAGE_CREATE = 1,
        /// <summary>
        /// 已确认
        /// </summary>
        EFLOW_PACKAGE_CONFIRM = 2,
        /// <summary>
        /// 推送中
        /// </summary>
        EFLOW_PACKAGE_RUNNING = 3,
        /// <summary>
        /// 已完成
        /// </summary>
        EFLOW_PACKAGE_END = 4,
        /// <summary>
        /// 已取消
        /// </summary>
        EFLOW_PACKAGE_CANCEL = 5,
    }

    /// <summary>
    /// YYSubAnchorLFans.EFreeFlag
    /// </summary>
    public enum EFreeFlag
    {
        /// <summary>
        /// 天王系领取标志
        /// </summary>
        EFREEFLAG_TX_WANGKA = 1,
        /// <summary>
        /// 阿狸系领取标志
        /// </summary>
        EFREEFLAG_AL_BAOKA = 2,
    }

    /// <summary>
    /// HYSubFamilyTab.EGHManagerType
    /// </summary>
    public enum EGHManagerType
    {
        /// <summary>
        /// 无身份
        /// </summary>
        EGHMT_NONE = 0,
        /// <summary>
        /// 管理员
        /// </summary>
        EGHMT_MANAGER = 1,
        /// <summary>
        /// VP
        /// </summary>
        EGHMT_VP = 2,
        /// <summary>
        /// 家族长
        /// </summary>
        EGHMT_PRESIDENT = 3,
    }

    /// <summary>
    /// HYAppHandleService_Gamble.EGambleGameType
    /// </summary>
    public enum EGambleGameType
    {
        /// <summary>
        /// The player type is 0, so an unset game type counts as a player game, which is
        /// settleable.
        /// </summary>
        EGambleGameType_Player = 0, //<0为玩家，可结算
        EGambleGameType_Admin = 1,  //<1为运营，不可结算
    }

    /// <summary>
    /// HYAppHandleService_Gamble.EGambleResettlementStats
    /// </summary>
    public enum EGambleResettlementStats
    {
        /// <summary>
        /// 可结算
        /// </summary>
        kResettlementAvailable = 0,
        /// <summary>
        /// 已结算
        /// </summary>
        kResettlementFinish = 1,
        /// <summary>
        /// 不能结算（回退后不能结算）
        /// </summary>
        kResettlementForbid = 2,
        /// <summary>
        /// 胜负判定处理中
        /// </summary>
        kResettlementTDing = 3,
        /// <summary>
        /// 退币处理中
        /// </summary>
        kResettlementGetbacking = 4,
        /// <summary>
        /// 退币成功
        /// </summary>
        kResettlementGetbackOK = 5,
    }

    /// <summary>
    /// HYAppHandleService_Gamble.EGambleResult
    /// </summary>
    public enum EGambleResult
    {
        /// <summary>
        /// Unknown is 0, so a missing result field reads as unknown, not as a loss.
        /// </summary>
        EGambleResultUnknown = 0, //<未知
        EGambleResultWin = 1,     //<胜
        EGambleResultLose = 2,    //<负
    }

    /// <summary>
    /// HYXLogSys.EGameCustomCardShowScene
    /// </summary>
    public enum EGameCustomCardShowScene
    {
        /// <summary>
        /// There is no 3; the immersion scene is 4.
        /// </summary>
        E_GAME_CUSTOM_CARD_SHOW_MOMENT_LIST_ITEM = 1,
        E_GAME_CUSTOM_CARD_SHOW_MOMENT_CONTENT = 2,
        /// <summary>
        /// 沉浸页
        /// </summary>
        E_GAME_CUSTOM_CARD_SHOW_IMMERSION = 4,
    }

    /// <summary>
    /// Accept is 0, so a zero-initialised or absent response type reads as acceptance of the PK
    /// invitation.
    /// </summary>
    public enum EGamePKInvitateRspType
    {
        E_INVITATION_GAMEPK_ACCPECT = 0, //接受PK邀请
        E_INVITATION_GAMEPK_REJECT = 1, //拒绝PK邀请
        E_INVITATION_GAMEPK_ING_ERR = 2, //房间正在PK
        E_INVITATION_GAMEPK_OFFLINE_ERR = 3, //房间未开播
        E_INVITATION_GAMEPK_LINK_MIC_NOT_SUPPORTED_ERR = 4, //房间不支持连麦
        E_INVITATION_GAMEPK_LINKING_MIC_ERR = 5, //连麦中
        E_INVITATION_GAMEPK_VERSION_ERR = 6, // 客户端版本过低
        E_INVITATION_GAMEPK_OTHER_ERR = 7, // 其他错误(其他异常和错误一律提示ERR_TIP_TEXT)
        /// <summary>
        /// The 30 s figure comes from the note alone; nothing in this enum enforces a timeout.
        /// </summary>
        E_INVITATION_GAMEPK_TIMEOUT = 8, //超时无响应(30s)
    }

    public enum EGamePKProgressEvent
    {
        E_GAMEPK_PROGRESS_DEFAULT              = 0, //默认
        /// <summary>
        /// The sign of progressScore goes with the event: positive for a normal kill and negative
        /// for a kill that gives back HP. The same score field carries both.
        /// </summary>
        E_GAMEPK_PROGRESS_KILL_NORMAL          = 1, //成功击杀怪物，progressScore > 0
        E_GAMEPK_PROGRESS_KILL_BACKHP          = 2, //成功击杀怪物，给我方回血，progressScore < 0
    }

    public enum EGamePKType
    {
        /// <summary>常规PK</summary>
        E_GAME_PK_NORMAL = 0,
    }

    public enum EGamePlayerPrivilegeType    // 玩家特权类型
    {
        /// <summary>
        /// The privileges run from 1 to 6 and 0 has no name.
        /// </summary>
        EGAME_PLAYER_PRIVILEGE_GAMEGIFT = 1,// 专属门票
        EGAME_PLAYER_PRIVILEGE_LEVELTAG = 2,// 等级标签
        EGAME_PLAYER_PRIVILEGE_HDR = 3,     // 画质特权
        EGAME_PLAYER_PRIVILEGE_SPBOX = 4,   // 针对性宝箱
        EGAME_PLAYER_PRIVILEGE_ACTIVITY = 5,// 专属活动
        EGAME_PLAYER_PRIVILEGE_EMOJI = 6,   // emoji表情包
    }

    public enum EGamePlayerRecGroupType     // 玩家推荐key，呈现区块类型
    {
        EGAME_PLAYER_RECGROUP_GAMEBIND      = 1,// 游戏绑定
        EGAME_PLAYER_RECGROUP_FORUM         = 2,// 情报论坛
        EGAME_PLAYER_RECGROUP_TOPIC         = 3,// 相关话题
        EGAME_PLAYER_RECGROUP_LIVE          = 4,// 游戏直播
        EGAME_PLAYER_RECGROUP_PRESENTER     = 5,// 游戏主播
    }

    public enum EGamePlayerRecItemType      // 玩家推荐的item类型
    {
        EGAME_PLAYER_RECITEM_GAMEBIND       = 1,// 游戏绑定
        EGAME_PLAYER_RECITEM_FORUM          = 2,// 帖子
        EGAME_PLAYER_RECITEM_TOPIC          = 3,// 话题
        EGAME_PLAYER_RECITEM_LIVE           = 4,// （频道）直播
        EGAME_PLAYER_RECITEM_PRESENTER      = 5,// 个人主播
    }

    public enum EGamePlayerType             // 玩家类型
    {
        /// <summary>
        /// Unqualified is 0, so an unset player type reads as not meeting the player conditions.
        /// </summary>
        EGAME_PLAYER_UNQUALIFIED            = 0,    // 不满足玩家条件
        EGAME_PLAYER_LOCKED                 = 1,    // 满足玩家条件，未解锁
        EGAME_PLAYER_UNLOCKED               = 2,    // 已解锁
        EGAME_PLAYER_INITUNLOCK             = 3,    // 已解锁且已弹出过解锁引导弹窗
        /// <summary>
        /// UPGRADE has no note. Only its number, 4, sets it apart from the states before it.
        /// </summary>
        EGAME_PLAYER_UPGRADE                = 4,
    }

    /// <summary>
    /// Zenterix.ReportInfoProtocol.EGender
    /// </summary>
    public enum EGender
    {
        /// <summary>
        /// 男性
        /// </summary>
        MALE = 0,
        /// <summary>
        /// 女性
        /// </summary>
        FEMALE = 1,
    }

    /// <summary>
    /// HYMoment.EGetMomentInfoExtraCond
    /// </summary>
    public enum EGetMomentInfoExtraCond
    {
        /// <summary>
        /// The two conditions are 1 and 2; 0 requests neither.
        /// </summary>
        E_MOMENT_VIDEO_INFO = 1, //视频信息
        E_MOMENT_MISC_DATA  = 2, //额外信息
    }

    public enum EGroupPlayEventType
    {
        /// <summary>
        /// None is 0 and is the default event.
        /// </summary>
        E_GROUPPLAY_NONE           = 0,  //未知
        E_GROUPPLAY_CREATE         = 1,  //xx创建战队
        E_GROUPPLAY_INVITE         = 2,  //xx邀请xx加入战队  说明：新的租户只有 0/1/2/3/4
        E_GROUPPLAY_JOIN           = 3,  //xx加入队伍
        E_GROUPPLAY_LEAVE          = 4,  //xx离开队伍       说明：新的租户没有
        E_GROUPPLAY_DISBAND        = 5,  //xx解散队伍       说明：新的租户没有
        E_GROUPPLAY_REJECT         = 6,  //xx拒接加入
        E_GROUPPLAY_KICK           = 7,  //xx被房间/队长踢出队伍  说明：新的租户没有
        E_GROUPPLAY_PROMOTE        = 8,  //xx加入队伍队长升级到队长 说明：新的租户没有
        E_GROUPPLAY_CANCEL         = 9,  //取消
    }

    /// <summary>
    /// HYAppBannerService.EGuestType
    /// </summary>
    public enum EGuestType
    {
        /// <summary>
        /// 竞演嘉宾
        /// </summary>
        GuestTypeJy = 0,
        /// <summary>
        /// 活动嘉宾
        /// </summary>
        GuestTypeParty = 1,
    }
    public enum EGuildPos
    {
        EGuildPos_NONE = 0,// 无
        EGuildPos_CDR  = 1,// 不存在，考虑到工会人员由家族迁移至工会
        EGuildPos_VC   = 2,// 非会长会长，理论上只有一人
        EGuildPos_Admin= 3,// 非会长会长非副会长，可多人
    }

    /// <summary>
    /// ZenterixPlayer.EH5ActTermType
    /// </summary>
    public enum EH5ActTermType
    {
        /// <summary>
        /// default value
        /// </summary>
        H5ACT_TERM_WEB = 1,
    }

    /// <summary>
    /// HYAppBannerService.EHeatTreasureCouponType
    /// </summary>
    public enum EHeatTreasureCouponType
    {
        E_HEAT_TREASURE_COUPON_TYPE_ENHANCED = 1,//可以领取加成卡券
        E_HEAT_TREASURE_COUPON_TYPE_TO_FREE = 2,//可以领取“白拿”卡券
    }

    /// <summary>
    /// HYHotStreamAppStateTask.EHistoryType
    /// </summary>
    public enum EHistoryType
    {
        /// <summary>
        /// Req is 0, so an unset history type reads as a request.
        /// </summary>
        LMHistoryReq = 0,
        LMHistoryUpload = 1,
        LMHistoryDelete = 2,
    }

    public enum EHuCheBannerType
    {
        E_HUCHE_DISCUSS_BANNER_ =  1, // 热议榜banner
        E_HUCHE_HOTTOPIC_BANNER = 2,// 热点话题banner
        E_HUCHE_GAMESEASON_BANNER = 3,//赛事banner
        E_HUCHE_NORMAL_H5_BANNER = 4,//H5
        E_HUCHE_NORMAL_RN_BANNER = 5,//RN
    }

    /// <summary>
    /// HYQHuche.EHuCheTabType
    /// </summary>
    public enum EHuCheTabType
    {
        /// <summary>
        /// The tab types start at 1, so 0 has no tab.
        /// </summary>
        E_HUCHE_RN_TYPE = 1,  //  RN
        E_HUCHE_BIZ_TYPE = 2, // 热门话题等
        E_HUCHE_RCMD_BIZ_TYPE = 3, // 主播榜超话榜
        E_HUCHE_LABEL_TYPE = 4,    //分类标签
        E_HUCHE_WEB_TYPE = 5,      // WEB广告
        E_HUCHE_MATCH_TYPE = 6,      // 赛事
        E_HUCHE_PRESENTER_TYPE = 7, // 新勋章体系主播榜
    }

    /// <summary>
    /// HYAppBannerService.EHuYiUsageType
    /// </summary>
    public enum EHuYiUsageType
    {
        /// <summary>
        /// Default is 0 and means "all", so a usage type that is not sent allows every use.
        /// </summary>
        E_HUYI_USAGE_TYPE_DEFAULT = 0,//默认所有
        E_HUYI_USAGE_TYPE_LIVE = 1,//直播专属
        E_HUYI_USAGE_TYPE_VIDEO = 2,//视频专属
    }

    /// <summary>
    /// HYComplexMoment.EZenterixActionType
    /// </summary>
    public enum EZenterixActionType
    {
        /// <summary>
        /// Default is 0, so an absent action type falls back to the system default behaviour.
        /// </summary>
        ACTIONTYPE_DEFAULT          = 0,//系统默认行为
        ACTIONTYPE_CHATROOM         = 1,//调转聊天室
    }
}
