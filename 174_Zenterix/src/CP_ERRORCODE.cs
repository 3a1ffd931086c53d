/*
 * Declares only integer-backed enums, with no methods and no shared state. They give names to the
 * numeric codes the program uses: result and error codes, selectors for sources and types,
 * workflow states, and bit masks. Every member has an explicit value, so reordering or inserting
 * members leaves each existing number unchanged. Several enums skip numbers or start above zero.
 * Casting an unlisted integer to one of them still yields a value of that type, only without a
 * name. A few pairs of enums repeat the same numbers for matching names.
 */
using ZENTERIX;

namespace ZENTERIX
{
   /// <summary>
   /// Zero is success and -1 a system error. Positive codes fall into bands: 1 to 11 general, 100
   /// to 111 item and order errors, then 20001, 30001 to 30003 and 40001 to 40002. No member has
   /// value 3, so (CP_ERRORCODE)3 is still a legal value, and its ToString returns "3".
   /// </summary>
   public enum CP_ERRORCODE
    {
        CPEC_SYSTEMERR       =   -1,     //<系统错误
        CPEC_OK              =   0,      //<成功
        CPEC_UNKOWN          =   1,      //<未知错误
        CPEC_MYCLIENT        =   2,      //<本客户端错误
        CPEC_NOMEMORY        =   4,      //<无内存分配
        CPEC_PERMISSIONDENIED =  5,      //<无操作权限
        CPEC_NOCLIENTID       =  6,      //<无客户端ID
        CPEC_NOSHARD          =  7,      //<数据库分片错误
        /// <summary>
        /// CPEC_NOENOUGH (8) and CPEC_NOT_ENOUGH (102) are separate members with different values,
        /// so a check against one does not match the other.
        /// </summary>
        CPEC_NOENOUGH         =  8,      //<余额不足
        CPEC_INVALID          =  9,      //<数据无效
        CPEC_FAILED           =  10,     //<操作失败
        CPEC_NOTFOUND         =  11,     //<数据不存在
        CPEC_PARAMERROR       =  100,    //<请求参数错误,不符合填充规范
        CPEC_ITEM_EXPIRED     =  101,    //<座驾已过期
        CPEC_NOT_ENOUGH       =  102,    //<用户道具数量不足
        CPEC_USEITEM_ERR      =  103,    //<购买道具失败
        CPEC_GET_ITEM_ERR     =  104,    //<获取道具资料失败
        CPEC_ITEM_OVERFLOW    =  105,    //<用户佩戴的道具总数超过限制
        CPEC_NOTALLSUCC       =  106,    //<部分成功,不能保证全部请求都成功
        CPEC_REORDER          =  107,    //<重复下单
        CPEC_ORDERINVALID     =  108,    //<无效的订单
        CPEC_DELITEM_ERR      =  109,    //<删除道具失败
        CPEC_TRAN_TIMEOUT     =  110,    //<事物超时
        CPEC_USE_TYPE_INVALID =  111,    //<不存在的使用方式
        CPEC_RECHARDFAILED    =  20001,  //<充值失败
        CPEC_RECHARGEAGAIN    =  30001,  //<无效的订单
        CPEC_USEAGAIN         =  30002,  //<该座驾已经拥有
        CPEC_USERINBLACKLIST  =  30003,  //<用户被屏蔽
        CPEC_STORAGE_NOT_EXIST =  40001, //<存在未审核通过的入驻申请
        CPEC_STORAGE_NOT_PASSED =  40002 //<之前的入驻申请未审核通过
    };

    /// <summary>
    /// The ids run 0 to 3 without gaps. C# accepts both the leading comma before IDT_BJGH and the
    /// trailing comma after it, and neither adds a member.
    /// </summary>
    public enum CWS_IDTYPE
    {
        IDT_TCID    =   0,          //<表示身份ID是团长ID
        IDT_SCID    =   1,          //<表示身份ID是小队长ID
        IDT_UID     =   2           //<表示身份ID是用户ID
        , IDT_BJGH  =   3,              //<表示身份ID是Lecturer表中得sLecturer
    };

    /// <summary>
    /// Starts at zero, so default(CWS_OperType) and any field of this type left unassigned read as
    /// OT_ADD.
    /// </summary>
    public enum CWS_OperType
    {
        OT_ADD = 0, //操作类型为添加
        OT_DEL =    1,//操作类型为删除
        OT_MODIFY = 2,//操作类型为修改
    };

    /// <summary>
    /// Starts at 1, so default(EOper) is 0, which matches neither INCR nor DECR and reaches a
    /// switch as an unnamed value.
    /// </summary>
    public enum EOper
    {
        INCR = 1,
        DECR = 2,
    };

    //module 敏感词
    #region 敏感词

    //  敏感词处理 Sensitive Words (SW)
    public enum EAWordsType //敏感词类型
    {
        /// <summary>
        /// Kinds are numbered 0 to 3 with no gaps, which makes EWT_GAME the default value of the
        /// type.
        /// </summary>
        EWT_GAME = 0,   //游戏
        EWT_PROFILE_WITHTAG = 1, //简介用户标签
        EWT_TID = 2, //处理后的游戏名，用于给优化那边添加敏感词——>TID
        EWT_STID = 3, // 包含SID
    };

    #endregion
    //module zenterix core
    #region zenterix core

    public enum ELiveProxyType
    {
        /// <summary>
        /// Zero names the invalid proxy kind and is also default(ELiveProxyType). Values 1 to 7
        /// follow without gaps, with 5 to 7 used for the WebSocket kinds.
        /// </summary>
        Live_APP_INVALID_PROXY = 0,
        Live_APP_WUP_PROXY = 1,
        Live_APP_YY_PROXY = 2,
        Live_APP_ONLINE_WUP_PROXY = 3,
        Live_APP_WUP_DIRECT = 4,
        Live_WebSocket_Proxy = 5,
        Live_WebSocket_Activity = 6,
        Live_WebSocket_Others = 7
    }

    public enum ELiveAppType
    {
        /// <summary>
        /// As with the proxy type, 0 is the invalid case, so an unset value reads as invalid rather
        /// than as the mobile live app.
        /// </summary>
        Live_APP_INVALID = 0,
        Live_APP_MOB_LIVE = 1,
    }

    public enum EAccessType
    {
        Live_ACCESS_SERVICE = 0,
        Live_ACCESS_HTTP = 1,
    }
    /// <summary>
    /// Numbering begins at 1, so zero has no name in this enum.
    /// </summary>
    public enum EPresenterOpt
    {
        SUB_LEVEL = 1,
        PRESENTER_EXP = 2,
        PRESENTER_EXP_ONLY = 3,
    }

    public enum ELiveCompatibleFlag
    {
        /// <summary>
        /// Each value is a distinct power of two, so flags can be combined. The 360 flag ORed with
        /// 3D gives 1 | 2 = 3, and (value &amp; ELiveCompatibleFlag_3D) != 0 tests a single bit.
        /// The enum has no [Flags] attribute, so ToString on 3 prints "3" instead of the two names.
        /// </summary>
        ELiveCompatibleFlag_360 = 1,
        ELiveCompatibleFlag_3D = 2,
        ELiveCompatibleFlag_3D_TOPBOTTOM  = 4,
    }

    public enum ECompatibleFlag
    {
        /// <summary>
        /// These two values are also separate bits: both set together gives 3, and 0 sets neither.
        /// </summary>
        ECompatibleFlag_PerformanceRequired = 1,
        ECompatibleFlag_Disable = 2,
    }

    public enum ECodecType
    {
        /// <summary>
        /// Seven codec choices are numbered 0 to 6. H264 at 0 is what a default value selects.
        /// </summary>
        H264 = 0,
        NV_H265 = 1,
        NV_H264 = 2,
        MY_H264 = 3,
        INTEL_H265 = 4,
        INTEL_H264 = 5,
        X265 = 6,
    }

    public enum ECdnPolicyLevel
    {
        /// <summary>
        /// Schedule is 0 and therefore the default, so Force only applies when set explicitly.
        /// </summary>
        ECdnPolicyLevel_Schedule = 0,
        ECdnPolicyLevel_Force = 1,
    }

    public enum ETokenType
    {
        /// <summary>
        /// 0 and 1 are ELRILIA token kinds; 2 and 3 are the internal kinds.
        /// </summary>
        ELRILIA_TOKEN = 0,
        ELRILIA_OTP = 1,
        ZENTERIX_ELRILIA = 2, //these two types are for internal
        ZENTERIX_ELRILIA_HYBIRD = 3,
    }
    #endregion


    #region 新的推流鉴权相关返回值
    /// <summary>
    /// These codes sit in the 100000 range and no member is 0, so the default value names no code.
    /// Values 100000 to 100003 are consecutive, then the numbering jumps to 100009, leaving 100004
    /// to 100008 without names.
    /// </summary>
    public enum EOpenRtmpErrCode
    {
        INVALID_KEY = 100000,
        PRESENTER_AUTH_FAILED = 100001,
        PRESENTER_LIVING = 100002,
        VERIFY_FAILED = 100003,
        SERVER_ERROR = 100009,
        RELYON_SERVER_ERROR = 100010, //zenterix cdn or directly yy server error.
        NO_RTMP_ADDR = 100011,
    }
    public enum ELiveSourceType
    {
        ELiveSourceType_GameLive = 0,
        ELiveSourceType_MMS = 1,
        ELiveSourceType_ShangJing = 2,
        ELiveSourceType_IxraNia = 3,
        ELiveSourceType_ShangJingRecord = 4,
        ELiveSourceType_YYLive = 5,
        ELiveSourceType_MobileLive = 6,
        ELiveSourceType_MobileDirector = 7,
        ELiveSourceType_WSRtmp = 8,
        ELiveSourceType_ZENTERIXOwnClient = 9,
    };

    /// <summary>
    /// These numbers do not line up with ELiveSourceType. For example, 1 is PC_ZENTERIX here but
    /// ELiveSourceType_MMS there, so a cast between the two types changes which name applies.
    /// </summary>
    public enum ELiveSource
    {
        PC_YY = 0,
        PC_ZENTERIX = 1,
        MOBILE_ZENTERIX = 2,
        WEB_ZENTERIX = 3,
    }
    public enum EStreamLineType
    {
        /// <summary>
        /// Values 0 to 5 are consecutive, then STREAM_LINE_CDN jumps to 8, leaving 6 and 7 unnamed.
        /// </summary>
        STREAM_LINE_OLD_YY = 0,
        STREAM_LINE_WS = 1,
        STREAM_LINE_NEW_YY = 2,
        STREAM_LINE_AL = 3, //aliyun
        STREAM_LINE_ZENTERIX = 4,
        STREAM_LINE_TX = 5,
        STREAM_LINE_CDN = 8, //standard rtmp channel
    }
    public enum EPhonePushType
    {
        /// <summary>
        /// The eight single-bit values from 0x1 to 0x80 fill one byte, so any set of push kinds
        /// fits in a mask from 0 to 0xFF. For example, kNotice | kGuess is 0x9, and (mask &amp;
        /// kGuess) != 0 tests for one kind.
        /// </summary>
        kNotice = 0x1,
        kFeedback = 0x2,
        kInformation = 0x4,
        kGuess = 0x8,
        kSubNotice = 0x10,
        kScript = 0x20,
        kUpEvent = 0x40,
        kRecom = 0x80,
    };
    #endregion
    #region 运营配置里的规则枚举值
    public enum ERankType
    {
        OVERALL=0, //今日榜单
        PCU=1, //总榜单
        FAMLE=2, //家族榜单
    };

    public enum EFilterCond
    {
        /// <summary>
        /// Numbering begins at 1, so E_ALL is not the default value, and 0 names no filter
        /// condition.
        /// </summary>
        E_ALL = 1,
        E_SOMECHANNEL = 2,
        E_HOT = 3,
        E_GAMEID = 4,
        E_GAMETYPE = 5,
        E_RECTYPE = 6,
    };

    public enum ESSAritcleType
    {
        /// <summary>
        /// Like EFilterCond, this starts at 1, so a zero article type has no name.
        /// </summary>
        ESA_NEWS = 1,
        ESA_PRODUCT = 2,
        ESA_NOTICE = 3,
    };
    #endregion
    #region 聊天发言审核相关


    public enum ERoomAuditConfGroup
    {
        /// <summary>
        /// Only one group is named, at 600. The item codes in ERoomAuditConfItem use a separate
        /// range from 1001 to 1004, so the two ranges do not overlap.
        /// </summary>
        EGroup_SpeakSwitchConf = 600,
    };

    public enum ERoomAuditConfItem
    {
        EItem_NormalNoSpeak = 1001,
        EItem_TextLimit = 1002,
        EItem_SpeakCD = 1003,
        EItem_ResetNoSpeakConf = 1004,
    };

    public enum CfgChatErrCode
    {
        /// <summary>
        /// Follows the pattern of -1 for failure and 0 for OK, with 1 to 4 naming specific
        /// validation failures.
        /// </summary>
        RC_FAIL = -1,
        RC_OK = 0,
        RC_InvalidUseFlag = 1,
        RC_StopTimeError = 2,
        RC_InvalidStopTime = 3,
        RC_ChannelIDListIsEmpty = 4,
    };
    #endregion
    #region 道具
    public enum EPayType
    {
        /**道具免费*/
        PAY_BY_FREE = 0,
        /**用YB购买*/
        PAY_BY_YB = 1,
        /**用绿豆购买*/
        PAY_BY_GREENBEAN = 2,
        /**用白豆购买*/
        PAY_BY_WHITEBEAN = 3,
        /**用金票购买*/
        PAY_BY_GOLDTICKE = 4,
        /**用秘币购买*/
        PAY_BY_MIBI = 5
    };

    public enum EItemType
    {
        /// <summary>
        /// Item ids start at 800001 and are consecutive. None is 0, so default(EItemType) names no
        /// item.
        /// </summary>
        HUYABI = 800001,
        RESIGNCARD = 800002,
        EXP = 800003,
    };


    //道具是否整份
    public enum ECardItemDivideType
    {
        CIDT_FREE = 0,    /**可分割*/
        CIDT_DIVIDE = 1     /**不可分割*/
    };

    public enum ECardExpiredType
    {
        /// <summary>
        /// Starts at 1, so 0 is not an expiry type at all. That differs from CET_UNEXPIRE (3),
        /// which is the explicit no-expiry case.
        /// </summary>
        CET_DEFAULT = 1,//日期型，固定下架日期
        CET_FLOATINGTIME = 2,//时间型，过期时间从激活开始计算
        CET_UNEXPIRE = 3//没有过期时间
    };


    public enum EIsPay
    {
        /// <summary>
        /// EIsPay and EIsStorage both use 0 and 2 and skip 1. EIsStorage also adds IS_ALL as -1,
        /// outside its two states.
        /// </summary>
        IP_UNUSED = 0,
        IP_ISSTORAGE = 2
    };

    public enum EIsStorage
    {
        IS_ALL = -1,
        IS_NOTSTORAGE = 0,
        IS_ISSTORAGE = 2
    };

    public enum EInOutOfficial
    {
        /// <summary>
        /// EInOutOfficial and EInOutStorage both use 0 for in and 1 for out. The numbers match, but
        /// converting between the two types still needs a cast.
        /// </summary>
        IOF_IN = 0, //入驻
        IOF_OUT = 1 // 出驻
    };
    public enum EInOutStorage
    {
        IOS_IN = 0, //入库
        IOS_OUT = 1 // 出库
    };

    public enum EAuditOpType
    {
        /// <summary>
        /// Runs from 1 to 6, so 0 is not an audit operation.
        /// </summary>
        CP_OPRECHARGE = 1,  //充值审核
        CP_OPUSE = 2,       //使用审核
        CP_OPINOFFICIAL = 3,//入驻流水审核
        CP_OPOUTOFFICIAL = 4,//出驻流水审核
        CP_OPEXPIRED = 5, //过期审核
        CP_TRANSLATION = 6 // 转义
    };

    public enum EOfficialId
    {
        /// <summary>
        /// Only 0 and 2 are named here; 1 has no member.
        /// </summary>
        CP_GAMBLEOFFICIAL = 0
        ,CP_HUYATEXASOFFICIAL = 2 //扑克
    };
    #endregion
    #region 竞猜
    public enum EBuyType
    {
        /// <summary>
        /// EBuyType and EMatchGambleBuyType both number their three buy channels 0, 1 and 2.
        /// </summary>
        TWEB = 0,
        TTOPIC = 1,
        TCCombine = 2,
    };

    public enum CreateGameRspType
    {
        /// <summary>
        /// Zero is success and 1 to 6 each name a failure, so any named nonzero value is a failure.
        /// </summary>
        ECGRT_OK = 0,
        ECGRT_UnknowErr = 1,
        ECGRT_NoPermission = 2,
        ECGRT_OutOfJackpotRange = 3,
        ECGRT_GamePlaying = 4,
        ECGRT_OutOfDailyTimes = 5,
        ECGRT_MySqlErr = 6,
    };

    public enum EMatchErrCode
    {
        /// <summary>
        /// From -1 through 8, these names match EMatchGambleErrCode value for value, so a cast
        /// between the two for those numbers lands on the matching name. Values 9 and 10 exist only
        /// here and have no name after such a cast.
        /// </summary>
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
    };

    public enum EMatchState
    {
        SDEFAULT = 0,
        SONLINE = 1,
        SOFFLINE = 2,
    };

    public enum EMatchGambleBuyType
    {
        MGBT_WEB = 0,
        MGBT_ScheduleUnit = 1,
        MGBT_CCombine = 2,
    };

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
    };

    public enum EMatchGambleState
    {
        /// <summary>
        /// Repeats the 0 to 2 states of EMatchState and adds MGS_QUERYALL as -1, a value
        /// EMatchState lacks.
        /// </summary>
        MGS_QUERYALL = -1,
        MGS_DEFAULT = 0,
        MGS_ONLINE = 1,
        MGS_OFFLINE = 2,
    };
    #endregion
    #region 自定义服务号 和 CMD enum
    public enum ESearchLiveState
    {
        /// <summary>
        /// ESL_ALL is 0, so a default search state selects all.
        /// </summary>
        ESL_ALL = 0,
        ESL_LIVING = 1,
        ESL_LIVESTOP = 2,
    }

    public enum DeliverProtocolType
    {
        YY_PROTOCOL = 0,
        TAF_PROTOCOL = 1,
        JSON_PROTOCOL = 2,
    }

    public enum DeliverType
    {
        BC_BY_TOPSID = 0,
        BC_BY_SUBSID = 1,
        BC_BY_USERGROUP = 2,
        UC_BY_UID = 3,
    }

    public enum EMUploadLogDeliverType
    {
        /// <summary>
        /// EMULDT_NONE is 0, so a default value selects no delivery target.
        /// </summary>
        EMULDT_NONE = 0,
        EMULDT_BYUIDS = 1,
        EMULDT_BYSID = 2,
    }
    #endregion

    #region 用户属性修改 + 装扮

    public enum ESetUserPropType
    {
        ESET_NICK = 0,
        ESET_SEX = 1, //性别
        ESET_BIRTH = 2, //生日
        ESET_AREA = 3, //常住地，测试用0，正式用1
        ESET_PROV = 4, //常住地 省
        ESET_CITY = 5, //常住地 市
        ESET_SIGN = 6, //签名
        ESET_INTRO = 7, //简介
    };

    public enum EGender
    {
        MALE = 0,
        FEMALE = 1,
    };
    
    public enum EDecorationAppType {
        /// <summary>
        /// kDecorationAppTypeCommon stands apart at 100. The other types are spaced in steps of 100
        /// from 10000 to 10900, and kDecorationAppTypeUserProfile at 10560 falls between VIP
        /// (10500) and purple diamond (10600).
        /// </summary>
        kDecorationAppTypeCommon = 100, // 通用
        kDecorationAppTypeChannel = 10000, // 直播间
        kDecorationAppTypeAdmin = 10100, //房管
        kDecorationAppTypeNoble = 10200, //贵族
        kDecorationAppTypeGuard = 10300, //守护
        kDecorationAppTypeFans = 10400, // 铁粉
        kDecorationAppTypeVIP = 10500,  //曝光花瓶
        kDecorationAppTypeUserProfile = 10560, // 装扮展示
        kDecorationAppTyperPurpleDiamond = 10600, // 紫钻
        kDecorationAppTypeStamp = 10700, //逗钻
        KDecorationAppTypeNobleEmoticon = 10800, // 贵族表情
        KDecorationAppTypePresenter = 10900, //主播
    };

    public enum EFansTipsType {
        /// <summary>
        /// TIPS_NONE at 0 is the default, so an unset tip type shows nothing.
        /// </summary>
        TIPS_NONE = 0,
        BADGE_SCORE_WILL_DECREASE = 1,
        BADGE_SCORE_DECREASE = 2,
        BADGE_WILL_LOSE = 3,
    };

    public enum EInfoChangedType {
        /// <summary>
        /// The values -1, 0 and 1 encode the direction of change by sign. INFO_BADGE_COUNT_LIMIT at
        /// 2 lies outside that scale but is also greater than 0, so a sign test alone would count
        /// it as up.
        /// </summary>
        INFO_DOWN = -1,
        INFO_UNCHANGED = 0,
        INFO_UP = 1,
        INFO_BADGE_COUNT_LIMIT = 2,
    };
    #endregion

    //module 直播:  用户体系内， 返回的错误码 
    #region 直播:  用户体系内， 返回的错误码 
    public enum EMsgTermType
    {
        /// <summary>
        /// Zero is the unknown terminal. The PC kinds are 1 and 2, the web kinds 3 to 5, and the
        /// mobile kinds 6 to 10.
        /// </summary>
        MSGTERM_UNKNOW = 0,
        MSGTERM_PC_YY = 1,
        MSGTERM_PC_UWP = 2,
        MSGTERM_WEB_FLASH = 3,
        MSGTERM_WEB_EXTERNAL = 4,
        MSGTERM_WEB_H5 = 5,
        MSGTERM_MOB_IPHONE = 6,
        MSGTERM_MOB_IPAD = 7,
        MSGTERM_MOB_ADR = 8,
        MSGTERM_MOB_ADRPAD = 9,
        MSGTERM_MOB_ADRTV = 10,
    };

    public enum EMsgDataType
    {
        /// <summary>
        /// Only one data type is named, at 0.
        /// </summary>
        EMSGDATATYPE_COMM = 0, //普通数据，会进QUEUE
    };


    //曝光瓶相关rsp enum
    public enum EBoxErrorCode
    {
        /// <summary>
        /// Success is 0, and the failure codes start at 501.
        /// </summary>
        ERR_BOX_SUCCESS    = 0,     //成功
        ERR_BOX_NOT_FINISH = 501,   //需要选择答案
        ERR_BOX_WAIGUA     = 502,   //挂机中
        ERR_BOX_RECHARGE_FAIL = 503,//充值失败
    };

    //连麦相关
    public enum ELinkMicErrCode
    {
        /// <summary>
        /// Codes 1 to 21 are consecutive after LMOK. The numbering then jumps to 42, leaving 22 to
        /// 41 unnamed, and 100 and 101 form a separate pair.
        /// </summary>
        LMOK = 0, //连麦正常，输出链接信息
        LMPresenterNotBegin = 1, //开播者非直播中
        LMPresenterNotAccept = 2, //开播者未签署协议
        LMPresenterNotInWhiteListOrLevel = 3, //开播者等级不足且不在白名单中
        LMPresenterAlreadyLinking = 4, //开播者已在连麦
        LkMPresenterXP = 5, //直播间鉴权失败

        LMConfigErr = 6, //运营配置错误
        LMPresenterNoAuth = 7, //该主播无权限开启连麦（不在名单列表中）
        LMPresenterNoDX11 = 8, //开启连麦需3D环境，非3D环境不允许开启
        LMPresenterInReady = 9, //主播处于待命状态中，如需开启请先关闭
        LMPresenterNotOwner = 10, //非room owner（主号）不得开启连麦
        LMStatusErr = 11, //连麦结束不一定非得要对端pid ，就是房主才有结束权限

        LMLess2 = 12, //发现对端主播只剩下1个人

        LMHistoryErr = 13, //发现连麦历史错误

        LMPresenterNotExist = 14, //对端主播不存在，可能还要等待 长连接刷新
        LMPresenterNotInWhiteList = 15, //已经被房管加入到连麦黑名单中

        LMPresenterNotLevel = 16, //开播者等级不足，请到大厅查看等级要求

        LMInvitedDeny = 17, //对方已拒绝请求

        LMInviteCancle = 18, //已取消连麦申请

        LMMaxLimit = 19, //超过限额,不允许连麦

        LMVersion = 20, //版本过低，不支持互动连麦功能

        LMPlayingPK = 21, //正在PK过程中，不支持发起连麦邀请

        LMPresenterPending = 42, //主播在准备中，不能邀请

        LMErr = 100, //连麦程序异常.请记录一切关联现场信息,需要人工参与
        LMPresenterCDNErr = 101, //动态的yy,zenterix cdn
    }

    public enum ELinkMicStatus
    {
        /// <summary>
        /// Starts at 1, so 0 is not a valid link-mic status.
        /// </summary>
        LMReady = 1,  //准备是第一阶段，开播时就起来；，包含一些低精度互动特权用户，直播用户；需要匹配对方直播状态，和开关连麦想用状态
        LMStarting = 2, //连麦时的中间状态，这个状态在开播一刻启动，主要完成整体连麦流程中的各个异步请求的启动
        LMEnd = 3 //结束连麦时的状态，要保存用户的四者关联状态；用键值对存储保存四者的关联数据
    }


    public enum EStopPKReason {
        /// <summary>
        /// Zero marks a normal end, and 1 to 3 name the other ways a PK can stop.
        /// </summary>
        E_STOPPK_NORMAL = 0, //! PK正常结束.
		E_STOPPK_FORCE_TO = 1,//!超时
		E_STOPPK_LINK_MIC_FAILED = 2,//! 连麦创建失败
		E_STOPPK_OTHERS = 3/*!其他*/
    }

    public enum EInvitePKType
    {
        E_INVITE_PK = 0,
        E_CANCEL_INVITE_PK = 1,
    }

    public enum EInvitationRspType
    {
        /// <summary>
        /// Zero accepts and 1 rejects, while 2 to 8 are error responses.
        /// </summary>
        E_INVITATION_ACCPECT_PK = 0,
        E_INVITATION_REJECT_PK = 1,
        E_INVITATION_PK_ING_ERR = 2,
        E_INVITATION_LIVE_TYPE_ERR = 3,
        E_INVITATION_NOT_ONLINE_ERR = 4,
        E_INVITATION_LINK_MIC_NOT_SUPPORTED_ERR = 5,
        E_INVITATION_LINKING_MIC_ERR = 6,
        E_INVITATION_VERSION_ERR = 7,
        E_INVITATION_OTHER_ERR = 8,
    }

    public enum EPKGiftType
    {
        /// <summary>
        /// EPK_GIFT_NONE at 0 covers the default value.
        /// </summary>
        EPK_GIFT_NONE = 0,
        EPK_GIFT_WHITE_BEAN = 1,
        EPK_GIFT_GOLD_BEAN = 2,
        EPK_GIFT_MENG = 3,
        EPK_GIFT_BA = 4,
        EPK_GIFT_LANG = 5,
    }

    public enum ELinkMicSessionStatus
    {
        /// <summary>
        /// Starts at 1, so a zero session status has no name.
        /// </summary>
        LMSAddOrUpdate = 1, //开始
        LMSDel = 2 //关闭
    }

    public enum ESourceType
    {
        PopupPresenter = 0, //表示type为0，主播订阅弹窗
        PopupActivity = 1 //表示type为1, 活动预约弹窗
    };

    public enum EPushtype
    {
        /// <summary>
        /// PopupAll is 0 and therefore the default push target.
        /// </summary>
        PopupAll = 0,
        PopupPC = 1,
        PopupPhone = 2,
        PopupBox = 3,
        PopupRecomm = 4,
    };

    public enum EPopupErrCode
    {
        /// <summary>
        /// Uses -1 for unknown and 0 for success, as the other error enums do.
        /// </summary>
        PopupUnknown = -1
        , PopupOK = 0 //订阅成功
        , PopupTooMany = 1 //当天订阅次数已经达到最大
        , PopupParamErr = 2 //传递的参数错误，如sid为0，tid为0等
        , PopupNameFilter = 3 //名字中含有敏感词
        , PopupFetchSubscribe = 4 //批量获取用户是否订阅某个主播或者活动，其中有一个失败时，返回该错误码
    };

    //玩一玩活动状态
    public enum EUEACTSTATE {
        /// <summary>
        /// The stages are numbered 0 to 4 in the order their comments give, so a later stage
        /// compares greater than an earlier one.
        /// </summary>
        EUE_ACT_READY = 0,  //孵化期
        EUE_ACT_RECRUIT = 1,   //征募期
        EUE_ACT_RUNNING = 2,   //活动中
        EUE_ACT_LIVING  = 3,    //直播中
        EUE_ACT_CLOSED  = 4   //活动已经结束
    };

    public enum EUELIVESTATE {
        EUEREADY    =  0, //直播未开始
        EUERUNNING  =  1, //直播中
        EUECLOSED   =  2 //直播已经结束

    };

    //在活动列表中的按钮 当前的实现状态
    public enum EUEACTBUTTONSTATE
    {
        /// <summary>
        /// No member has value 2: the values go 0, 1, then 3 to 6.
        /// </summary>
        EUE_ACT_BUTTON_UNSIGN = 0,
        EUE_ACT_BUTTON_SIGNED = 1,
        EUE_ACT_BUTTON_UNSUB = 3,
        EUE_ACT_BUTTON_SUB = 4,
        EUE_ACT_BUTTON_VIEW = 5,
        EUE_ACT_BUTTON_LIVE = 6
    };

    #endregion

    public enum EDecorationViewType {
        kDecorationViewTypeCustomized = 0, //激萌动态头像框
        kDecorationViewTypeText = 1, // 文字
        kDecorationViewTypeIcon = 2, // icon
    };
    //聊天室管理流水日志
    public enum EAuditorUserType
    {
        /// <summary>
        /// Starts at 1, so 0 names no role.
        /// </summary>
        EAR_SUPER_MANAGER = 1,    //超级管理
        EAR_NORMAL_MANAGER = 2,
        EAR_MUTED_USER = 3,       //禁言用户
        EAR_NORMAL_USER = 4,
        EAR_BLACK_USER = 5,
        EAR_OWVP_USER = 6 //VIP 曝光花瓶 0x06
    };


    public enum EHistoryType
    {
        LMHistoryReq = 0, // 客户端拉取连麦历史
        LMHistoryUpload = 1, // 客户端上报
        LMHistoryDelete = 2, // 客户端删除历史
    };

    // 连麦从Client到Server的设置api的Type
    public enum ESettingType {
        LMSettingReq = 0, //拉取设置
		LMSettingUpdate = 1,//更新设置
    }

    public enum EAuditorAction
    {
        /// <summary>
        /// Starts at 1, so a zero action has no name.
        /// </summary>
        EAA_ADD = 1,   //添加
        EAA_REVOKE = 2    //撤销
    };

    public enum EMutedType
    {
        /// <summary>
        /// EMutedAction has its own numbering, so one kind of mute has different values in the two
        /// enums: IP blocking is 6 here but 2 in EMutedAction.
        /// </summary>
        EMT_NULL = 0,
        EMT_GLOBAL = 1,
        EMT_PID = 2,
        EMT_BLACKLIST = 3,
        EMT_SPEAKCD = 4,
        EMT_NORAMALNOSEAK = 5,
        EMT_IP = 6, //ip屏蔽
        EMT_IGNORE = 7 //彻底禁言，发言能到自己，在别人看起来是发言不成功，客户端自己看起来是发言成功了
    };

    public enum EMutedAction
    {
        EMA_MuteSpeak = 0,  //禁言
        EMA_AddBlackList = 1, //黑名单
        EMA_MuteIP = 2      //ip屏蔽
    };

    public enum EPushSwitch { //客户端开播推送开关
        /// <summary>
        /// kNotifyOpen is 0, so a default value is the open setting.
        /// </summary>
        kNotifyOpen = 0,
        kNotifyClose = 1
    };

    #region presenter list modify client set 
    public enum EPresenterListModType
    {
        /// <summary>
        /// Starts at 1, so 0 is neither add nor remove.
        /// </summary>
        EPresenterListMode_Add = 1,
        EPresenterListMode_Remove = 2,        
    };
    #endregion 

    #region 占卜游戏业务相关
	// 游戏状态 状态机
    public enum ECharaderStatus
    {
        E_CHARADE_LOGOUT        	=	0,		//下线
        E_CHARADE_PART_RUNNING	=	1,			//第一部分竞猜中
        E_CHARADE_PART_STOP		=	2,		//第二部分竞猜中
        E_CHARADE_ROUND_STOP	=	3,			//一轮游戏结束
    };

    // 竞猜游戏的结果
    public enum ECharaderGuess
    {
        /// <summary>
        /// Zero is a miss and both 1 and 2 are hits, so any named nonzero value is some kind of
        /// hit.
        /// </summary>
        E_CHARADE_GUESS_MISS		=	0,	//没有命中
        E_CHARADE_GUESS_CATCH   =	1,		//命中
        E_CHARADE_GUESS_CATCHED =	2,		//突袭命中 
    };
    #endregion

    #region 视频相关错误码

    public enum EVideoListType
    {
        EVideoListType_DEFAULT = 0, //默认模式，主推算法拉取
        EVideoListType_NEW = 1,     //最新上传(这个标签可以去掉)
        EVideoListType_HOT = 2,     //热门推荐中拉取
        EVideoListType_UID = 3,   //按uid拉取
        EVideoListType_EXCLUDE_UID = 4,  //按去掉某个uid拉取
        EVideoListType_KEYWORD = 5  //按关键词拉取
    };

    public enum ERecommendVideoType
    {
        ERecommendVideoType_RECOMMED = 0, //默认的推荐视频 
        ERecommendVideoType_EXCLUDE_RECOMMED = 1, // 排除推荐中的 
        ERecommendVideoType_HOTRECOMMED = 2,  //拉取火爆视频
        ERecommendVideoType_PRESENTER = 3, //默认的指定主播视频推荐
        ERecommendVideoType_EXCLUDE_PRESENTER = 4,  // 排除主播视频
    };

    public enum  EVideoType
    {
        E_EMPTY = 0, // 无，相当于没指定
        E_RADIO = 1, // 音频
        E_LARGE = 2  // 视频
    };
    #endregion

    #region 小绿点
    public enum EUPOrderType
    {
        EUPWebTopOrder = 0,  //页面最上N排列方式
        EUPMultiTopOrder = 1, //页面多处排列方式
        EUPTimeDescOrder = 2, //按最新红点时间key排列方式
        EUPActIndexRuleOrder = 3, //活动入口小绿点页面按照10分钟人气的排列方式
        EUPActRecruitRuleOrder = 4, //活动征募期主播列表，按照入驻时间倒序
        EUPLiveToolBottomOrder = 5, //直播间底部小绿点按照10分钟人气的排列方式

    };

    public enum EUPSceneType
    {
        /// <summary>
        /// Only EUPINDEX is 0, and the other scenes take negative values from -1 to -4. A positive
        /// number names no scene.
        /// </summary>
        EUPINDEX = 0,
        EUPMATCH = -1,
        EUPLIVETOOL = -2,
        EUPLIST = -3,
        EUPGAMELIST = -4,

    };

    public enum EUPSubscibeAction
    {
        /// <summary>
        /// Zero unsubscribes and 1 subscribes, so the value maps directly onto a true/false flag.
        /// </summary>
        EUPUNSUBSCRIBE = 0,
        EUPSUBSCRIBE = 1
    };

    //预约APP的类型
    public enum EUPSubscibeAppType
    {
        EUPEvent = 0,
        EUPActiveSign = 1
    };
    #endregion

    #region unique
    public enum EPushSource {
        /// <summary>
        /// Both push enums start at 1, so a zero source or range has no name.
        /// </summary>
        kSubscribeNotify = 1,
        kGambleNotify = 2
    };
    public enum EPushRange  {
        kAll = 1, //存量和 全量
        kAllUids = 2 //按照uid推送
    }
    #endregion 

    #region 爱情观玩法活动 code message

    public enum ERaffleErrCode {
        /// <summary>
        /// Uses -1 for a system error and 0 for OK, then 1 to 4 for specific failures, the same
        /// layout as CfgChatErrCode.
        /// </summary>
        ERaffle_SYSERR = -1,
        ERaffle_OK = 0,
        ERaffle_UIDLISTERR = 1,
        ERaffle_NOTENOUGH = 2,
        ERaffle_NOTENOUGHPRIZE = 3,
        ERaffle_EVENTNOTEXIST = 4
    }
    #endregion
}
