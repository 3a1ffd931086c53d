namespace ZENTERIX
{
        /// <summary>
        /// These values are exchanged with the platform, so they must not be renumbered.
        /// Declaration order is irrelevant: 30004 follows 40002, and success and system-error codes
        /// come last.
        /// </summary>
        public enum CP_ERRORCODE
        {
            CPEC_PARAMERROR = 100,/// < 参数错误
            CPEC_ITEM_EXPIRED = 101,/// < 道具过期
            CPEC_NOT_ENOUGH = 102,/// < 不足
            CPEC_USEITEM_ERR = 103,/// < 使用道具失败
            CPEC_GET_ITEM_ERR = 104,/// < 获取道具失败
            CPEC_ITEM_OVERFLOW = 105,/// < 超出限制
            CPEC_NOTALLSUCC = 106,/// < 批量处理部分失败
            CPEC_REORDER = 107,/// < 重复生成订单
            CPEC_ORDERINVALID = 108,/// < 订单号异常
            CPEC_DELITEM_ERR = 109,/// < 扣除道具失败
            CPEC_TRAN_TIMEOUT = 110,/// < 订单超时
            CPEC_USE_TYPE_INVALID = 111,/// < 道具不允许该方式购买
            CPEC_ORDER_NOT_FOUND = 913,/// < 找不到订单
            /// <summary>
            /// The four-digit and five-digit codes form separate groups from the small generic
            /// codes below.
            /// </summary>
            CPEC_RECHARDFAILED = 20001,/// < 充值失败
            CPEC_RECHARGEAGAIN = 30001,/// < 重复充值
            CPEC_USEAGAIN = 30002,/// < 重复使用
            CPEC_USERINBLACKLIST = 30003,/// < 用户在黑名单
            CPEC_STORAGE_NOT_EXIST = 40001,/// < 储存信息未知
            CPEC_STORAGE_NOT_PASSED = 40002,/// < 储存信息不通过
            CPEC_FAIL_TOKEN_VERIFY = 30004,/// < token校验失败
            /// <summary>
            /// This is the only negative code. Code 3 is not defined, so a raw 3 casts to an
            /// unnamed value.
            /// </summary>
            CPEC_SYSTEMERR = -1,   ///<异常返回
            CPEC_OK = 0,   ///<成功
            CPEC_UNKOWN = 1,  ///<未知
            CPEC_MYCLIENT = 2,  ///<业务客户端异常
            CPEC_NOMEMORY = 4,  ///<客户端内存不足
            CPEC_PERMISSIONDENIED = 5,  ///<权限不足
            CPEC_NOCLIENTID = 6,  ///<缺少id
            CPEC_NOSHARD = 7,  ///<找不到分片
            CPEC_NOENOUGH = 8,  ///<数量不足
            CPEC_INVALID = 9,  ///<无效
            CPEC_FAILED = 10, ///<失败
            CPEC_NOTFOUND = 11, ///<找不到道具
        }
        /// <summary>
        /// id类型
        /// </summary>
        public enum CWS_IDTYPE
        {
            IDT_TCID = 0, /// < 频道id 后台读取
            IDT_SCID = 1, /// < 子频道id 后台读取 IDT_TCID，IDT_TTID 从http后缀读取 其它从前端传过去
            IDT_UID = 2, /// < 用户uid 前端传过去
            IDT_BJGH = 3/// < 贝街工号 前端传过去
        };
        /// <summary>
        /// 操作类型
        /// </summary>
        public enum CWS_OperType
        {
            OT_ADD = 0,/// < 增加
            OT_DEL = 1, /// < 删除
            OT_MODIFY = 2 ///< 修改
        };

    /// <summary>
    /// 直播活动类型
    /// </summary>
    public enum ActivityType
    {
        AT_ACTIVITY = 0,// 直播活动
        AT_CHANNEL = 1,// 频道活动
        AT_PRESENTER = 2,// 个人活动
    };

    /// <summary>
    /// 活动状态
    /// </summary>
    public enum ActivityStatusType
    {
        WARM_UP_TYPE = 1,//预告期
        BEGIN_TYPE = 2,  //活动进行中
        MONSTOR_TYPE = 3,
        BONUS_TYPE = 4,  //一轮
        END_TYPE = 5,    //结束
    };

    /// <summary>
    /// 邀约状态
    /// </summary>
    public enum CRInvStatus
    {
        CRINV_DEFAULT = 0,//默认状态
        CRINV_ACCEPT = 1,//主播接受
        CRINV_REJECT = 2,//主播拒绝
        CRINV_FINISH = 3,//已录制
    };

    /// <summary>
    /// 频道调整类型
    /// </summary>
    public enum AttendeeAdjusterType
    {
       EAAT_LiveTimeAttendee = 1, //开播时长实时调整
       EAAT_RevenueViewer = 2, //营收调整
       EAAT_PointsViewer = 3, //人气值调整
       EAAT_PointsRatio = 4, //年增率调整
       EAAT_PresenterAttendee = 5, //主播10-17调整
       EAAT_PresenterViewer = 6, //主播开播时长观众人数调整
       EAAT_CompressRatio = 7, //留存率调整
       EAAT_CategoryRatio = 8, //类目归属调整
    };
    // 奖励类型
    public enum BonusType
    {
        EBT_NORMAL = 0, // 正常
        EBT_THUMP = 1, // 暴击
        EBT_CRIT = 2, // 补偿
        /// <summary>
        /// EBT_MAX is a count of the three real bonus types, not a bonus type itself. It must stay
        /// last if types are added.
        /// </summary>
        EBT_MAX=3,
    };

    // 频道类型
    public enum CHANNELTYPE
    {
       	CHANNEL_UNKNOW = 0,   //!unknown
        CHANNEL_PC_CLIENT = 2001, //2 pc客户端
        CHANNEL_WEB_FLASH = 2002, //3 flash网页
        CHANNEL_WEB_H5 = 2003,    //4 HTML5网页
        CHANNEL_IOS = 2004,       //5 IOS
        CHANNEL_ANDROID = 2005,   //6 ANDROID
        CHANNEL_IPAD = 2006,	//7 HTML5 iPad
        CHANNEL_APP_H5 = 2007,	//8 h5嵌入用户自有APP
        CHANNEL_DALDEVIO = 2008,	 //9 客户端，集成大部分业务sdk的直播应用场景
    };

    /////广告相关
    // 广告内容类型
    public enum AdType
    {
       QR             = 1,         //二维码
       LITTLE_IMAGE   = 2,         //小图
       MIDDLE_IMAGE   = 3,         //中图
       BIG_IMAGE      = 4,         //大图
       BANNER_IMAGE   = 5,         //Banner图
       VIDEO          = 6,         //视频
       CUSTOM_IMAGE   = 98,        //自定义样式-图片
       CUSTOM_VIDEO   = 99,        //自定义样式-视频
       CUSTOM_WEBVIEW = 100        //自定义样式-Webview
    };

    // 广告流程状态
    public enum AdvertStatus
    {
        AdvertStatus_PrePublish = 0, //预发布
        AdvertStatus_OnLine     = 1, //上线
        AdvertStatus_OffLine    = 2, //下线
        AdvertStatus_OutTime    = 3, //过期
    };

    //广告布局类型
    public enum AdShowType
    {
        BANNER  = 1,    //悬浮
        XFQ     = 2,    //自定义
        CBANNER = 3,    //常驻
        AD_TIME = 4,    //弹窗
    };


    /////屏幕水印
    public enum AppGetPackageWaterRspCode
    {
        AGPW_OK = 0,
        AGPW_MonthErr = 1,
        AGPW_OtherErr = 2,
    };

    /////举报平台
    /// <summary>
    /// 举报审核证据类型
    /// </summary>
    public enum AuditProofTypeEnum
    {
        APTE_PIC = 1,  // 图片
        APTE_VIDEO = 2,  // 视频
        APTE_AUDIO = 3, // 录音
        APTE_TEXT = 4,  // 文本
    };

    /// <summary>
    /// 举报审核处罚等级
    /// </summary>
    public enum AuditPunishLevelEnum
    {
        APLE_A = 1,  // 超高危
        APLE_B = 2,  // 严重
        APLE_C = 3,  // 一般
        APLE_TS = 4,  // 提示
    };

    /// <summary>
    /// 举报审核处罚来源
    /// </summary>
    public enum AuditPunishSourceEnum
    {
        APSE_INSPECTION = 1,  // 巡检
        APSE_SYSTEM = 2,  // 系统
        APSE_REPORTED = 3,  // 被举报
        APSE_DIRECT = 4,  // 直接添加
    };

    /// <summary>
    /// 举报审核接口错误码
    /// </summary>
    public enum AuditResponseCodeEnum
    {
        /// <summary>
        /// Only 0 is success. Any nonzero response is treated as an error.
        /// </summary>
        ARCE_SUCCESS = 0,  // 成功
        ARCE_ERROR = 1,  // 未知错误
    };

    /// <summary>
    /// 举报平台预计动作执行枚举
    /// </summary>
    public enum AuditExpectedPunishActionResultEnum
    {
        AEPARE_SUCCES = 1,  // 成功
        AEPARE_FAILED = 2,  // 失败
        AEPARE_IGNORED = 3,  // 忽略
    };

    /// <summary>
    /// 举报平台预计动作类型枚举
    /// </summary>
    public enum AuditExpectedPunishActionType
    {
        AEPAT_WARN = 1,  // 警告
        AEPAT_MASK = 2,  // 禁言
        AEPAT_KILL = 3,  // 封禁
    };

    /// <summary>
    /// 举报平台视频类型枚举
    /// </summary>
    public enum AuditMediaType
    {
        AMT_WEB = 1,  // WEB视频
        AMT_M3U8 = 2,  // M3U8格式视频
        AMT_FLV = 3,  // FLV格式视频
    };

    /// <summary>
    /// 举报平台视频来源枚举
    /// </summary>
    public enum AuditReplayStreamType
    {
        ARST_URL = 1,  // 游戏画面URL
        ARST_ALIRECORD = 2,  //阿里回看地址
    };
}
