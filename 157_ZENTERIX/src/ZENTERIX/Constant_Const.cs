/*
 * Collects enums that give fixed integer codes to many categories. These include where a request
 * or item comes from, live and proxy kinds, link-mic results, search tabs and modules, match and
 * gamble results, advertising display options and update statistics. Each member carries an
 * explicit value, so the numbers are what persist, not the declaration order. Most sets start at 0
 * or 1, and a few use gaps, negative values, large offsets or powers of two.
 */
namespace ZENTERIX
{
    /// <summary>
    /// Zero is FROM_DEFAULT, so an unset field or default(EImmersionFromType) lands on a named
    /// member. The values run without gaps from 0 to 52. Because every value is explicit, removing
    /// a member whose comment marks it as no longer used would leave an unnamed gap rather than
    /// renumber the members after it.
    /// </summary>
    public enum EImmersionFromType
    {
        FROM_DEFAULT = 0,
        FROM_SQUARE = 1, //社交手游“动态”频道（好友动态，游戏动态中的游戏，找游戏app中的游戏）
        FROM_TOPIC = 2, //话题列表
        FROM_SQUARE_HEAT = 3, //“探索发现”频道中的“最热”列表
        FROM_TVSTATION = 4, //TV融合台
        FROM_HOMEPAGE = 5, //主播个人主页
        FROM_LIVEROOM = 6, //直播间
        FROM_GROUP = 7, //社团
        FROM_MATCHROOM_TAB = 8, //赛事房间视频tab(正在使用的draw接口)
        FROM_TVSTATION_LIST = 9, //融合台上下滑页面
        FROM_MATCHROOM_TAB_OLD = 10, //旧的（废弃）
        FROM_SQUARE_LIKE = 11, //探索发现”频道中的“猜你喜欢”
        FROM_HIGHLIGHT_VIDEO = 12, //旧的浏览代码视频流（废弃）
        FROM_NEW_HOT_PRESENTER = 13, //新的热门主播视频（废弃）
        FROM_NEW_IMMERSION_TAB = 14, //4.0探索发现，关注中的视频类型（废弃）
        FROM_RAW_MEAT_HIGHLIGHT = 15, //往期回顾列表
        FROM_FAVOUR_LIST_VIDEO = 16, //4.0favolist视频收藏列表（废弃）
        FROM_SUBSCRIBETAB_MOMENT = 17, //4.0关注-全部中的视频动态
        FROM_USER_MOMENT = 18, //4.0个人中心动态list（废弃）
        FROM_SEARCH_HOT_VIDEO = 19, //4.5搜索视频tab，热门列表
        FROM_SEARCH_KOL_VIDEO = 20, //4.5搜索主播tab，主播列表
        FROM_SEARCH_RELATED_VIDEO = 21, //4.5搜索视频卡片，相关视频
        FROM_SEARCH_EVENT_TOPIC = 22, //4.5搜索事件，话题
        FROM_SUBSCRIBETAB_REC = 23, //4.5推荐tab
        FROM_SUBSCRIBETAB_FANS_MOMENT = 24, //4.5关注-动态中的视频
        FROM_USER_FANS_MOMENT = 25, //4.5主播主页动态-粉丝动态中的视频
        FROM_SEARCH_FLOW = 26, //4.6综合搜索
        FROM_VIDEO_AD = 27, //瀑布流视频卡片中的广告
        FROM_PERSONAL_JUHE_PAGE = 28, //用户聚合页面视频
        FROM_MATCH_VIDEO = 29, //赛事视频流（视频tab入口）
        FROM_LIVE_WATCH_POINT_LIST = 30, //直播间浏览点视频列表
        FROM_RECENTLY_LIKE = 31, //猜你喜欢动态视频流（前载位置）
        FROM_SUBSCRIBETAB_PID_MOMENT = 32, //过滤指定动态视频流
        FROM_YL_RECENTLY_LIKE_MIX = 33, //猜你喜欢混合视频流
        FROM_SCHDULE_WATCH_POINT = 34, //赛程浏览点视频流
        FROM_MATCH_ROOM_PROGRAM_LIST = 35, //赛事节目列表视频流
        FROM_POPULAR_STAR_AUTHOR_LIST = 36, //十大热门&&十大明星作者列表
        FROM_GAME_USER_HIGHLIGHT_LIST = 37, //游戏作者看看-精视频
        FROM_COLLECTION_ALL_VIDEO_LIST = 38, //合集全部视频
        FROM_PUSH_LIST = 39, //离线push视频流
        FROM_GAME_USER_HOMEPAGE = 40, //游戏作者主页
        FROM_HOMEPAGE_GAME_TAB = 41, //首页游戏canvas
        FROM_HUCHE_GAME_TAB = 42, //虎扯游戏tab
        FROM_SEARCH_POPULAR = 43, //搜索-关键词热搜视频
        FROM_LIVEROOM_MATCH_HOT = 44, //直播间赛事热点
        FROM_JUHE_VIDEO_TAB = 45, //聚合视频tab
        FROM_JUHE_GUIDE_TAB = 46, //聚合导览tab
        FROM_MATCH_ZONE_IMMERSION = 47, //赛事专区视频流
        FROM_MATCH_COMMENT_JUHE_PAGE = 48, //赛事评论视频-聚合
        FROM_MATCH_COMMENT_RCMD_PAGE = 49, //赛事评论视频-推荐
        FROM_MATCH_COMMENT_TOPIC = 50, //赛事话题-视频
        FROM_VIDEO_COLLECTION = 51, //视频合集视频详情
        FROM_PERSONAL_VIDEO_TAB = 52, //皮肤包个性化视频
    }

    /// <summary>
    /// Values run from 0 to 5 with no gaps. LIVE is 0, so it is also what an unset field of this
    /// type reads as.
    /// </summary>
    public enum EImmersionItemType
    {
        LIVE = 0,
        MOMENT = 1,
        AD = 2,
        VIDEOAD = 3,
        USERFAVOR = 4,
        IMMERSIONLIVE = 5,
    }

    /// <summary>
    /// A two-valued code with 0 for in and 1 for out. Casting any other int to this type does not
    /// throw, but the result matches neither member.
    /// </summary>
    public enum EInOutOfficial
    {
        IOF_IN = 0,
        IOF_OUT = 1,
    }

    /// <summary>
    /// Has the same 0/1 shape as EInOutOfficial but is a separate type, so a value of one cannot be
    /// assigned to the other without a cast.
    /// </summary>
    public enum EInOutStorage
    {
        IOS_IN = 0,
        IOS_OUT = 1,
    }

    /// <summary>
    /// Down, unchanged and up are -1, 0 and 1, so a comparison result of -1, 0 or 1 casts directly
    /// onto these three. INFO_BADGE_COUNT_LIMIT, at 2, lies outside that range.
    /// </summary>
    public enum EInfoChangedType
    {
        INFO_DOWN = -1,
        INFO_UNCHANGED = 0,
        INFO_UP = 1,
        INFO_BADGE_COUNT_LIMIT = 2,
    }

    /// <summary>
    /// Only 0 is an acceptance. 1 is a rejection and 2 to 12 are error, timeout or privilege codes,
    /// so a success test is a comparison against 0.
    /// </summary>
    public enum EInvitationRspType
    {
        E_INVITATION_ACCPECT_PK = 0,
        E_INVITATION_REJECT_PK = 1,
        E_INVITATION_PK_ING_ERR = 2,
        E_INVITATION_LIVE_TYPE_ERR = 3,
        E_INVITATION_NOT_ONLINE_ERR = 4,
        E_INVITATION_LINK_MIC_NOT_SUPPORTED_ERR = 5,
        E_INVITATION_LINKING_MIC_ERR = 6,
        E_INVITATION_VERSION_ERR = 7,
        E_INVITATION_OTHER_ERR = 8,
        E_INVITATION_MUTEX_ERR = 9,
        E_INVITATION_LIMIT_ERR = 10,
        E_INVITATION_TIMEOUT = 11,
        E_INVITATION_NO_PRIVILEGE = 12,
    }

    /// <summary>
    /// Invite and cancel use the same 0/1 layout as EInvitePKType, but the two enums are distinct
    /// types.
    /// </summary>
    public enum EInviteGamePKType
    {
        E_INVITE_GAME_PK = 0,
        E_CANCEL_INVITE_GAME_PK = 1,
    }

    public enum EInvitePKType
    {
        E_INVITE_PK = 0,
        E_CANCEL_INVITE_PK = 1,
    }

    /// <summary>
    /// No member has the value 1. A stored 1 casts to an unnamed EIsPay, and Enum.IsDefined returns
    /// false for it; the named codes are 0 and 2 to 5.
    /// </summary>
    public enum EIsPay
    {
        IP_UNUSED = 0,
        IP_ISSTORAGE = 2,
        IP_PRECONSUME = 3,
        IP_PRERECHARGE = 4,
        IP_FROZEN = 5,
    }

    /// <summary>
    /// IS_ISSTORAGE uses 2, the same number as IP_ISSTORAGE in EIsPay. IS_ALL is -1, and 1 is
    /// unnamed here as well.
    /// </summary>
    public enum EIsStorage
    {
        IS_ALL = -1,
        IS_NOTSTORAGE = 0,
        IS_ISSTORAGE = 2,
    }

    /// <summary>
    /// Values run from 1 to 8 with no zero member, so default(EItemEffectBizType) is 0 and matches
    /// no named kind.
    /// </summary>
    public enum EItemEffectBizType
    {
        EItemEffectBizType_LEVEL_SCORE = 1,
        EItemEffectBizType_INTIMATE_PREFIX = 2,
        EItemEffectBizType_VIRTUALLIVE = 3,
        EItemEffectBizType_VIRTUALLIVE_FETTERCARD = 4,
        EItemEffectBizType_UsrAvatarDeco = 5,
        EItemEffectBizType_BottomPatternSourceid = 6,
        EItemEffectBizType_AmusePokeGift = 7,
        EItemEffectBizType_UsrGender = 8,
    }

    /// <summary>
    /// The codes run consecutively from 800001 to 800003. They fit in an int but not in a short,
    /// whose maximum is 32767.
    /// </summary>
    public enum EItemType
    {
        HUYABI = 800001,
        RESIGNCARD = 800002,
        EXP = 800003,
    }

    public enum EJuHePageReqFromType
    {
        E_JUHE_FROM_PERSONAL_HOMEPAGE = 1,
        E_JUHE_FROM_SCHEDULE_PAGE = 2,
        E_JUHE_FROM_MATCH_ROOM_HOT = 3,
        E_JUHE_FROM_GAME_COMMENT = 4,
        E_JUHE_FROM_AI_ASSISTANT = 5,
        E_JUHE_FROM_FAVOR_PAGE = 6,
        E_JUHE_FROM_HOMEPAGE = 7,
    }

    /// <summary>
    /// Values run from 0 to 5 with no gaps. KEYWORD_TYPE_INPUT is 0 and is therefore also the
    /// default.
    /// </summary>
    public enum EKeywordType
    {
        KEYWORD_TYPE_INPUT = 0,
        KEYWORD_TYPE_ASSOCIATIONAL = 1,
        KEYWORD_TYPE_HISTORY = 2,
        KEYWORD_TYPE_HOTKEY = 3,
        KEYWORD_TYPE_HOTTOPIC = 4,
        KEYWORD_TYPE_GUESS = 5,
    }

    /// <summary>
    /// Numbering jumps from 3 to 7, so 4, 5 and 6 cast to unnamed values. Values 8 and 9 follow 7
    /// directly.
    /// </summary>
    public enum EKiwiCommonCardType
    {
        E_KIWI_COMMON_CARD_TYPE_MOMENT_LIST_ITEM = 1,
        E_KIWI_COMMON_CARD_TYPE_LIVE_CARD_ITEM = 2,
        E_KIWI_COMMON_CARD_TYPE_GAME_TALK_ITEM = 3,
        E_KIWI_COMMON_CARD_TYPE_GAME_RANK_ITEM = 7,
        E_KIWI_COMMON_CARD_TYPE_SEARCH_RCMD_ITEM = 8,
        E_KIWI_COMMON_CARD_TYPE_RELATED_SEARCH_ITEM = 9,
    }

    /// <summary>
    /// LMOK is 0 and every other member is a nonzero code. Values run from 0 to 21, then 42, then a
    /// separate block from 100 to 102, so a range check cannot assume one contiguous span.
    /// </summary>
    public enum ELinkMicErrCode
    {
        LMOK = 0,
        LMPresenterNotBegin = 1,
        LMPresenterNotAccept = 2,
        LMPresenterNotInWhiteListOrLevel = 3,
        LMPresenterAlreadyLinking = 4,
        LkMPresenterXP = 5,
        LMConfigErr = 6,
        LMPresenterNoAuth = 7,
        LMPresenterNoDX11 = 8,
        LMPresenterInReady = 9,
        LMPresenterNotOwner = 10,
        LMStatusErr = 11,
        LMLess2 = 12,
        LMHistoryErr = 13,
        LMPresenterNotExist = 14,
        LMPresenterNotInWhiteList = 15,
        LMPresenterNotLevel = 16,
        LMInvitedDeny = 17,
        LMInviteCancle = 18,
        LMMaxLimit = 19,
        LMVersion = 20,
        LMPlayingPK = 21,
        LMPresenterPending = 42,
        LMErr = 100,
        LMPresenterCDNErr = 101,
        LMOBSERR = 102,
    }

    /// <summary>
    /// This enum and ELinkMicStatus below both start at 1, so 0 is unnamed in each and is what an
    /// unset field reads as.
    /// </summary>
    public enum ELinkMicSessionStatus
    {
        LMSAddOrUpdate = 1,
        LMSDel = 2,
    }

    public enum ELinkMicStatus
    {
        LMReady = 1,
        LMStarting = 2,
        LMEnd = 3,
    }

    public enum ELiveAppType
    {
        Live_APP_INVALID = 0,
        Live_APP_MOB_LIVE = 1,
    }

    public enum ELiveBottomTagType
    {
        ELiveBottomTagType_None = 0,
        ELiveBottomTagType_VirtualLive = 1,
        ELiveBottomTagType_Gift = 2,
    }

    public enum ELiveCardExtraInfoType
    {
        ELIVECARD_EXTRA_MAKEFRIENDS = 1,
        ELIVECARD_EXTRA_MAKEFEIENDS_PKINFO = 2,
    }

    public enum ELiveCardTemplate
    {
        ELIVECARD_TEMPLATE_NORMAL = 1,
        ELIVECARD_TEMPLATE_MAKEFRIENDS = 2,
        ELIVECARD_TEMPLATE_MAKEFRIENDS_VIDEO = 3,
    }

    /// <summary>
    /// Each value is a distinct power of two from 1 to 16384, so several can share one int through
    /// bitwise OR and be tested with AND. For example, ELiveCompatibleFlag_360 |
    /// ELiveCompatibleFlag_HDR_BITRATE is 1 + 8192 = 8193, and (8193 &amp; 8192) != 0 detects the
    /// HDR bit. There is no [Flags] attribute, so ToString on 8193 prints the number rather than
    /// member names.
    /// </summary>
    public enum ELiveCompatibleFlag
    {
        ELiveCompatibleFlag_360 = 1,
        ELiveCompatibleFlag_3D = 2,
        ELiveCompatibleFlag_3D_TOPBOTTOM = 4,
        ELiveCompatibleFlag_FLAC_SUPPORT = 8,
        ELiveCompatibleFlag_BEGINTIMEBACK = 16,
        ELiveCompatibleFlag_WORLD_PERSPECTIVE = 32,
        ELiveCompatibleFlag_EXTRASTREAM_180 = 64,
        ELiveCompatibleFlag_EXTRASTREAM_360 = 128,
        ELiveCompatibleFlag_EXTRASTREAM_3D = 256,
        ELiveCompatibleFlag_EXTRASTREAM_3D_TOPBOTTOM = 512,
        ELiveCompatibleFlag_180 = 1024,
        ELiveCompatibleFlag_HUAWEI_DASH_FOV_MODE = 2048,
        ELiveCompatibleFlag_ZENTERIX_FOV_MODE = 4096,
        ELiveCompatibleFlag_HDR_BITRATE = 8192,
        ELiveCompatibleFlag_FAKE_HDR_BITRATE = 16384,
    }

    /// <summary>
    /// Values run from 0 to 9 with no gaps. 0 is the invalid proxy, so an unset field reads as
    /// Live_APP_INVALID_PROXY.
    /// </summary>
    public enum ELiveProxyType
    {
        Live_APP_INVALID_PROXY = 0,
        Live_APP_WUP_PROXY = 1,
        Live_APP_YY_PROXY = 2,
        Live_APP_ONLINE_WUP_PROXY = 3,
        Live_APP_WUP_DIRECT = 4,
        Live_WebSocket_Proxy = 5,
        Live_WebSocket_Activity = 6,
        Live_WebSocket_Others = 7,
        Live_APP_WUP_STAT = 8,
        Live_APP_WUP_LVS = 9,
    }

    /// <summary>
    /// ELiveRecType_NoneRec holds 0, and 1 to 16 follow without gaps.
    /// </summary>
    public enum ELiveRecType
    {
        ELiveRecType_NoneRec = 0,
        ELiveRecType_Rec = 1,
        ELiveRecType_Godress = 2,
        ELiveRecType_God = 3,
        ELiveRecType_ProGamer = 4,
        ELiveRecType_Beauty = 5,
        ELiveRecType_VideoBeauty = 6,
        ELiveRecType_ChinaBest = 7,
        ELiveRecType_NewGamePioneer = 8,
        ELiveRecType_KoreanStar = 9,
        ELiveRecType_Foodie = 10,
        ELiveRecType_MobileGameExpert = 11,
        ELiveRecType_AnnualBest = 12,
        ELiveRecType_AnnualTop10 = 13,
        ELiveRecType_YouMayLike = 14,
        ELiveRecType_AdYouMayLike = 15,
        ELiveRecType_TVStation = 16,
    }

    public enum ELiveRoomAdvertiseCloseMethod
    {
        /// <summary>
        /// Four close methods numbered 0 to 3, with countdown at 0 and so also the default.
        /// </summary>
        eAdsCloseByCountDown = 0,
        eAdsCloseByClick = 1,
        eAdsCloseDisabled = 2,
        eAdsCloseByCountDownClickable = 3,
    }

    public enum ELiveRoomAdvertiseDisplayOrientation
    {
        eAdsWhenAny = 0,
        eAdsWhenLandscape = 1,
        eAdsWhenPortrait = 2,
    }

    public enum ELiveRoomAdvertiseDisplayPosition
    {
        eAdsPosAnywhere = 0,
        eAdsPosTop = 1,
        eAdsPosAppTopRight = 2,
    }

    /// <summary>
    /// Only 1, 5 and 6 are named. 0, 2, 3 and 4 cast to unnamed values, and 0 is what
    /// default(ELiveRoomAdvertiseType) gives.
    /// </summary>
    public enum ELiveRoomAdvertiseType
    {
        eAdsTypeImage = 1,
        eAdsTypeBlank = 5,
        eAdsTypeProgram = 6,
    }

    public enum ELiveRoomPackageApplyType
    {
        ELiveRoomPackage_Apply_All = 1,
        ELiveRoomPackage_Apply_Range = 2,
    }

    public enum ELiveRoomPopupWindowBusinessType
    {
        E_LIVE_ROOM_PUP_UP_WINDOW_BUSINESS_TYPE_NONE_INCOME = 0,
        E_LIVE_ROOM_PUP_UP_WINDOW_BUSINESS_TYPE_INCOME = 1,
    }

    /// <summary>
    /// Starts at 1, as does the trigger enum below, so an unset value of 0 matches no member.
    /// </summary>
    public enum ELiveRoomPopupWindowChannelType
    {
        E_LIVE_ROOM_POPUP_WINDOW_CHANNEL_TYPE_S_LEVEL = 1,
        E_LIVE_ROOM_POPUP_WINDOW_CHANNEL_TYPE_CONTENT_CHANGE = 2,
        E_LIVE_ROOM_POPUP_WINDOW_CHANNEL_TYPE_PRESENTER_INTERACT = 3,
        E_LIVE_ROOM_POPUP_WINDOW_CHANNEL_TYPE_FUNCTION_CHANGE = 4,
    }

    public enum ELiveRoomPopupWindowTriggerType
    {
        E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_USER = 1,
        E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_PRESENTER = 2,
        E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_OPERATION = 3,
        E_LIVE_ROOM_PUP_UP_WINDOW_TRIGGER_TYPE_AUTO = 4,
    }

    public enum ELiveRoomSwipeRequestScene
    {
        E_LIVE_ROOM_SWIPE_REQUEST_SCENE_PRELOAD = 1,
        E_LIVE_ROOM_SWIPE_REQUEST_SCENE_USER_ACTION = 2,
        E_LIVE_ROOM_SWIPE_REQUEST_SCENE_ENOUGH_TIME_REFRESH = 3,
    }

    /// <summary>
    /// Values run from 0 to 3 with no gaps, and PC_YY holds 0.
    /// </summary>
    public enum ELiveSource
    {
        PC_YY = 0,
        PC_ZENTERIX = 1,
        MOBILE_ZENTERIX = 2,
        WEB_ZENTERIX = 3,
    }

    /// <summary>
    /// Apart from ALL, each member is a power of two from 1 to 64, so items can be packed into one
    /// int mask. For example, DURATION | GIFT | NEW_FANS = 1 + 4 + 8 = 13. ALL is 0 and sets no
    /// bit, so it cannot be detected with AND like the others and has to be compared for equality.
    /// </summary>
    public enum ELiveStatItemKey
    {
        ALL = 0,
        DURATION = 1,
        PEAK_VIEWER = 2,
        GIFT = 4,
        NEW_FANS = 8,
        LIVE_SHARE = 16,
        VIDEO_SHARE = 32,
        INFLUENCE_VALUE = 64,
    }

    public enum ELiveSummaryType
    {
        ELST_LASTDAY = 0,
        ELST_LASTWEEK = 1,
        ELST_LASTMONTH = 2,
    }

    /// <summary>
    /// Ids run consecutively from 100000 to 100009. Subtracting 100000 gives a 0-based position in
    /// that run; for example, 100003 gives 3.
    /// </summary>
    public enum ELiveTabCustomId
    {
        E_TAB_CUSTOM_CHAT = 100000,
        E_TAB_CUSTOM_RANKLIST = 100001,
        E_TAB_CUSTOM_VIPLIST = 100002,
        E_TAB_CUSTOM_HOT = 100003,
        E_TAB_CUSTOM_GUARD = 100004,
        E_TAB_CUSTOM_RECOMMEND = 100005,
        E_TAB_CUSTOM_MATCH_SCHEDULE = 100006,
        E_TAB_CUSTOM_PROGRAMME = 100007,
        E_TAB_CUSTOM_MATCH_COACH = 100008,
        E_TAB_CUSTOM_RELATION = 100009,
    }

    public enum ELiveViewLimitLiveType
    {
        ELiveViewLimitLiveTypeNone = 0,
        ELiveViewLimitLiveTypeWatchTogetherVip = 1,
        ELiveViewLimitLiveTypeLPLVip = 2,
        ELiveViewLimitLiveTypeUFCVip = 3,
        ELiveViewLimitLiveTypeLCKVip = 4,
    }

    public enum EMDiscoveryGroupDisplayStyle
    {
        EMDG_DS_ONE_LINE_PER_ENTRY = 0,
        EMDG_DS_UTIL = 1,
        EMDG_DS_RECOMMENDED_RESOURCE = 2,
        EMDG_DS_RECOMMENDED_VIDEO = 3,
        EMDG_DS_RECOMMENDED_LIVELIST = 4,
    }

    /// <summary>
    /// Values run from 0 to 7 without gaps. DYNAMIC_VALUE_NULL is 0, so an unset field reads as the
    /// null kind.
    /// </summary>
    public enum EMDynamicValueType
    {
        DYNAMIC_VALUE_NULL = 0,
        DYNAMIC_VALUE_INT = 1,
        DYNAMIC_VALUE_DOUBLE = 2,
        DYNAMIC_VALUE_STRING = 3,
        DYNAMIC_VALUE_ARRAY = 4,
        DYNAMIC_VALUE_OBJECT = 5,
        DYNAMIC_VALUE_STREAM = 6,
        DYNAMIC_VALUE_MOMENT = 7,
    }

    public enum EMFUserRcmdLabel
    {
        E_MF_USER_RCMD_LABEL_NULL = 0,
        E_MF_USER_RCMD_LABEL_NEW = 1,
    }

    public enum EMMyTabModuleStyle
    {
        EMMyTabModuleStyle_Four = 1,
        EMMyTabModuleStyle_FourAndTwo = 2,
    }

    public enum EMSCSettingOpType
    {
        EMSC_OT_ADD = 0,
        EMSC_OT_DEL = 1,
        EMSC_OT_MOD = 2,
    }

    /// <summary>
    /// EMSplashDraw and EMSplashShake share the same 1-to-4 ladder, with None at 1 rather than 0. A
    /// field left at 0 therefore matches neither None nor any other member.
    /// </summary>
    public enum EMSplashDraw
    {
        EMSPLASHSHDRAW_None = 1,
        EMSPLASHSHDRAW_Normal = 2,
        EMSPLASHSHDRAW_Middle = 3,
        EMSPLASHSHDRAW_Easy = 4,
    }

    public enum EMSplashShake
    {
        EMSPLASHSHAKE_None = 1,
        EMSPLASHSHAKE_Normal = 2,
        EMSPLASHSHAKE_Middle = 3,
        EMSPLASHSHAKE_Easy = 4,
    }

    /// <summary>
    /// Template codes start at 1000 and run to 1004 without gaps.
    /// </summary>
    public enum EMTemplate
    {
        kMTpMixHead = 1000,
        kMTpMixLiveRooms = 1001,
        kMTpMixRecPresenters = 1002,
        kMTpMixReplay = 1003,
        kMTpMixTopic = 1004,
    }

    public enum EMUploadLogDeliverType
    {
        EMULDT_NONE = 0,
        EMULDT_BYUIDS = 1,
        EMULDT_BYSID = 2,
    }

    public enum EMagnifierType
    {
        E_MAGNIFIER_TYPE_NULL = 0,
        E_MAGNIFIER_TYPE_SEARCH = 1,
        E_MAGNIFIER_TYPE_ROOM = 2,
        E_MAGNIFIER_TYPE_TOP_SEARCH = 3,
    }

    /// <summary>
    /// EMatchErr is -1 and EMatchOK is 0, and 1 to 10 are specific failures. Codes -1 to 8 pair up
    /// by number with the same-suffixed codes in EMatchGambleErrCode, which has no 9 or 10, so a
    /// cast between the two only lines up in that range.
    /// </summary>
    public enum EMatchErrCode
    {
        EMatchErr = -1,
        EMatchOK = 0,
        EMatchExsit = 1,
        EMatchNotFound = 2,
        EMatchBeanTypeErr = 3,
        EMatchBeanNotEnough = 4,
        EMatchRangeErr = 5,
        EMatchPayFailed = 6,
        EMatchTansClosed = 7,
        EMatchReqParaErr = 8,
        EMatchExpireErr = 9,
        EMatchBuyBeanOverLimitErr = 10,
    }

    public enum EMatchGambleBuyType
    {
        MGBT_WEB = 0,
        MGBT_ScheduleUnit = 1,
        MGBT_CCombine = 2,
    }

    public enum EMatchGambleErrCode
    {
        MGE_Err = -1,
        MGE_OK = 0,
        MGE_Exsit = 1,
        MGE_NotFound = 2,
        MGE_BeanTypeErr = 3,
        MGE_BeanNotEnough = 4,
        MGE_RangeErr = 5,
        MGE_PayFailed = 6,
        MGE_TansClosed = 7,
        MGE_ReqParaErr = 8,
    }

    /// <summary>
    /// MGS_QUERYALL is -1, below the states 0 to 2.
    /// </summary>
    public enum EMatchGambleState
    {
        MGS_QUERYALL = -1,
        MGS_DEFAULT = 0,
        MGS_ONLINE = 1,
        MGS_OFFLINE = 2,
    }

    public enum EMatchPageTabContentType
    {
        E_MATCH_PAGE_TAB_CONTENT_HOT_DISCUSS = 1,
        E_MATCH_PAGE_TAB_CONTENT_NEW_DISCUSS = 2,
        E_MATCH_PAGE_TAB_CONTENT_PLAY_BACK = 3,
        E_MATCH_PAGE_TAB_CONTENT_WATCH_POINT = 4,
    }

    public enum EMatchPlaybackEventTemplate
    {
        MATCHEVENT_KILL_TEMPLATE = 1,
        MATCHEVENT_EVENT_TEMPLATE = 2,
    }

    public enum EMatchPlaybackPointType
    {
        MATCHPOINT_KILL_SINGLE_TO_MULTI = 1,
        MATCHPOINT_KILL_MULTI_TO_MULTI = 2,
        MATCHPOINT_KILL_MULTI_LINE = 3,
        MTTCHPOINT_PURE_EVENT = 4,
    }

    /// <summary>
    /// Values run from 0 to 3 with no gaps, with not-started at 0.
    /// </summary>
    public enum EMatchRoundLiveState
    {
        EMRLS_NOTSTARTED = 0,
        EMRLS_INLIVE = 1,
        EMRLS_REPLAY = 2,
        EMRLS_FINISHED = 3,
    }

    public enum EMatchState
    {
        SDEFAULT = 0,
        SONLINE = 1,
        SOFFLINE = 2,
    }

    /// <summary>
    /// Codes are 100, 110 and 111, and the numbers in between are unnamed.
    /// </summary>
    public enum EMessageContentExpandAppType
    {
        kContentExpandAppTypeACSkillLicence = 100,
        kContentExpandAppTypeExpandText = 110,
        kContentExpandAppTypeExpandTextList = 111,
    }

    public enum EMessageEventType
    {
        NORMAL_MESSAGE = 0,
        FUNCTIONAL_MESSAGE = 1,
    }

    /// <summary>
    /// MRR_FAILURE is declared after MRR_SUCCESS but has the lower value, -1. Comparison and
    /// sorting go by value, so a failure orders before a success.
    /// </summary>
    public enum EMessageReportResult
    {
        MRR_SUCCESS = 0,
        MRR_FAILURE = -1,
    }

    public enum EMessageShowMode
    {
        kMessageShowModeDefault = 0,
        kMessageShowModePubScreenOnly = 1,
        kMessageShowModeBulletScreenOnly = 2,
    }

    public enum EMessageTagAppId
    {
        E_INTERACTIVE_VEDIO = 1,
    }

    /// <summary>
    /// Values run from 1 to 9 without gaps, and no member is 0.
    /// </summary>
    public enum EMixCardType
    {
        MIXCARD_NORMAL = 1,
        MIXCARD_LIVE = 2,
        MIXCARD_GAME = 3,
        MIXCARD_KEYWORD = 4,
        MIXCARD_TOPIC = 5,
        MIXCARD_ALBUM = 6,
        MIXCARD_CUSTOM = 7,
        MIXCARD_GAMELIST = 8,
        MIXCARD_TAGLIST = 9,
    }

    public enum EMixListItemType
    {
        MIXLISTITEM_MOMENT = 0,
        MIXLISTITEM_LIVE = 1,
    }

    public enum EMobile4GSpeedUpType
    {
        E_UNI = 0,
        E_TEL = 1,
        E_CNM = 2,
        E_ALY = 3,
    }

    public enum EMobileSearchJumpTab
    {
        SEARCH_JUMP_TYPE_ALL = 0,
        SEARCH_JUMP_TYPE_USER = 1,
        SEARCH_JUMP_TYPE_GAME = 2,
        SEARCH_JUMP_TYPE_LIVE = 3,
        SEARCH_JUMP_TYPE_VIDEO = 4,
        SEARCH_JUMP_TYPE_ARTICLE = 5,
        SEARCH_JUMP_TYPE_TOPIC = 6,
        SEARCH_JUMP_TYPE_POST = 7,
    }

    /// <summary>
    /// Module codes run from 1 to 20 without gaps, and a default 0 matches none of them.
    /// </summary>
    public enum EMobileSearchModuleType
    {
        SEARCH_MODULE_PRESENTER = 1,
        SEARCH_MODULE_RELATEDPRESENTER = 2,
        SEARCH_MODULE_LIVE = 3,
        SEARCH_MODULE_VIDEO = 4,
        SEARCH_MODULE_GAME = 5,
        SEARCH_MODULE_RELATEDGAME = 6,
        SEARCH_MODULE_ARTICLE = 7,
        SEARCH_MODULE_MATCH = 8,
        SEARCH_MODULE_HERO = 9,
        SEARCH_MODULE_TAG = 10,
        SEARCH_MODULE_NEW_MATCH = 11,
        SEARCH_MODULE_VIDEO_REC = 12,
        SEARCH_MODULE_NEWGAME_TEMPLATE = 13,
        SEARCH_MODULE_TOPIC = 14,
        SEARCH_MODULE_FLOW = 15,
        SEARCH_MODULE_DYNAMIC_LIVE = 16,
        SEARCH_MODULE_GAME_OFFICAL = 17,
        SEARCH_MODULE_BANNER = 18,
        SEARCH_MODULE_TOPIC_USER = 19,
        SEARCH_MODULE_TOPIC_MATCH = 20,
    }

    public enum EMobileSearchRankType
    {
        EMobileSearchRankTypeHotWord = 1,
        EMobileSearchRankTypeHotTopic = 2,
        EMobileSearchRankTypeHotVideo = 3,
    }

    public enum EMobileSearchResultTemplate
    {
        SEARCH_RESULT_OTHER = 0,
        SEARCH_RESULT_MATCH = 1,
        SEARCH_RESULT_PRESENTER = 2,
        SEARCH_RESULT_GAME = 3,
        SEARCH_RESULT_VIDEOALBUM = 4,
        SEARCH_RESULT_HERO = 5,
    }

    /// <summary>
    /// Values fall in two blocks, 0 to 5 and then 10 to 14, with 6 to 9 unnamed. A loop over 0 to
    /// 14 would meet four undefined values.
    /// </summary>
    public enum EMobileUpdateStatType
    {
        EStatTypeDownSuccess = 0,
        EStatTypeDownFail = 1,
        EStatTypeInstallSuccess = 2,
        EStatTypeInstallFail = 3,
        EStatTypeSendTimes = 4,
        EStatTypeSendDevices = 5,
        EStatTypeInstallSuccessDevice = 10,
        EStatTypeInstallFailDevice = 11,
        EStatTypeDownSuccessDevice = 12,
        EStatTypeDownFailDevice = 13,
        EStatTypeEffectiveDevice = 14,
    }
}
