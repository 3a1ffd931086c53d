namespace ZENTERIX
{
    /// <summary>
    /// 主动指令类型
    /// </summary>
    public enum CWS_IDTYPE
    {
        /// <summary>
        /// 频道ID
        /// </summary>
        IDT_TCID,
        /// <summary>
        /// 子频道ID
        /// </summary>
        IDT_SCID,
        /// <summary>
        /// 用户ID
        /// </summary>
        IDT_UID,
        /// <summary>
        /// 厅号
        /// </summary>
        IDT_BJGH
    };

    /// <summary>
    /// 主动指令操作
    /// </summary>
    public enum CWS_OperType
    {
        /// <summary>
        /// 增加指令
        /// </summary>
        OT_ADD,
        /// <summary>
        /// 删除指令
        /// </summary>
        OT_DEL,
        /// <summary>
        /// 修改指令(暂不支持本操作)
        /// </summary>
        OT_MODIFY
    };

    /// <summary>
    /// 函数处理返回值
    /// </summary>
    public enum CP_ERRORCODE
    {
        /// <summary>
        /// 系统错误
        /// </summary>
        CPEC_SYSTEMERR = -1,
        /// <summary>
        /// 操作成功
        /// </summary>
        CPEC_OK = 0,
        /// <summary>
        /// 不明确的失败返回
        /// </summary>
        CPEC_UNKOWN = 1,
        /// <summary>
        /// 客户端问题引起的失败
        /// </summary>
        CPEC_MYCLIENT = 2,
        /// <summary>
        /// 内存分配失败
        /// </summary>
        CPEC_NOMEMORY = 4,
        /// <summary>
        /// 没有权限
        /// </summary>
        CPEC_PERMISSIONDENIED = 5,
        /// <summary>
        /// 客户端ID错误（主频道）
        /// </summary>
        CPEC_NOCLIENTID = 6,
        /// <summary>
        /// 找不到Group ID（子频道）
        /// </summary>
        CPEC_NOSHARD = 7,
        /// <summary>
        /// 权限不够
        /// </summary>
        CPEC_NOENOUGH = 8,
        /// <summary>
        /// 参数不合法/数据不合法
        /// </summary>
        CPEC_INVALID = 9,
        /// <summary>
        /// 失败     
        /// </summary>
        CPEC_FAILED = 10,
        /// <summary>
        /// 找不到对应的资源/物品
        /// </summary>
        CPEC_NOTFOUND = 11,
        /// <summary>
        /// 参数错误
        /// </summary>
        CPEC_PARAMERROR = 100,
        /// <summary>
        /// 道具已过期
        /// </summary>
        CPEC_ITEM_EXPIRED = 101,
        /// <summary>
        /// 道具不足
        /// </summary>
        CPEC_NOT_ENOUGH = 102,
        /// <summary>
        /// 使用道具错误
        /// </summary>
        CPEC_USEITEM_ERR = 103,
        /// <summary>
        /// 道具获取错误
        /// </summary>
        CPEC_GET_ITEM_ERR = 104,
        /// <summary>
        /// 道具获取超了
        /// </summary>
        CPEC_ITEM_OVERFLOW = 105,
        /// <summary>
        /// 需要部分成功
        /// </summary>
        CPEC_NOTALLSUCC = 106,
        /// <summary>
        /// 重复下单
        /// </summary>
        CPEC_REORDER = 107,
        /// <summary>
        /// Values 108 to 110 continue the contiguous block of error codes between 107 and 111.
        /// </summary>
        CPEC_ORDERINVALID = 108,
        CPEC_DELITEM_ERR = 109,
        CPEC_TRAN_TIMEOUT = 110,
        /// <summary>
        /// 道具使用类型无效
        /// </summary>
        CPEC_USE_TYPE_INVALID = 111,
        /// <summary>
        /// 道具侠订单不存在
        /// </summary>
        CPEC_ORDER_NOT_FOUND = 913,

        /// <summary>
        /// 充值失败
        /// </summary>
        CPEC_RECHARDFAILED = 20001,
        /// <summary>
        /// 返回有重复充值
        /// </summary>
        CPEC_RECHARGEAGAIN = 30001,
        /// <summary>
        /// 返回内部有重复使用
        /// </summary>
        CPEC_USEAGAIN = 30002,
        /// <summary>
        /// 账号在黑名单里
        /// </summary>
        CPEC_USERINBLACKLIST = 30003,
        /// <summary>
        ///  道具不存在
        /// </summary>
        CPEC_STORAGE_NOT_EXIST = 40001,
        /// <summary>
        /// 道具过期
        /// </summary>
        CPEC_STORAGE_NOT_PASSED = 40002,

        /// <summary>
        /// token校验失败
        /// </summary>
        CPEC_FAIL_TOKEN_VERIFY = 30004

    };

    /// <summary>
    /// 活动类型
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// 通过活动来加入活动
        /// </summary>
        AT_ACTIVITY = 0,
        /// <summary>
        /// 通过频道来加入活动
        /// </summary>
        AT_CHANNEL,
        /// <summary>
        /// 通过主播来加入活动
        /// </summary>
        AT_PRESENTER
    }

    /// <summary>
    /// 活动状态类型
    /// </summary>
    public enum ActivityStatusType
    {
        /// <summary>
        /// 活动预热
        /// </summary>
        WARM_UP_TYPE = 1,
        /// <summary>
        /// 活动开始（主播报名结束）
        /// </summary>
        BEGIN_TYPE,
        /// <summary>
        /// 监控（主播进程播放视频）
        /// </summary>
        MONSTOR_TYPE,
        /// <summary>
        /// 活动开始发奖
        /// </summary>
        BONUS_TYPE,
        /// <summary>
        /// 活动结束
        /// </summary>
        END_TYPE
    }

    /// <summary>
    /// 奖励类型
    /// </summary>
    public enum BonusType
    {
        /// <summary>
        /// 正常点击数
        /// </summary>
        EBT_NORMAL = 0, 
        /// <summary>
        /// 暴击
        /// </summary>
        EBT_THUMP,
        /// <summary>
        /// 会心一击
        /// </summary>
        EBT_CRIT,
        /// <summary>
        /// Equals 3, the number of bonus kinds defined above. It serves as a bound, not a bonus
        /// kind of its own.
        /// </summary>
        EBT_MAX
    
    }

    //审核底层协议
    //==============================================================
    /// <summary>
    /// 处罚状态
    /// </summary>
    public enum AuditExpectedPunishActionResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        AEPARE_SUCCES = 1,

        /// <summary>
        /// 失败
        /// </summary>
        AEPARE_FAILED = 2,    

        /// <summary>
        /// 忽略
        /// </summary>
        AEPARE_IGNORED = 3
    };

    /// <summary>
    /// 处罚方式
    /// </summary>
    public enum AuditExpectedPunishActionType
    {
        /// <summary>
        /// 警告
        /// </summary>
        AEPAT_WARN = 1,

        /// <summary>
        /// 屏蔽
        /// </summary>
        AEPAT_MASK = 2,

        /// <summary>
        /// 封停
        /// </summary>
        AEPAT_KILL = 3
    };

    /// <summary>
    /// 回放流 类型
    /// </summary>
    public enum AuditMediaType
    {
        /// <summary>
        /// mp4的WEB文件
        /// </summary>
        AMT_WEB = 1,

        /// <summary>
        /// M3U8文件
        /// </summary>
        AMT_M3U8 = 2,
        
        /// <summary>
        /// flv视频
        /// </summary>
        AMT_FLV = 3
    };

    /// <summary>
    /// 证据材料类型
    /// </summary>
    public enum AuditProofTypeEnum
    {
        /// <summary>
        /// 图片
        /// </summary>
        APTE_PIC = 1,
        /// <summary>
        /// 视频
        /// </summary>
        APTE_VIDEO = 2,
        /// <summary>
        /// 音频
        /// </summary>
        APTE_AUDIO = 3,
        /// <summary>
        /// 文本
        /// </summary>
        APTE_TEXT = 4
    };

    /// <summary>
    /// 处罚等级
    /// </summary>
    public enum AuditPunishLevelEnum
    {
        /// <summary>
        /// A类
        /// </summary>
        APLE_A = 1,
        /// <summary>
        /// B类
        /// </summary>
        APLE_B = 2,
        /// <summary>
        /// C类
        /// </summary>
        APLE_C = 3,
        /// <summary>
        /// 敏感词
        /// </summary>
        APLE_TS = 4
    };

    /// <summary>
    /// 执行结果
    /// </summary>
    public enum AuditResponseCodeEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        ARCE_SUCCESS = 0,

        /// <summary>
        /// 失败
        /// </summary>
        ARCE_ERROR = 1
    }

    /// <summary>
    /// 处罚来源
    /// </summary>
    public enum AuditPunishSourceEnum
    {
        /// <summary>
        /// 巡检
        /// </summary>
        APSE_INSPECTION = 1,
        /// <summary>
        /// 系统
        /// </summary>
        APSE_SYSTEM = 2,

        /// <summary>
        /// 用户举报
        /// </summary>
        APSE_REPORTED = 3,

        /// <summary>
        /// 机审
        /// </summary>
        APSE_DIRECT = 4
    };

    /// <summary>
    /// 回放 stream 类型
    /// </summary>
    public enum AuditReplayStreamType
    {
        ARST_URL = 1, //视频流url
        
        ARST_ALIRECORD = 2 //阿里录制类型
    };
    //==============================================================

    /// <summary>
    /// 重大活动端信息
    /// </summary>
    public enum CHANNELTYPE
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        CHANNEL_UNKNOW = 0,
        /// <summary>
        /// 电脑端无flash
        /// </summary>
        CHANNEL_PC_CLIENT = 2001,
        /// <summary>
        /// 电脑端有flash
        /// </summary>
        CHANNEL_WEB_FLASH = 2002,
        /// <summary>
        /// 电脑端h5
        /// </summary>
        CHANNEL_WEB_H5 = 2003,
        /// <summary>
        /// ios客户端（app/h5）
        /// </summary>
        CHANNEL_IOS = 2004,
        /// <summary>
        /// 安卓版
        /// </summary>
        CHANNEL_ANDROID = 2005,
        /// <summary>
        /// ipad客户端
        /// </summary>
        CHANNEL_IPAD = 2006,
        /// <summary>
        /// 移动端h5
        /// </summary>
        CHANNEL_APP_H5 = 2007,

        /// <summary>
        /// 自有客户端
        /// </summary>
        CHANNEL_DALDEVIO = 2008
    };

    /// <summary>
    /// 自定义直播素材类型
    /// </summary>
    public enum AdType
    {
        /// <summary>
        /// 通用二维码
        /// </summary>
        QR = 1,

        /// <summary>
        ///小图
        /// </summary>
        LITTLE_IMAGE = 2,

        /// <summary>
        /// 中图
        /// </summary>
        MIDDLE_IMAGE = 3,

        /// <summary>
        /// 大图
        /// </summary>
        BIG_IMAGE = 4,

        /// <summary>
        /// Banner
        /// </summary>
        BANNER_IMAGE = 5,

        /// <summary>
        /// 上传视频
        /// </summary>
        VIDEO = 6,
        /// <summary>
        /// 自定义二维
        /// </summary>
        CUSTOM_IMAGE = 98,

        /// <summary>
        /// 自定义上传视频
        /// </summary>
        CUSTOM_VIDEO = 99,

        /// <summary>
        /// 自定义webview
        /// </summary>
        CUSTOM_WEBVIEW = 100

    };

    /// <summary>
    /// 广告类型
    /// </summary>
    public enum AdShowType
    {

        /// <summary>
        /// 广告 条
        /// </summary>
        BANNER = 1,
        /// <summary>
        /// 下方区和右侧区
        /// </summary>
        XFQ,
        /// <summary>
        /// 图片广告条
        /// </summary>
        CBANNER,
        /// <summary>
        /// 广告时间轴
        /// </summary>
        AD_TIME
    };

    /// <summary>
    /// 广告状态
    /// </summary>
    public enum AdvertStatus
    {
        /// <summary>
        /// 预发布
        /// </summary>
        AdvertStatus_PrePublish = 0,
        /// <summary>
        /// 已上线
        /// </summary>
        AdvertStatus_OnLine = 1,
        /// <summary>
        /// 已下线
        /// </summary>
        AdvertStatus_OffLine = 2,
        /// <summary>
        /// 过期
        /// </summary>
        AdvertStatus_OutTime = 3
    };

    /// <summary>
    /// 礼物包公会发送记录
    /// </summary>
    public enum AppGetPackageWaterRspCode
    {
        /// <summary>
        /// 正常
        /// </summary>
        AGPW_OK = 0,
        /// <summary>
        /// 已达到本月限额
        /// </summary>
        AGPW_MonthErr,
        /// <summary>
        /// 一般错误
        /// </summary>
        AGPW_OtherErr
    }

    /// <summary>
    /// 出席度类型
    /// </summary>
    public enum AttendeeAdjusterType
    {
        /// <summary>
        /// 直播时长
        /// </summary>
        EAAT_LiveTimeAttendee = 1,
        /// <summary>
        /// 收礼用户数
        /// </summary>
        EAAT_RevenueViewer = 2,
        /// <summary>
        /// 积分用户数
        /// </summary>
        EAAT_PointsViewer = 3,
        /// <summary>
        /// 主播自有礼物系数
        /// </summary>
        EAAT_PointsRatio = 4,
        /// <summary>
        /// 主播下的主播数
        /// </summary>
        EAAT_PresenterAttendee = 5,
        /// <summary>
        /// 主播下的主播用户数
        /// </summary>
        EAAT_PresenterViewer = 6,
        /// <summary>
        /// 收礼人数压缩比
        /// </summary>
        EAAT_CompressRatio = 7, //收礼人数压缩比
        /// <summary>
        /// 集中度系数
        /// </summary>
        EAAT_CategoryRatio = 8, //集中度系数
    };

    /// <summary>
    /// 领取邀请红包状态
    /// </summary>
    public enum CRInvStatus
    {
        /// <summary>
        /// 默认
        /// </summary>
        CRINV_DEFAULT = 0,
        /// <summary>
        /// 已同意
        /// </summary>
        CRINV_ACCEPT,
        /// <summary>
        /// 已拒绝
        /// </summary>
        CRINV_REJECT,
        /// <summary>
        /// 已完成（人数已满）
        /// </summary>
        CRINV_FINISH
    }

    /// <summary>
    /// 底bar游戏类型
    /// </summary>
    public enum BottomBarItemType
    {
        /// <summary>
        /// 无底bar
        /// </summary>
        BOTTOM_BAR_ITEM_NONE = 0,

        /// <summary>
        /// 礼物面板
        /// </summary>
        BOTTOM_BAR_ITEM_GIFT = 1,

        /// <summary>
        /// 快捷礼物
        /// </summary>
        BOTTOM_BAR_ITEM_QUICKGIFT = 2,

        /// <summary>
        /// 广告位
        /// </summary>
        BOTTOM_BAR_ITEM_AD = 3,

        /// <summary>
        /// 游戏横幅
        /// </summary>
        BOTTOM_BAR_ITEM_GAME = 4,

        /// <summary>
        /// VR直播间
        /// </summary>
        BOTTOM_BAR_ITEM_VR = 5,

        /// <summary>
        /// 购物车入口
        /// </summary>
        BOTTOM_BAR_ITEM_CART = 6,

        /// <summary>
        /// 粉丝团入口
        /// </summary>
        BOTTOM_BAR_ITEM_FANS = 7,

        /// <summary>
        /// 陪玩入口
        /// </summary>
        BOTTOM_BAR_ITEM_ACCOMPANY = 8,
    }
}
