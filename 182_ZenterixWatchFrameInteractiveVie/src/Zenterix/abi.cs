using Newtonsoft.Json;

namespace ZENTERIX
{
    /// <summary>
    /// 广告展示类型
    /// </summary>
    public enum AdShowType
    {
        /// <summary>
        /// 显示在展示位的滚动格数标准版气泡(用横幅位置数据 展示)
        /// </summary>
        BANNER = 1,
        /// <summary>
        /// 显示在展示位的行吟广告位（用小喇叭位置数据 展示，面积为自取9宫格）
        /// </summary>
        XFQ = 2,
        /// <summary>
        /// 70的完美气泡，占用1格展示位（用横幅位置数据 展示）
        /// </summary>
        CBANNER = 3,
        /// <summary>
        /// 占用横幅展示时长的气泡
        /// </summary>
        AD_TIME = 4,
    }

    /// <summary>
    /// 广告类型
    /// </summary>
    public enum AdType
    {
        /// <summary>
        /// 二维码广告
        /// </summary>
        QR = 1,

        /// <summary>
        /// 小图广告
        /// </summary>
        LITTLE_IMAGE = 2,

        /// <summary>
        /// 中图广告
        /// </summary>
        MIDDLE_IMAGE = 3,

        /// <summary>
        /// 大图广告
        /// </summary>
        BIG_IMAGE = 4,

        /// <summary>
        /// 横幅广告
        /// </summary>
        BANNER_IMAGE = 5,

        /// <summary>
        /// 视频广告
        /// </summary>
        VIDEO = 6,

        /// <summary>
        /// 自定义图片广告
        /// </summary>
        CUSTOM_IMAGE = 98,

        /// <summary>
        /// 自定义视频广告
        /// </summary>
        CUSTOM_VIDEO = 99,

    }

    /// <summary>
    /// 邀请状态
    /// </summary>
    public enum CRInvStatus
    {
        /// <summary>
        /// 默认状态(当前未接受，正在聊天)
        /// </summary>
        CRINV_DEFAULT = 0,

        /// <summary>
        /// 已经接受
        /// </summary>
        CRINV_ACCEPT = 1,

        /// <summary>
        /// 拒绝邀请
        /// </summary>
        CRINV_REJECT = 2,

        /// <summary>
        /// 聊天结束
        /// </summary>
        CRINV_FINISH = 3,

    }

    /// <summary>
    /// app广告模版id
    /// </summary>
    public enum EAdInfoTemplateId
    {
        /// <summary>
        /// app开屏
        /// </summary>
        E_APP_FLASH = 100,

        /// <summary>
        /// app顶部广告
        /// </summary>
        E_APP_TOP_BANNER = 101,

        /// <summary>
        /// app悬浮球广告
        /// </summary>
        E_APP_SUS_BALL = 102,

        /// <summary>
        /// app列表广告
        /// </summary>
        E_APP_MIDDLE_BANNER = 103,

        /// <summary>
        /// app下载区广告
        /// </summary>
        E_APP_AD_MOMENT_IMAGE = 104,

        /// <summary>
        /// app下载区视频广告
        /// </summary>
        E_APP_AD_MOMENT_VIDEO = 105,

        /// <summary>
        /// app下载视频播放页广告
        /// </summary>
        E_APP_AD_VIDEO_PAGE = 106,

        /// <summary>
        /// This continues the 100-based template id numbering after E_APP_AD_VIDEO_PAGE (106). The
        /// number is the protocol code, so renaming is harmless but renumbering changes which
        /// template is meant.
        /// </summary>
        E_APP_AD_MID_VID = 107,

        E_APP_AD_BALL = 108,

        /// <summary>
        /// This is the highest template id (109), and the ids run from 100 to 109 with no gaps. Any
        /// other number still casts to EAdInfoTemplateId without error but matches no named member.
        /// A switch on this enum reaches such a value only through its default branch.
        /// </summary>
        E_APP_AD_MID_PIC = 109,
    }

    /// <summary>
    /// 关键字联想的联想词类型
    /// </summary>
    public enum EAssociateWordType
    {
        /// <summary>
        /// 无联想
        /// </summary>
        EAWT_NONE = 0,

        /// <summary>
        /// 主播联想
        /// </summary>
        EAWT_PRESENTER = 1,

        /// <summary>
        /// 游戏联想
        /// </summary>
        EAWT_GAME = 2,

        /// <summary>
        /// 频道联想
        /// </summary>
        EAWT_CHANNEL = 3,
    }

    /// <summary>
    /// 勋章类型
    /// </summary>
    public enum EBadgeType
    {
        /// <summary>
        /// 个人勋章
        /// </summary>
        E_BADGE_TYPE_PERSONAL = 0,
        /// <summary>
        /// 家族勋章
        /// </summary>
        E_BADGE_TYPE_FAITH = 1,
    }
    /// <summary>
    /// 弹幕消息标签
    /// </summary>
    public enum ECommentTag
    {
        /// <summary>
        /// 主播红心弹幕（特殊弹幕）
        /// </summary>
        ECommentTagLike = 1,
    }

    /// <summary>
    /// 支付房间观看状态
    /// </summary>
    public enum EEnterPayLiveRoomStatus
    {
        /// <summary>
        /// 免费房间
        /// </summary>
        Enter_FreeRoom = 0,
        /// <summary>
        /// 未登录
        /// </summary>
        Enter_NoLoginIn = 1,
        /// <summary>
        /// 免费, 有时间
        /// </summary>
        Enter_FreeWithTime = 2,
        /// <summary>
        /// 有权限, 无时间
        /// </summary>
        Enter_FreeWithoutTime = 3,
        /// <summary>
        /// 已订阅
        /// </summary>
        Enter_Ordered = 4,
        /// <summary>
        /// 未订阅
        /// </summary>
        Enter_OrderNoPaid = 5,
        /// <summary>
        /// 订阅失效
        /// </summary>
        Enter_OrderIsExpired = 6,

    }

    /// <summary>
    /// 游戏竞猜统计结果集的类型
    /// </summary>
    public enum EGambleGameType
    {
        /// <summary>
        /// 用户竞猜
        /// </summary>
        EGambleGameType_Player = 0,
        /// <summary>
        /// 主播设置竞猜
        /// </summary>
        EGambleGameType_Admin = 1
    }

    /// <summary>
    /// 竞猜结算的状态
    /// </summary>
    public enum EGambleResettlementStats
    {
        /// <summary>
        /// 可取消结算
        /// </summary>
        kResettlementAvailable = 0,
        /// <summary>
        /// 结算完成
        /// </summary>
        kResettlementFinish = 1,
        /// <summary>
        /// 不可取消结算
        /// </summary>
        kResettlementForbid = 2,
        /// <summary>
        /// 正在结算
        /// </summary>
        kResettlementTDing = 3,
        /// <summary>
        /// 正在取消结算
        /// </summary>
        kResettlementGetbacking = 4,
        /// <summary>
        /// 取消结算成功
        /// </summary>
        kResettlementGetbackOK = 5
    }

    /// <summary>
    /// 游戏PK对方同意的请求错误类型
    /// </summary>
    public enum EGamePKInvitateRspType
    {
        /// <summary>
        /// 同意
        /// </summary>
        E_INVITATION_GAMEPK_ACCPECT = 0,
        /// <summary>
        /// 拒绝
        /// </summary>
        E_INVITATION_GAMEPK_REJECT = 1,
        /// <summary>
        /// 对方处于PK中
        /// </summary>
        E_INVITATION_GAMEPK_ING_ERR = 2,
        /// <summary>
        /// 对方处于下播状态
        /// </summary>
        E_INVITATION_GAMEPK_OFFLINE_ERR = 3,
        /// <summary>
        /// 对方直播不支持连麦
        /// </summary>
        E_INVITATION_GAMEPK_LINK_MIC_NOT_SUPPORTED_ERR = 4,
        /// <summary>
        /// 对方已经与其他主播连麦，暂时无法参加PK
        /// </summary>
        E_INVITATION_GAMEPK_LINKING_MIC_ERR = 5,
        /// <summary>
        /// 对方直播版本过低，无法PK
        /// </summary>
        E_INVITATION_GAMEPK_VERSION_ERR = 6,
        /// <summary>
        /// 邀请错误(main server原错误+点线异常)
        /// </summary>
        E_INVITATION_GAMEPK_OTHER_ERR = 7,
        /// <summary>
        /// 请求超时
        /// </summary>
        E_INVITATION_GAMEPK_TIMEOUT = 8,
    }

    /// <summary>
    /// PK的一些发生了的事件类型
    /// </summary>
    public enum EGamePKProgressEvent
    {
        /// <summary>
        /// 默认
        /// </summary>
        E_GAMEPK_PROGRESS_DEFAULT = 0,
        /// <summary>
        /// 击杀成功
        /// </summary>
        E_GAMEPK_PROGRESS_KILL_NORMAL = 1,
        /// <summary>
        /// 击杀失败(血量回血)
        /// </summary>
        E_GAMEPK_PROGRESS_KILL_BACKHP = 2,
    }

    /// <summary>
    /// PK的类型
    /// </summary>
    public enum EGamePKType
    {
        /// <summary>
        /// 普通PK
        /// </summary>
        E_GAME_PK_NORMAL = 0,
    }

    /// <summary>
    /// 邀请的类型
    /// </summary>
    public enum EInviteGamePKType
    {
        /// <summary>
        /// 发起邀请
        /// </summary>
        E_INVITE_GAME_PK = 0,
        /// <summary>
        /// 取消邀请
        /// </summary>
        E_CANCEL_INVITE_GAME_PK = 1,
    }

    /// <summary>
    /// 搜索关键字来源类型
    /// </summary>
    public enum EKeywordType
    {
        /// <summary>
        /// 输入
        /// </summary>
        KEYWORD_TYPE_INPUT = 0,

        /// <summary>
        /// 联想
        /// </summary>
        KEYWORD_TYPE_ASSOCIATIONAL = 1,

        /// <summary>
        /// 历史
        /// </summary>
        KEYWORD_TYPE_HISTORY = 2,

        /// <summary>
        /// 热词
        /// </summary>
        KEYWORD_TYPE_HOTKEY = 3,

        /// <summary>
        /// 热门话题
        /// </summary>
        KEYWORD_TYPE_HOTTOPIC = 4,
    }

    /// <summary>
    /// 直播间广告关闭方式
    /// </summary>
    public enum ELiveRoomAdvertiseCloseMethod
    {
        /// <summary>
        /// 倒计时关闭
        /// </summary>
        eAdsCloseByCountDown = 0,

        /// <summary>
        /// 点击关闭
        /// </summary>
        eAdsCloseByClick = 1,

        /// <summary>
        /// 不可关闭
        /// </summary>
        eAdsCloseDisabled = 2,

        /// <summary>
        /// 倒计时关闭，可点击
        /// </summary>
        eAdsCloseByCountDownClickable = 3,
    }

    /// <summary>
    /// 直播间广告显示的屏幕方向
    /// </summary>
    public enum ELiveRoomAdvertiseDisplayOrientation
    {
        /// <summary>
        /// 任意方向
        /// </summary>
        eAdsWhenAny = 0,

        /// <summary>
        /// 横屏
        /// </summary>
        eAdsWhenLandscape = 1,

        /// <summary>
        /// 竖屏
        /// </summary>
        eAdsWhenPortrait = 2,
    }

    /// <summary>
    /// 直播间广告显示位置
    /// </summary>
    public enum ELiveRoomAdvertiseDisplayPosition
    {
        /// <summary>
        /// 任意位置
        /// </summary>
        eAdsPosAnywhere = 0,

        /// <summary>
        /// 顶部
        /// </summary>
        eAdsPosTop = 1,

        /// <summary>
        /// app右上角
        /// </summary>
        eAdsPosAppTopRight = 2,
    }

    /// <summary>
    /// 直播间广告类型
    /// </summary>
    public enum ELiveRoomAdvertiseType
    {
        /// <summary>
        /// 图片
        /// </summary>
        eAdsTypeImage = 1,

        /// <summary>
        /// 空白
        /// </summary>
        eAdsTypeBlank = 5,

        /// <summary>
        /// 节目
        /// </summary>
        eAdsTypeProgram = 6,
    }

    /// <summary>
    /// 赛事轮次直播状态
    /// </summary>
    public enum EMatchRoundLiveState
    {
        /// <summary>
        /// 未开始
        /// </summary>
        EMRLS_NOTSTARTED = 0,

        /// <summary>
        /// 直播中
        /// </summary>
        EMRLS_INLIVE = 1,

        /// <summary>
        /// 回放
        /// </summary>
        EMRLS_REPLAY = 2,

        /// <summary>
        /// 已结束
        /// </summary>
        EMRLS_FINISHED = 3,
    }

    /// <summary>
    /// 4G加速的运营商类型
    /// </summary>
    public enum EMobile4GSpeedUpType
    {
        /// <summary>
        /// Codes start at 0, so an unassigned field or default(EMobile4GSpeedUpType) reads as
        /// E_UNI. There is no separate "unset" value to tell it apart.
        /// </summary>
        E_UNI = 0,

        E_TEL = 1,

        E_CNM = 2,

        /// <summary>
        /// Codes run 0 to 3 with no gaps. Any other integer still casts to this enum but matches no
        /// member.
        /// </summary>
        E_ALY = 3,
    }

    /// <summary>
    /// 搜索跳转的页签
    /// </summary>
    public enum EMobileSearchJumpTab
    {
        /// <summary>
        /// 找全部
        /// </summary>
        SEARCH_JUMP_TYPE_ALL = 0,

        /// <summary>
        /// 找用户
        /// </summary>
        SEARCH_JUMP_TYPE_USER = 1,

        /// <summary>
        /// 找游戏
        /// </summary>
        SEARCH_JUMP_TYPE_GAME = 2,

        /// <summary>
        /// 找直播
        /// </summary>
        SEARCH_JUMP_TYPE_LIVE = 3,

        /// <summary>
        /// 找视频
        /// </summary>
        SEARCH_JUMP_TYPE_VIDEO = 4,

        /// <summary>
        /// 搜文章
        /// </summary>
        SEARCH_JUMP_TYPE_ARTICLE = 5,

    }

    /// <summary>
    /// 返回的模板枚枚举
    /// </summary>
    public enum EMobileSearchResultTemplate
    {
        /// <summary>
        /// 其他
        /// </summary>
        SEARCH_RESULT_OTHER = 0,


        /// <summary>
        /// 赛事
        /// </summary>
        SEARCH_RESULT_MATCH = 1,

        /// <summary>
        /// 主播
        /// </summary>
        SEARCH_RESULT_PRESENTER = 2,

        /// <summary>
        /// 游戏
        /// </summary>
        SEARCH_RESULT_GAME = 3,

        /// <summary>
        /// 视频集合
        /// </summary>
        SEARCH_RESULT_VIDEOALBUM = 4,

        /// <summary>
        /// 英雄联盟英雄查询
        /// </summary>
        SEARCH_RESULT_HERO = 5,

    }

    /// <summary>
    /// 时刻抽奖活动状态
    /// </summary>
    public enum EMomentDrawStatus
    {
        /// <summary>
        /// 审核不通过
        /// </summary>
        E_MOMENTDRAWSTATUS_AUDIT_NOT_PASS = -1,

        /// <summary>
        /// 活动正在进行中
        /// </summary>
        E_MOMENTDRAWSTATUS_RUNING = 0,

        /// <summary>
        /// 活动结束
        /// </summary>
        E_MOMENTDRAWSTATUS_END = 1,
    }

    /// <summary>
    /// 时刻抽奖任务类型
    /// </summary>
    public enum EMomentDrawTask
    {
        /// <summary>
        /// 分享
        /// </summary>
        E_MOMENTDRAWTASK_SHARE = 1,

        /// <summary>
        /// 评论
        /// </summary>
        E_MOMENTDRAWTASK_COMMENT = 2,
    }

    /// <summary>
    /// 时刻抽奖参与类型
    /// </summary>
    public enum EMomentDrawType
    {
        /// <summary>
        /// 新活动通知所有用户
        /// </summary>
        E_MOMENTDRAWTYPE_ALL = 0,

        /// <summary>
        /// 新活动只通知订阅用户
        /// </summary>
        E_MOMENTDRAWTYPE_SUBSCRIBE = 1,
    }

    /// <summary>
    /// 时刻事件类型
    /// </summary>
    public enum EMomentEventType
    {
        /// <summary>
        /// 无
        /// </summary>
        E_MOMENTEVENT_NONE = 0,

        /// <summary>
        /// 发表
        /// </summary>
        E_MOMENTEVENT_POST = 1,

        /// <summary>
        /// 删除
        /// </summary>
        E_MOMENTEVENT_DEL = 2,

        /// <summary>
        /// 取消点赞
        /// </summary>
        E_MOMENTEVENT_FAVOR_DEL = 3,

        /// <summary>
        /// 点赞
        /// </summary>
        E_MOMENTEVENT_FAVOR_ADD = 4,

        /// <summary>
        /// 删除评论
        /// </summary>
        E_MOMENTEVENT_COMMENT_DEL = 5,

        /// <summary>
        /// 增加评论
        /// </summary>
        E_MOMENTEVENT_COMMENT_ADD = 6,

        /// <summary>
        /// 评论修改
        /// </summary>
        E_MOMENTEVENT_COMMENT_MOD = 7,

        /// <summary>
        /// 删除评论点赞
        /// </summary>
        E_MOMENTEVENT_COMMENT_FAVOR_DEL = 8,

        /// <summary>
        /// 增加评论点赞
        /// </summary>
        E_MOMENTEVENT_COMMENT_FAVOR_ADD = 9,

        /// <summary>
        /// 时刻正文修改
        /// </summary>
        E_MOMENTEVENT_CONTENT_MOD = 10,

        /// <summary>
        /// 时刻标题修改
        /// </summary>
        E_MOMENTEVENT_TITLE_MOD = 11,

        /// <summary>
        /// 视频标签修改
        /// </summary>
        E_MOMENTEVENT_VIDEO_TAG_MOD = 12,

        /// <summary>
        /// 视频被分享
        /// </summary>
        E_MOMENTEVENT_SHARE = 13,

        /// <summary>
        /// 审核通过
        /// </summary>
        E_MOMENTEVENT_AUDIT_PASS = 14,

        /// <summary>
        /// 审核中
        /// </summary>
        E_MOMENTEVENT_AUDIT_AUDITING = 15,

        /// <summary>
        /// 审核不通过
        /// </summary>
        E_MOMENTEVENT_AUDIT_FAIL = 16,

        /// <summary>
        /// 锁定
        /// </summary>
        E_MOMENTEVENT_AUDIT_LOCK = 17,

        /// <summary>
        /// 举报
        /// </summary>
        E_MOMENTEVENT_AUDIT_REPORT = 18,

        /// <summary>
        /// 评论审核通过
        /// </summary>
        E_MOMENTEVENT_AUDIT_COMMENT_PASS = 19,

        /// <summary>
        /// 评论审核中
        /// </summary>
        E_MOMENTEVENT_AUDIT_COMMENT_AUDITING = 20,

        /// <summary>
        /// 评论审核不通过
        /// </summary>
        E_MOMENTEVENT_AUDIT_COMMENT_FAIL = 21,

        /// <summary>
        /// 评论锁定
        /// </summary>
        E_MOMENTEVENT_AUDIT_COMMENT_LOCK = 22,

        /// <summary>
        /// 评论举报
        /// </summary>
        E_MOMENTEVENT_AUDIT_COMMENT_REPORT = 23,

    }

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum EMsgNoticeType
    {
        /// <summary>
        /// 房间交互
        /// </summary>
        MSGNOTICE_TYPE_ROOMCHAT = 0,

        /// <summary>
        /// 系统消息
        /// </summary>
        MSGNOTICE_TYPE_SYSMSG = 1,

        /// <summary>
        /// 系统交互(找谁PK)
        /// </summary>
        MSGNOTICE_TYPE_SYSCHAT = 2,

        /// <summary>
        /// 系统消息(动态订阅)
        /// </summary>
        MSGNOTICE_TYPE_SYSSUBSCRIBE = 3,
    }

    /// <summary>
    /// 准备的PK类型
    /// </summary>
    public enum EReadyGamePKType
    {
        /// <summary>
        /// 取消接收
        /// </summary>
        E_CANCEL_READY_GAME_PK = 1,

        /// <summary>
        /// 接收
        /// </summary>
        E_READY_GAME_PK = 2,
    }

    /// <summary>
    /// 赛事搜索跳转的页签
    /// </summary>
    public enum ESearchMatchJumpTab
    {
        /// <summary>
        /// 找弹幕
        /// </summary>
        SEARCH_MATCH_JUMP_CHAT = 1,

        /// <summary>
        /// 找视频
        /// </summary>
        SEARCH_MATCH_JUMP_VIDEO = 2,

        /// <summary>
        /// 找赛事
        /// </summary>
        SEARCH_MATCH_JUMP_MATCHROUND = 3,

        /// <summary>
        /// 找主播
        /// </summary>
        SEARCH_MATCH_JUMP_PRESENTER = 4,

        /// <summary>
        /// 找排行榜
        /// </summary>
        SEARCH_MATCH_JUMP_RANK = 5,

        /// <summary>
        /// 搜VIP包房
        /// </summary>
        SEARCH_MATCH_JUMP_VIP = 6,

    }

    /// <summary>
    /// 修改用户的profile的type
    /// </summary>
    public enum ESetUserProfileType
    {
        /// <summary>
        /// 三方信息设置/更新
        /// </summary>
        THIRD_SET = 0,
        /// <summary>
        /// 账户初始化信息
        /// </summary>
        HUYAUSER_INITIALIZE_SET = 1,
    }

    /// <summary>
    /// 分享文本 显示的类型
    /// </summary>
    public enum EShareType
    {
        /// <summary>
        /// 分享至小程序
        /// </summary>
        SHARE_TYPE_MINI_PROGRAM = 1,
        /// <summary>
        /// 分享至URL
        /// </summary>
        SHARE_TYPE_URL = 2,
        /// <summary>
        /// 分享至内部服务器
        /// </summary>
        SHARE_TYPE_PICTURE = 3,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 加速响应结果
    /// </summary>
    public enum ESpeedUpResCode
    {
        /// <summary>
        /// 开启失败
        /// </summary>
        SRC_FAIL = -1,

        /// <summary>
        /// 开启成功
        /// </summary>
        SRC_SUCCESS = 0,

        /// <summary>
        /// 重试
        /// </summary>
        SRC_RETRY = 1,

    }

    /// <summary>
    /// 加速开关状态
    /// </summary>
    public enum ESpeedUpStatus
    {
        /// <summary>
        /// 关闭
        /// </summary>
        SUS_OFF = -1,

        /// <summary>
        /// 开启
        /// </summary>
        SUS_ON = 0,

    }

    /// <summary>
    /// 游戏PK关闭的原因
    /// </summary>
    public enum EStopGamePKReason
    {
        /// <summary>
        /// 自动关闭
        /// </summary>
        E_STOP_GAMEPK_NORMAL = 0,
        /// <summary>
        /// 强制关闭（观众端关闭按钮）
        /// </summary>
        E_STOP_GAMEPK_FORCE = 1,
        /// <summary>
        /// 连麦失败
        /// </summary>
        E_STOP_GAMEPK_LINK_MIC_FAILED = 2,
        /// <summary>
        /// 其他
        /// </summary>
        E_STOP_GAMEPK_OTHER = 3,
    }

    /// <summary>
    /// 订阅支付房间结果
    /// </summary>
    public enum ESubscribePayLiveRoomStatus
    {
        /// <summary>
        /// 未登录
        /// </summary>
        Subscribe_NoLoginIn = 0,
        /// <summary>
        /// 已订阅
        /// </summary>
        Subscribe_HavePaidOrder = 1,
        /// <summary>
        /// 未订阅
        /// </summary>
        Subscribe_HaveNoPaidOrder = 2,
        /// <summary>
        /// 订阅成功
        /// </summary>
        Subscribe_Success = 3,
        /// <summary>
        /// 订阅异常
        /// </summary>
        Subscribe_Failure = 4,
        /// <summary>
        /// 订阅异常
        /// </summary>
        Subscribe_Offline = 5,
    }

    /// <summary>
    /// 进入视频列表的来源
    /// </summary>
    public enum ETopVideoListFromType
    {
        /// <summary>
        /// 默认
        /// </summary>
        ETopVideoListFromType_DEFAULT = 0,
        /// <summary>
        /// 动态列表
        /// </summary>
        ETopVideoListFromType_MOMENT = 1,
        /// <summary>
        /// 频道墙
        /// </summary>
        ETopVideoListFromType_PRESENTER = 2,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 临时改变透传数据类型
    /// </summary>
    public enum ETransDataType
    {
        /// <summary>
        /// 通知service切到后台
        /// </summary>
        kSecPresenterTurnBackGroundType = 1000109,

        /// <summary>
        /// 通知service切到前台
        /// </summary>
        kSecPresenterTurnForeGroundType = 1000110,


        /// <summary>
        /// 通知service LOL实时数据
        /// </summary>
        kSecPresenterLOLRealTimeDataType = 1000111,

        /// <summary>
        /// 通知service 音乐实时数据
        /// </summary>
        kSecPresenterSongRealTimeDataType = 1000112,

        /// <summary>
        /// 通知service 多游戏进程数量实时数据
        /// </summary>
        kSecPresenterProcessRealTimeDataType = 1000113,

        /// <summary>
        /// 主播端通知services虚拟偶像皮肤信息(服装)
        /// </summary>
        kSecPresenterVirtualIdolDataType = 1000114,

        /// <summary>
        /// Numbering jumps from 1000114 to 1000120, and nothing in between is named here. A value
        /// in that gap still casts to ETransDataType without error but matches no member. Every
        /// member is above 32767, so the enum must stay int-backed.
        /// </summary>
        kSecGameSendDataType = 1000120,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 表情显示位置
    /// </summary>
    public enum ExpressionEmoticonPackageType
    {
        /// <summary>
        /// 小表情
        /// </summary>
        ExpressionEmoticonPackageTypeSmall = 0,

        /// <summary>
        /// 大表情
        /// </summary>
        ExpressionEmoticonPackageTypeFrame = 1,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 主播等级
    /// </summary>
    public enum GiftLevel
    {
        /// <summary>
        /// 初级
        /// </summary>
        StreamerLevel_Junior = 1,

        /// <summary>
        /// 高级
        /// </summary>
        StreamerLevel_Advanced = 2,

        /// <summary>
        /// 大礼物
        /// </summary>
        StreamerLevel_BigGift = 3
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 排行榜类型
    /// </summary>
    public enum GuestRankType
    {
        /// <summary>
        /// 总榜
        /// </summary>
        E_ALL_RANK = 0,

        /// <summary>
        /// 真爱榜
        /// </summary>
        E_LOVE_RANK = 1,

        /// <summary>
        /// 屑粉榜
        /// </summary>
        E_DISS_RANK = 2
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 头部推广的宣传位枚举类型
    /// </summary>
    public enum LayoutType
    {
        /// <summary>
        /// 左上角
        /// </summary>
        TOP_LEFT_CORNER = 1,
        /// <summary>
        /// 顶部中央
        /// </summary>
        TOP_LINE_MIDPOINT = 2,
        /// <summary>
        /// 右上角
        /// </summary>
        TOP_RIGHT_CORNER = 3,
        /// <summary>
        /// 左下角
        /// </summary>
        BOTTOM_LEFT_CORNER = 4,
        /// <summary>
        /// 底部中央
        /// </summary>
        BOTTOM_LINE_MIDPOINT = 5,
        /// <summary>
        /// 右下角
        /// </summary>
        BOTTOM_RIGHT_CORNER = 6
    }

    /// <summary>
    /// 公会频道常用语
    /// </summary>
    public enum GuildType
    {
        /// <summary>
        /// 其他
        /// </summary>
        GT_QITA = 0,
        /// <summary>
        /// 普通公会
        /// </summary>
        GT_PUTONG = 1,
        /// <summary>
        /// 百金公会
        /// </summary>
        GT_BAIJIN = 2,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 上首页教唱游戏观众状态
    /// </summary>
    public enum MGGUGameStatus
    {
        /// <summary>
        /// 普通频道状态
        /// </summary>
        MGGU_STATUS_NONE = 0,
        /// <summary>
        /// 招募阶段 人未加满
        /// </summary>
        MGGU_CRUITING = 1,
        /// <summary>
        /// 游戏开始 开始教唱
        /// </summary>
        MGGU_DRIVING = 2,
    }

    /// <summary>
    /// 上首页教唱游戏观众用户状态
    /// </summary>
    public enum MGGUMaiInfo
    {
        /// <summary>
        /// 正常状态
        /// </summary>
        MGGU_NORMAL = 0,
        /// <summary>
        /// 禁言状态
        /// </summary>
        MGGU_SHUT_UP = 1,
        /// <summary>
        /// 断线状态
        /// </summary>
        MGGU_LOST_CONNET = 2,
        /// <summary>
        /// 主播提示禁言,主播提示禁止上麦
        /// </summary>
        MGGU_FORBIDDEN = 4,
        /// <summary>
        /// 提示用户关闭麦克风的消息
        /// </summary>
        MGGU_MIC_CLOSE = 8,
    }

    /// <summary>
    /// 上首页教唱游戏操作枚举
    /// </summary>
    public enum MGGUMicroAction
    {
        /// <summary>
        /// 上麦
        /// </summary>
        OPT_UP = 1,
        /// <summary>
        /// 下麦
        /// </summary>
        OPT_DOWN = 2,
        /// <summary>
        /// 用户请求关闭麦克风
        /// </summary>
        OPT_CLOSE_MICRO = 3,
        /// <summary>
        /// 用户请求打开麦克风
        /// </summary>
        OPT_OPEN_MICRO = 4,
        /// <summary>
        /// 踢人下麦
        /// </summary>
        OPT_TAKE_OFF = 11,
        /// <summary>
        /// 禁止上麦
        /// </summary>
        OPT_FORBID = 12,
        /// <summary>
        /// 解除禁止上麦
        /// </summary>
        OPT_RELIEVE_FORBID = 13,
        /// <summary>
        /// 禁言
        /// </summary>
        OPT_SHUT_UP = 14,
        /// <summary>
        /// 取消禁言
        /// </summary>
        OPT_STOP_SHUT_UP = 15
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 动态足彩返回的错误码
    /// </summary>
    public enum MatchDynamicCode
    {
        /// <summary>
        /// 内部错误
        /// </summary>
        MDCode_Error = -1,

        /// <summary>
        /// 成功
        /// </summary>
        MDCode_Succ = 0,

        /// <summary>
        /// 动态赔率过期
        /// </summary>
        MDCode_ErrDCache = 1,

        /// <summary>
        /// 花费不足
        /// </summary>
        MDCode_CostErr = 2,

        /// <summary>
        /// 竞猜已经结束
        /// </summary>
        MDCode_Ended = 3,

        /// <summary>
        /// 竞猜退款中
        /// </summary>
        MDCode_Rollbacking = 4,

        /// <summary>
        /// 竞猜已退款
        /// </summary>
        MDCode_Rollbacked = 5,

        /// <summary>
        /// 竞猜结算中
        /// </summary>
        MDCode_Settling = 6,

        /// <summary>
        /// 参数错误
        /// </summary>
        MDCode_ArgsErr = 904
    }

    /// <summary>
    /// 动态足彩排行类型
    /// </summary>
    public enum MatchDynamicRankType
    {
        /// <summary>
        /// 获得金
        /// </summary>
        MDRankType_Get = 0,

        /// <summary>
        /// 花费金
        /// </summary>
        MDRankType_Cost = 1,

        /// <summary>
        /// 战绩
        /// </summary>
        MDRankType_Rate = 2
    }

    /// <summary>
    /// 动态足彩结果
    /// </summary>
    public enum MatchDynamicResultFlag
    {
        /// <summary>
        /// 无
        /// </summary>
        MDRFlag_None = 0,

        /// <summary>
        /// 赢
        /// </summary>
        MDRFlag_Win = 1,

        /// <summary>
        /// 输
        /// </summary>
        MDRFlag_Lose = 2,

        /// <summary>
        /// 和
        /// </summary>
        MDRFlag_Tie = 3
    }

    /// <summary>
    /// 动态足彩状态
    /// </summary>
    public enum MatchDynamicState
    {
        /// <summary>
        /// 未开启
        /// </summary>
        MDState_None = 0,

        /// <summary>
        /// 结算中
        /// </summary>
        MDState_Settling = 1,

        /// <summary>
        /// 已结算
        /// </summary>
        MDState_Settled = 2,

        /// <summary>
        /// 退款中
        /// </summary>
        MDState_Rollbacking = 3,

        /// <summary>
        /// 已退款
        /// </summary>
        MDState_Rollbacked = 4
    }

    /// <summary>
    /// 动态足彩交易状态
    /// </summary>
    public enum MatchDynamicTransState
    {
        /// <summary>
        /// 购买支出
        /// </summary>
        MDTState_Cost = 0,

        /// <summary>
        /// 结算赢
        /// </summary>
        MDTState_SettleWin = 1,

        /// <summary>
        /// 结算输
        /// </summary>
        MDTState_SettleLose = 2,

        /// <summary>
        /// 结算平
        /// </summary>
        MDTState_SettleTie = 3,

        /// <summary>
        /// 退款赢
        /// </summary>
        MDTState_RollbackWin = 4,

        /// <summary>
        /// 退款输
        /// </summary>
        MDTState_RollbackLose = 5,

        /// <summary>
        /// 退款平
        /// </summary>
        MDTState_RollbackTie = 6,

        /// <summary>
        /// 重新结算赢
        /// </summary>
        MDTState_ReSettleWin = 7,

        /// <summary>
        /// 重新结算输
        /// </summary>
        MDTState_ReSettleLose = 8,

        /// <summary>
        /// 重新结算平
        /// </summary>
        MDTState_ReSettleTie = 9
    }
    /// <summary>
    /// 素材类型
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// Zero is the default value, so an unassigned MaterialType field reads as
        /// MaterialType_Default.
        /// </summary>
        MaterialType_Default = 0,           // 默认
        MaterialType_SpecialItem = 1      // 特殊图标
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 贵族特权属性状态
    /// </summary>
    public enum NobleAttrStatus
    {
        /// <summary>
        /// Zero is the default, so an unassigned status reads as LEVEL_NO_ATTR. ATTR_PROTECT (3)
        /// equals ATTR_NORMAL | ATTR_EXPRIE_SOON (1 | 2). That makes these plain codes to compare,
        /// not bit flags to combine.
        /// </summary>
        LEVEL_NO_ATTR   = 0,    // 未开启属性
        ATTR_NORMAL     = 1,    // 属性未使用
        ATTR_EXPRIE_SOON = 2,   // 属性即将过期
        ATTR_PROTECT    = 3,    // 属性上锁保护中
    }

    /// <summary>
    /// 贵族等级特权属性类型
    /// </summary>
    public enum NobleLevelAttrType
    {
        /// <summary>
        /// 未触发任何特殊属性
        /// </summary>
        NO_EXTRA_ATTR = 0,

        /// <summary>
        /// 至尊贵族
        /// </summary>
        SUPER_GOD = 66,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// No member has the value 0. So default(OpenApiCommonlyEventType), or a field that was never
    /// assigned, holds a value that matches no named event.
    /// </summary>
    public enum OpenApiCommonlyEventType
    {
        /// <summary>
        /// This is the only member, and its number is the code itself.
        /// </summary>
        kHighGradeUserSessionBeginEventType = 20000,    // 高价值用户开始一轮长链接会话
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 平台类型
    /// </summary>
    public enum Platform
    {
        /// <summary>
        /// 网页版
        /// </summary>
        PLATFORM_WEB = 1,

        /// <summary>
        /// iOS
        /// </summary>
        PLATFORM_IOS = 2,

        /// <summary>
        /// Android
        /// </summary>
        PLATFORM_ANDROID = 3,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 推广类型（生成推广链接的类型）
    /// </summary>
    public enum PromotionType
    {
        /// <summary>
        /// app下载
        /// </summary>
        PT_APP = 1,

        /// <summary>
        /// 其他网页（除了app下载单纯是跳转类型的网页）
        /// </summary>
        PT_WEB = 2,

    }
}
namespace ZENTERIX
{
    /// <summary>
    /// cmwap 用户充值限制信息返回检查code.
    /// </summary>
    public enum RechargeAmountCheckCode
    {
        // 检查通过,允许购买.
        kRaccSuccess = 0,

        // uid超过限制.
        kRaccOverLimit = 51002,

        //交易未完成,此时会推送本月上限到客户端.
        kRaccFailRecharge = 51003,

        // 其他异常.
        kRaccException = 51004,

        // 用户扣费异常导致commit交易,交易完成后，余额变正确了会推送一个本月上限和实际支付金额信息,
        // 否则弹出用户支付过程中余额异常的提示、.
        kRaccCommitEx = 51005,

        // 无效的 uid
        kRaccNoValid = 51001
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 活动分享来源
    /// </summary>
    public enum ShareFromType
    {
        /// <summary>
        /// 海上寻宝
        /// </summary>
        SFT_HaiShangXunBao = 1,
    }
}
namespace ZENTERIX
{
    /// <summary>
    /// 主播等级
    /// </summary>
    public enum StreamerLevel
    {
        /// <summary>
        /// 无
        /// </summary>
        StreamerLevel_Default = 0,

        /// <summary>
        /// 普挑
        /// </summary>
        StreamerLevel_Ordinary = 1,

        /// <summary>
        /// 特挑
        /// </summary>
        StreamerLevel_Special = 2
    }
}
namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    /// <summary>
    /// 小时榜Item展示类型
    /// </summary>
    public enum HourRankItemType
    {
        /// <summary>
        /// 当前主播所在榜单
        /// </summary>
        kCurrentPresenterRank   = 1,
        /// <summary>
        /// 普通小时榜展示
        /// </summary>
        kCommonRank             = 2,
    }
}
