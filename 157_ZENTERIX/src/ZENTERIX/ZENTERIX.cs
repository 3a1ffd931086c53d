namespace ZENTERIX
{
   /// <summary>
   /// 动态任务类型
   /// </summary>
   public enum EMomentDrawTask
   {
      /// <summary> 分享 </summary>
      E_MOMENTDRAWTASK_SHARE = 1,
      /// <summary> 评论 </summary>
      E_MOMENTDRAWTASK_COMMENT = 2,
   }
   /// <summary>
   /// The numbers are exchanged with the service as they stand. Renumbering a member changes what
   /// is sent and how received values map back.
   /// </summary>
   public enum EMomentDrawType
   {
      E_MOMENTDRAWTYPE_ALL = 0,
      E_MOMENTDRAWTYPE_SUBSCRIBE = 1,
   }
   /// <summary>
   /// These codes come in pushed events. An unlisted number still casts to this enum without error,
   /// so a switch over it needs a default branch.
   /// </summary>
   public enum EMomentEventType
   {
      /// <summary>
      /// Zero is the default value of the enum, so an uninitialised field reads as NONE rather than
      /// as any real event.
      /// </summary>
      E_MOMENTEVENT_NONE = 0,
      E_MOMENTEVENT_POST = 1,
      E_MOMENTEVENT_DEL = 2,
      E_MOMENTEVENT_FAVOR_DEL = 3,
      E_MOMENTEVENT_FAVOR_ADD = 4,
      E_MOMENTEVENT_COMMENT_DEL = 5,
      E_MOMENTEVENT_COMMENT_ADD = 6,
      E_MOMENTEVENT_COMMENT_MOD = 7,
      E_MOMENTEVENT_COMMENT_FAVOR_DEL = 8,
      E_MOMENTEVENT_COMMENT_FAVOR_ADD = 9,
      /// <summary>动态修改内容 </summary>
      E_MOMENTEVENT_CONTENT_MOD = 10,
      /// <summary>动态修改标题 </summary>
      E_MOMENTEVENT_TITLE_MOD = 11,
      /// <summary>动态修改视频标签 </summary>
      E_MOMENTEVENT_VIDEO_TAG_MOD = 12,
      /// <summary>
      /// Share sits between the edit events and the audit events. Keep its value at 13 when adding
      /// members nearby.
      /// </summary>
      E_MOMENTEVENT_SHARE = 13,
      /// <summary>动态审核通过 </summary>
      E_MOMENTEVENT_AUDIT_PASS = 14,
      /// <summary>动态审核中 </summary>
      E_MOMENTEVENT_AUDIT_AUDITING = 15,
      /// <summary>动态审核失败 </summary>
      E_MOMENTEVENT_AUDIT_FAIL = 16,
      /// <summary>动态被禁止访问 </summary>
      E_MOMENTEVENT_AUDIT_LOCK = 17,
      /// <summary>
      /// Post audit states run 14 to 18 and the matching comment audit states run 19 to 23, five
      /// apart. Code that pairs them by offset relies on both blocks keeping this order.
      /// </summary>
      E_MOMENTEVENT_AUDIT_REPORT = 18,
      /// <summary>动态评论审核通过 </summary>
      E_MOMENTEVENT_AUDIT_COMMENT_PASS = 19,
      /// <summary>动态评论审核中 </summary>
      E_MOMENTEVENT_AUDIT_COMMENT_AUDITING = 20,
      /// <summary>动态评论审核失败 </summary>
      E_MOMENTEVENT_AUDIT_COMMENT_FAIL = 21,
      E_MOMENTEVENT_AUDIT_COMMENT_LOCK = 22,
      /// <summary>动态评论被举报 </summary>
      E_MOMENTEVENT_AUDIT_COMMENT_REPORT = 23,
      /// <summary>
      /// Step-on and top events come in delete/add pairs like the favor events. Here delete holds
      /// the lower number (24 before 25), as in 3/4 and 8/9.
      /// </summary>
      E_MOMENTEVENT_STEPON_DEL = 24,
      E_MOMENTEVENT_STEPON_ADD = 25,
      /// <summary>
      /// For top the order is reversed: add is 26 and delete is 27.
      /// </summary>
      E_MOMENTEVENT_TOP_ADD = 26,
      E_MOMENTEVENT_TOP_DEL = 27,
      /// <summary>动态修改 </summary>
      E_MOMENTEVENT_MODIFY = 28,
      /// <summary>动态作者修改 </summary>
      E_MOMENTEVENT_MODIFY_AUTHOR = 29,
      /// <summary>
      /// The highest event value so far. New events should take numbers above 30.
      /// </summary>
      E_MOMENTEVENT_VOTE = 30,
   }
   /// <summary>
   /// 动态详情页请求参数：指示请求动态，是来自默认场景，还是直播间的动态插卡场景（这个场景需要在前面 append 一条直播间详情内容）
   /// </summary>
   public enum EMomentListItemReqFromType
   {
      /// <summary>
      /// Zero is the default value, so a request that never sets this field asks for the default
      /// scene.
      /// </summary>
      E_MOMENT_ITEM_FROM_DEFAULT = 0,
      /// <summary>
      /// The live room insert scene needs a live room entry added before the list. This value alone
      /// asks for that.
      /// </summary>
      E_MOMENT_ITEM_FROM_LIVE_ROMM_INSERT = 1,
   }
   /// <summary>
   /// 排序动态详情,目前包括：发帖时间排序
   /// </summary>
   public enum EMomentOrderType
   {
      /// <summary>
      /// START and END are range markers, not orders. The only real order is TIME_DESC at 0, and a
      /// valid order satisfies START &lt; value &lt; END.
      /// </summary>
      MOT_START = -1,
      MOT_TIME_DESC = 0,
      /// <summary>
      /// END is fixed at 30 rather than one past the last order. This leaves room for new orders
      /// between 1 and 29 without moving the bound.
      /// </summary>
      MOT_END = 30,
   }
   /// <summary>
   /// 点赞场景
   /// </summary>
   public enum EMomentScene
   {
      /// <summary>
      /// Scene values are a block starting at 10031 and rising by one per scene. Append new scenes
      /// at 10042 and above.
      /// </summary>
      FROM_HUCHESQUARE = 10031,
      FROM_LIVEROOM_RCMD = 10032,
      FROM_LIVEROOM_HOT = 10033,
      FROM_SEARCH = 10034,
      FROM_SUBSCRIBE = 10035,
      FROM_PERSONALHOMEPAGE = 10036,
      FROM_PERSONALHOMEPAGE_DISCUSS = 10037,
      FROM_SQUARE_TOPIC = 10038,
      /// <summary>游戏赛季区 </summary>
      FROM_GAMESEASON_DISCUSS = 10039,
      FROM_SUBSCRIBE_MINE_LIST = 10040,
      /// <summary>比赛专区 </summary>
      FROM_MATCH_ZONE = 10041,
   }
   /// <summary>
   /// Zero is the default, so a vote with no style set is shown in the default style.
   /// </summary>
   public enum EMomentVoteShowStyle
   {
      E_MOM_VOTE_STYLE_DEFAULT = 0,
      E_MOM_VOTE_STYLE_MATCH_BATTLE = 1,
   }
   /// <summary>
   /// 水平排列或垂直排列
   /// </summary>
   public enum EMsgCommActionExpand
   {
      EMsgCommActionExpand_Horizontal = 0,
      EMsgCommActionExpand_Vertical = 1,
   }
   public enum EMsgCommActionLayout
   {
      /// <summary>原样 </summary>
      EMsgCommActionLayout_Defalut = 0,
      /// <summary>icon和标题左右结构 </summary>
      EMsgCommActionLayout_Horizontal = 1,
      /// <summary>icon和标题上下结构 </summary>
      EMsgCommActionLayout_Vertical = 2,
   }
   /// <summary>
   /// The message kinds are not a continuous range. 0 to 13 are ordinary kinds, then RECALL jumps
   /// to 99 and another kind to 200. Code that checks a range must allow for these gaps.
   /// </summary>
   public enum EMsgDataType
   {
      /// <summary>公共类型 </summary>
      EMSGDATATYPE_COMM = 0,
      /// <summary>动态通知类型 </summary>
      EMSGDATATYPE_MOMNOTIFY = 1,
      /// <summary>好友私聊通知消息(已废弃) </summary>
      EMSGDATATYPE_SESSIONNOTIFY = 2,
      /// <summary>分享类型 </summary>
      EMSGDATATYPE_SHARE = 3,
      /// <summary>私聊主陪 </summary>
      EMSGDATATYPE_ACCOMPANY = 4,
      /// <summary>动态通知类型,新版本结构 </summary>
      EMSGDATATYPE_MOMNOTIFY2 = 5,
      /// <summary>
      /// The name of this member is kept as written, and its value 6 must stay reserved.
      /// </summary>
      EMSGDATATYPE_SESSIONNOTIFY_XXXXXXXXXX = 6,
      /// <summary>好友私聊富文本消息 </summary>
      EMSGDATATYPE_SESSIONNOTIFY_COMPLEX_TYPE = 7,
      /// <summary>图片类型 </summary>
      EMSGDATATYPE_PICTURE = 8,
      /// <summary>语音类型 </summary>
      EMSGDATATYPE_VOICE = 9,
      /// <summary>
      /// Fill new message kinds from 14 upward. 99 and 200 are already taken.
      /// </summary>
      EMSGDATATYPE_NOTIFICATION = 10,
      /// <summary>观影室聊天室消息 </summary>
      EMSGDATATYPE_WATCHROOMEVENT = 11,
      /// <summary>私聊电话 </summary>
      EMSGDATATYPE_PRIVATECALL = 12,
      /// <summary>馨语便签 </summary>
      EMSGDATATYPE_MFLOVENOTE = 13,
      /// <summary>撤回 </summary>
      EMSGDATATYPE_RECALL = 99,
      /// <summary>
      /// 200 lies well outside the other message kinds. Code that indexes a table by message kind
      /// must not assume every value is below 100.
      /// </summary>
      EMSGDATATYPE_CGMOMENT = 200,
   }
   /// <summary>
   /// NOTIFY is 1, so 0 means no flag is set.
   /// </summary>
   public enum EMsgFlagType
   {
      EMSGFLAGTYPE_NOTIFY = 1,
   }
   /// <summary>
   /// Zero is a real notice type here, the room chat. An unset field therefore reads as room chat,
   /// not as "none".
   /// </summary>
   public enum EMsgNoticeType
   {
      MSGNOTICE_TYPE_ROOMCHAT = 0,
      MSGNOTICE_TYPE_SYSMSG = 1,
      MSGNOTICE_TYPE_SYSCHAT = 2,
      MSGNOTICE_TYPE_SYSSUBSCRIBE = 3,
      MSGNOTICE_TYPE_AC_CREATE_ORDER = 4,
   }
   /// <summary>
   /// Zero is the plain text default, so a complex message that leaves this unset is shown as text.
   /// </summary>
   public enum EMsgSessionNotifyComplexType
   {
      /// <summary>里面是普通文字类型 </summary>
      EMsgSessionNotifyComplexType_DEFAULT = 0,
      /// <summary>身份卡消息 </summary>
      EMsgSessionNotifyComplexType_ACGameIdCard = 1,
      EMsgSessionNotifyComplexType_ACFindMaster = 2,
   }
   public enum EMsgShareDataType
   {
      EMSGSHARE_MOMENT = 1,
   }
   /// <summary>
   /// The two withdrawn states, 98 and 99, are separate values. Test for both when deciding whether
   /// to hide a message.
   /// </summary>
   public enum EMsgStatus
   {
      EMSGSTATUS_OK = 0,
      /// <summary>
      /// RECALL in the message status and in EMsgDataType share the value 99.
      /// </summary>
      EMSGSTATUS_REVOKE = 98,
      EMSGSTATUS_RECALL = 99,
   }
   /// <summary>
   /// Zero stands for an unknown terminal, so an unset field is never read as a real client type.
   /// </summary>
   public enum EMsgTermType
   {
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
      /// <summary>
      /// The members ending in _1 and _2 are separate terminals with their own numbers, not aliases
      /// of the base names.
      /// </summary>
      MSGTERM_MOB_IPHONE_1 = 11,
      MSGTERM_MOB_ADR_1 = 12,
      MSGTERM_MOB_PC_1 = 13,
      MSGTERM_MOB_PC_2 = 14,
   }
   /// <summary>
   /// Zero is the none value, so multi-stream is off unless one of the three methods is set.
   /// </summary>
   public enum EMultiStreamEnableMethod
   {
      E_EABLEMULTISTREAM_NULL = 0,
      E_EABLEMULTISTREAM_BIGGAMEPLAYER_LEVEL = 1,
      E_EABLEMULTISTREAM_HD_CONSUME_CARD = 2,
      E_EABLEMULTISTREAM_FREE_LIMIT = 3,
   }
   /// <summary>
   /// 管理员操作
   /// </summary>
   public enum EMutedAction
   {
      /// <summary>
      /// Zero is a real action here, mute speak. A default-initialised action therefore mutes
      /// rather than doing nothing.
      /// </summary>
      EMA_MuteSpeak = 0,
      EMA_AddBlackList = 1,
      EMA_MuteIP = 2,
      EMA_DeleteVedioBarrage = 3,
      EMA_DeleteVedioComment = 4,
      EMA_Warning = 5,
   }
   /// <summary>
   /// 账户禁言类型
   /// </summary>
   public enum EMutedType
   {
      /// <summary>
      /// Zero is the none value, so an account with no set mute type reads as not muted.
      /// </summary>
      EMT_NULL = 0,
      /// <summary>全局禁言 </summary>
      EMT_GLOBAL = 1,
      /// <summary>pid禁言 </summary>
      EMT_PID = 2,
      /// <summary>黑名单 </summary>
      EMT_BLACKLIST = 3,
      /// <summary>禁言倒计时 </summary>
      EMT_SPEAKCD = 4,
      /// <summary>一般禁言 </summary>
      EMT_NORAMALNOSEAK = 5,
      /// <summary>IP </summary>
      EMT_IP = 6,
      EMT_IGNORE = 7,
   }
   /// <summary>
   /// log上报枚举
   /// </summary>
   public enum ENodeChangeReason
   {
      /// <summary>网络失败 </summary>
      ECR_NET_FAILED = 0,
      /// <summary>线路阻断 </summary>
      ECR_NET_BLOCK = 1,
   }
   /// <summary>
   /// The values skip 1, so only 0 and 2 are defined. A cast of 1 gives a value with no member
   /// name.
   /// </summary>
   public enum EOfficialId
   {
      /// <summary>官方竞猜 </summary>
      CP_GAMBLEOFFICIAL = 0,
      CP_HUYATEXASOFFICIAL = 2,
   }
   /// <summary>
   /// 开播错误码
   /// </summary>
   public enum EOpenRtmpErrCode
   {
      /// <summary>无效验证参数 </summary>
      INVALID_KEY = 100000,
      /// <summary>主播认证失败 </summary>
      PRESENTER_AUTH_FAILED = 100001,
      /// <summary>主播已经在直播 </summary>
      PRESENTER_LIVING = 100002,
      /// <summary>参数鉴权失败 </summary>
      VERIFY_FAILED = 100003,
      /// <summary>服务器出错 </summary>
      SERVER_ERROR = 100009,
      /// <summary>依赖服务器出错 </summary>
      RELYON_SERVER_ERROR = 100010,
      /// <summary>无可用推流地址 </summary>
      NO_RTMP_ADDR = 100011,
   }
   public enum EOper
   {
      /// <summary>增加 </summary>
      INCR = 1,
      /// <summary>降低 </summary>
      DECR = 2,
   }
   public enum EOperateCollectionType
   {
      /// <summary>收藏 </summary>
      E_OPERATE_COLLECTION_ADD = 1,
      /// <summary>取消收藏 </summary>
      E_OPERATE_COLLECTION_CANCEL = 2,
   }
   /// <summary>
   /// Zero is the none value, so gift types start at 1.
   /// </summary>
   public enum EPKGiftType
   {
      EPK_GIFT_NONE = 0,
      EPK_GIFT_WHITE_BEAN = 1,
      EPK_GIFT_GOLD_BEAN = 2,
      EPK_GIFT_MENG = 3,
      EPK_GIFT_BA = 4,
      EPK_GIFT_LANG = 5,
   }
   /// <summary>
   /// PK 流程方式
   /// </summary>
   public enum EPKModeType
   {
      E_PK_NORMAL = 0,
      E_PK_VIRTUAL = 1,
   }
   /// <summary>
   /// PK玩法
   /// </summary>
   public enum EPKType
   {
      /// <summary>平时PK模式 </summary>
      E_PK_COMMON = 0,
      /// <summary>颜值PK </summary>
      E_PK_FACE = 1,
   }
   /// <summary>
   /// Zero means free. An unset pay type therefore reads as a free payment, not as an error.
   /// </summary>
   public enum EPayType
   {
      PAY_BY_FREE = 0,
      PAY_BY_YB = 1,
      PAY_BY_GREENBEAN = 2,
      PAY_BY_WHITEBEAN = 3,
      PAY_BY_GOLDTICKE = 4,
      PAY_BY_MIBI = 5,
      PAY_BY_VBI = 6,
      PAY_BY_HUYABI = 7,
      PAY_BY_SYSTEM = 8,
      PAY_BY_JBI = 9,
   }
   /// <summary>
   /// The values up to 256 are single bits, so several can be ORed into one mask. 512 is also a
   /// bit, but 513, 514 and 515 are not: for example, 513 is 512 | 1, the same as kRcmdPopup ORed
   /// with kNotice. Never combine those or test for them as flags.
   /// </summary>
   public enum EPhonePushType
   {
      kNotice = 1,
      kFeedback = 2,
      kInformation = 4,
      kGuess = 8,
      kSubNotice = 16,
      kScript = 32,
      kUpEvent = 64,
      kRecom = 128,
      kAccompany = 256,
      kRcmdPopup = 512,
      kRcmdAction = 513,
      kRcmdYLPopup = 514,
      kRcmdHuCheSquare = 515,
      /// <summary>
      /// 10001 is likewise not a single bit and overlaps several flag bits, so compare it for
      /// equality only.
      /// </summary>
      kPcJumpAction = 10001,
   }
   /// <summary>
   /// 弹窗业务错误码
   /// </summary>
   public enum EPopupErrCode
   {
      PopupUnknown = -1,
      PopupOK = 0,
      /// <summary>弹窗次数已全部用完 </summary>
      PopupTooMany = 1,
      PopupParamErr = 2,
      PopupNameFilter = 3,
      PopupFetchSubscribe = 4,
   }
   /// <summary>
   /// 弹窗业务类型
   /// </summary>
   public enum EPopupWindowBizType
   {
      /// <summary>注册完善信息 </summary>
      ePopupWindowBizTypeELRILIA = 0,
      /// <summary>用户召回 </summary>
      ePopupWindowBizTypeUserRecall = 1,
      ePopupWindowBizTypeACCoupon = 2,
      ePopupWindowBizTypeACVoiceRecognition = 3,
      ePopupWindowBizTypeNewUserRedPacket = 4,
   }
   /// <summary>
   /// 弹窗弹出时机/触发时机
   /// </summary>
   public enum EPopupWindowSource
   {
      /// <summary>启动app </summary>
      eLaunchApp = 0,
      /// <summary>登录成功 </summary>
      eLoginSucc = 1,
      /// <summary>进后台或者回前台 </summary>
      eForegrounded = 2,
      eLinkParse = 3,
   }
   /// <summary>
   /// 窗口类型
   /// </summary>
   public enum EPopupWindowType
   {
      /// <summary>普通web跳转类 </summary>
      eWeb = 0,
      /// <summary>强提示 </summary>
      eMessageBox = 1,
      /// <summary>图片 </summary>
      eImage = 2,
      /// <summary>签到面板 </summary>
      eSignPanel = 3,
      /// <summary>新人红包 </summary>
      eNewUserRedPacket = 4,
   }
   /// <summary>
   /// 发帖页请求参数
   /// </summary>
   public enum EPostPageFromType
   {
      /// <summary>
      /// Page sources start at 1, so 0 means the field was not set.
      /// </summary>
      E_POST_PAGE_FROM_PERSONAL_JUHE = 1,
      E_POST_PAGE_FROM_LIVE_JUHE = 2,
      E_POST_PAGE_FROM_MATCH_PAGE_JUHE = 3,
      E_POST_PAGE_FROM_VIDEO_PLAY_BACK_JUHE = 4,
      E_POST_PAGE_FROM_DISCUSS_DETAIL = 5,
      E_POST_PAGE_FROM_MATCH_ZONE = 6,
   }
   /// <summary>
   /// Zero is the day rank, so a request with no rank type set gets the daily list.
   /// </summary>
   public enum EPresenterGrowRankType
   {
      /// <summary>直播时长日榜 </summary>
      EPresenterGrowRankType_day = 0,
      /// <summary>直播时长周榜 </summary>
      EPresenterGrowRankType_week = 1,
   }
   public enum EPresenterListModType
   {
      EPresenterListMode_Add = 1,
      EPresenterListMode_Remove = 2,
   }
   public enum EPresenterOpt
   {
      /// <summary>升级签约等级 </summary>
      SUB_LEVEL = 1,
      /// <summary>升级签约等级并且增加主播经验 </summary>
      PRESENTER_EXP = 2,
      /// <summary>只增加主播经验 </summary>
      PRESENTER_EXP_ONLY = 3,
   }
   /// <summary>
   /// The values skip 3, so only 0 to 2 and 4 to 8 are defined. Zero asks for all material kinds,
   /// so keep it out of any single-kind check.
   /// </summary>
   public enum EPresenterVideoMaterial
   {
      EPresenterVideoMaterial_all = 0,
      /// <summary>全屏视频素材 </summary>
      EPresenterVideoMaterial_video = 1,
      /// <summary>贴图素材 </summary>
      EPresenterVideoMaterial_paster = 2,
      /// <summary>背景音素材 </summary>
      EPresenterVideoMaterial_audio = 4,
      /// <summary>封面 </summary>
      EPresenterVideoMaterial_cover = 5,
      /// <summary>字幕气泡样式 </summary>
      EPresenterVideoMaterial_text_bubble = 6,
      /// <summary>字体颜色 </summary>
      EPresenterVideoMaterial_text_color = 7,
      /// <summary>出入场动效 </summary>
      EPresenterVideoMaterial_text_animation = 8,
   }
   /// <summary>
   /// Levels start at 1. Zero has no name and means not set.
   /// </summary>
   public enum EPresenterVideoMaterialLevel
   {
      EPresenterVideoMaterialLevel_one = 1,
      EPresenterVideoMaterialLevel_two = 2,
   }
   /// <summary>
   /// 虚拟偶像模型文件类型枚举
   /// </summary>
   public enum EPresenterVirtualModelFileType
   {
      /// <summary>2D人物模型 </summary>
      EPresenterVirtual2DFile = 0,
      /// <summary>三维人物模型 </summary>
      EPresenterVirtual3DFile = 1,
      /// <summary>骨骼动画 </summary>
      EPresenterVirtualSpineFile = 2,
      EPresenterVirtualVapFile = 3,
      EPresenterVirtualSpriteFile = 4,
      /// <summary>序列帧 </summary>
      EPresenterVirtualSequenceFile = 5,
      EPresenterVirtualFbxFile = 6,
      /// <summary>单图 </summary>
      EPresenterVirtualPngFile = 7,
   }
   /// <summary>
   /// 虚拟偶像的模型性别枚举
   /// </summary>
   public enum EPresenterVirtualModelGenderType
   {
      /// <summary>所有 </summary>
      EPresenterVirtualAllModel = 0,
      /// <summary>女 </summary>
      EPresenterVirtualFemaleModel = 1,
      /// <summary>男 </summary>
      EPresenterVirtualMaleModel = 2,
      /// <summary>动物 </summary>
      EPresenterVirtualAnimalModel = 3,
   }
   /// <summary>
   /// 虚拟偶像模型类型
   /// </summary>
   public enum EPresenterVirtualModelLabel
   {
      E_DEFAULT_LABEL = 0,
      E_CARTOON_LABEL = 1,
      E_AI_LABEL = 2,
      /// <summary>
      /// Label values 0 to 4 run without gaps. Append new labels at 5.
      /// </summary>
      E_OLD_VIRTURAL_LABEL = 3,
      E_CARTOON_CHANGE_FACE_LABEL = 4,
   }
   /// <summary>
   /// 虚拟偶像模型是否有特殊规则
   /// </summary>
   public enum EPresenterVirtualModelSpecialLogic
   {
      /// <summary>
      /// The values 1 and 2 are distinct bits, so a model might carry both as the mask 3. That only
      /// works if the code ORs them.
      /// </summary>
      ERT_CHANGE = 1,
      ERT_SCENE = 2,
   }
   /// <summary>
   /// 直播间当前game节目编排修改调整事件
   /// </summary>
   public enum EProgramEventType
   {
      /// <summary> game开始 </summary>
      E_PROGRAM_START = 1,
      /// <summary> game结束 </summary>
      E_PROGRAM_END = 2,
      /// <summary>当前game信息更新 </summary>
      E_PROGRAM_UPDATE = 3,
      /// <summary>当前game和pid发生变化 </summary>
      E_PROGRAM_SWITCH = 4,
      /// <summary>当前game被删掉 </summary>
      E_PROGRAM_DELETE = 5,
      /// <summary>
      /// Events 6 and 7 follow the five documented game events, so keep them in this order when
      /// adding more.
      /// </summary>
      E_PROGRAM_SWITCH_ALERT = 6,
      E_PROGRAM_BATCH_DELETE = 7,
   }
   public enum EPublicTabType
   {
      DEFAULT = 0,
      ACTION = 1,
   }
   /// <summary>
   /// Push range starts at 1, so 0 is not a valid range.
   /// </summary>
   public enum EPushRange
   {
      /// <summary>全量推送 </summary>
      kAll = 1,
      kAllUids = 2,
      kAllGuids = 3,
   }
   public enum EPushReportEventType
   {
      /// <summary>
      /// Zero means received and 1 means clicked, so a report with no type set counts as received.
      /// </summary>
      EPushReportEventTypeReceived = 0,
      EPushReportEventTypeClicked = 1,
   }
   /// <summary>
   /// 推送类型 1.订阅通知 2.竞猜通知
   /// </summary>
   public enum EPushSource
   {
      kSubscribeNotify = 1,
      kGambleNotify = 2,
      kSmartSubscribeNotify = 3,
   }
   /// <summary>
   /// 订阅通知开关
   /// </summary>
   public enum EPushSwitch
   {
      /// <summary>
      /// Zero means open, so an unset switch leaves notices on. Note that 1 means closed, the
      /// reverse of a usual boolean.
      /// </summary>
      kNotifyOpen = 0,
      kNotifyClose = 1,
   }
   /// <summary>
   /// The token types skip 15 and 16. The next free value after 18 is 19, but 15 and 16 are also
   /// unused.
   /// </summary>
   public enum EPushTokenType
   {
      EPushTokenType_IOS = 0,
      EPushTokenType_YY = 1,
      EPushTokenType_HUAWEI = 2,
      EPushTokenType_UMENG = 3,
      EPushTokenType_MIX = 4,
      EPushTokenType_GETUI = 5,
      EPushTokenType_OPPO = 6,
      EPushTokenType_MEIZU = 7,
      EPushTokenType_XIAOMI = 8,
      EPushTokenType_JIGUANG = 9,
      EPushTokenType_YY_XIAOMI = 10,
      EPushTokenType_WECHAT_OPENID = 11,
      EPushTokenType_VIVO = 12,
      EPushTokenType_SESSION = 13,
      EPushTokenType_IPAD = 14,
      /// <summary>新增安卓海外推送通道 </summary>
      EPushTokenType_FCM = 17,
      EPushTokenType_WECHATOFFICIAL = 18,
   }
   /// <summary>
   /// Zero pushes to all targets and is the default value.
   /// </summary>
   public enum EPushtype
   {
      /// <summary>默认值 全推 </summary>
      PopupAll = 0,
      /// <summary>PC </summary>
      PopupPC = 1,
      /// <summary>APP </summary>
      PopupPhone = 2,
      PopupBox = 3,
      PopupRecomm = 4,
      /// <summary>轻量PC </summary>
      PopupNewPC = 5,
   }
   /// <summary>
   /// -1 is a system error and 0 is OK. Positive values are specific refusals.
   /// </summary>
   public enum ERaffleErrCode
   {
      ERaffle_SYSERR = -1,
      ERaffle_OK = 0,
      ERaffle_UIDLISTERR = 1,
      ERaffle_NOTENOUGH = 2,
      ERaffle_NOTENOUGHPRIZE = 3,
      ERaffle_EVENTNOTEXIST = 4,
   }
   public enum ERankType
   {
      OVERALL = 0,
      PCU = 1,
      FAMLE = 2,
   }
   public enum EReadyGamePKType
   {
      /// <summary>取消PK对战准备 </summary>
      E_CANCEL_READY_GAME_PK = 1,
      /// <summary>发起PK对战准备 </summary>
      E_READY_GAME_PK = 2,
   }
   public enum ERechargeTipsItemType
   {
      RTIT_SUPER_FANS_BADGE = 1,
      RTIT_FANS_BADGE = 2,
      RTIT_SUPER_FIRE = 3,
      /// <summary>金豆气泡 </summary>
      RTIT_GOLDEN_BEANS = 4,
      RTIT_EXPERIENCE = 5,
      RTIT_LIGHT_STICK = 6,
      RTIT_TIGER_FOOD = 7,
      RTIT_STAR_LIGHT = 8,
   }
   public enum ERecommendVideoType
   {
      ERecommendVideoType_RECOMMED = 0,
      ERecommendVideoType_EXCLUDE_RECOMMED = 1,
      ERecommendVideoType_HOTRECOMMED = 2,
      ERecommendVideoType_PRESENTER = 3,
      ERecommendVideoType_EXCLUDE_PRESENTER = 4,
   }
   /// <summary>
   /// There is no value 1. Only 0, 2 and 3 are defined, and 0 is the default refresh.
   /// </summary>
   public enum ERefreshAttachmentType
   {
      E_REFRESH_TYPE_DEFAULT = 0,
      E_REFRESH_TYPE_APPEND = 2,
      E_REFRESH_TYPE_SWAP = 3,
   }
   /// <summary>
   /// The op codes are single bits, 1 to 32, so they can be ORed into one mask. Subscribe and
   /// unsubscribe, or black and cancel black, should not be set together.
   /// </summary>
   public enum ERelationOpCode
   {
      /// <summary>订阅 </summary>
      ERO_SUBSCRIBE = 1,
      /// <summary>取消订阅 </summary>
      ERO_UNSUBSCRIBE = 2,
      /// <summary>设为黑名单 </summary>
      ERO_SET_BLACK = 4,
      /// <summary>取消黑名单 </summary>
      ERO_CANCEL_BLACK = 8,
      ERO_BEGINLIVE_PUSH = 16,
      ERO_BEGINLIVE_UNPUSH = 32,
   }
   /// <summary>
   /// The relation types use the same bit values as ERelationOpCode, but they describe a state
   /// rather than an action. A mask may hold several of them at once, for example 1 | 2 = 3 for a
   /// mutual subscription.
   /// </summary>
   public enum ERelationType
   {
      /// <summary>uid订阅--guid </summary>
      ERT_SUBSCRIBE_TO = 1,
      /// <summary>guid到uid订阅（guid被订阅） </summary>
      ERT_SUBSCRIBE_FROM = 2,
      /// <summary>拉黑--guid </summary>
      ERT_BLACK = 4,
      /// <summary>被拉黑--guid </summary>
      ERT_BLACKED = 8,
      ERT_BEGINLIVE_PUSH = 16,
      ERT_BEGINLIVE_PUSHED = 32,
   }
   public enum ERenderBizType
   {
      /// <summary>个性礼物 </summary>
      ERenderBiz_DIYGift = 1,
   }
   /// <summary>
   /// -1 means failure and 0 means success. 1 means the result is not ready yet, so callers should
   /// wait rather than treat it as final.
   /// </summary>
   public enum ERenderResCode
   {
      ERender_Fail = -1,
      ERender_Suc = 0,
      ERender_Wait = 1,
      /// <summary>权限不足 </summary>
      ERender_NoPrivilege = 2,
      /// <summary>生成个数限额 </summary>
      ERender_OverLimit = 3,
   }
   /// <summary>
   /// Zero is a real resource type, the 2D model. An unset field reads as that type.
   /// </summary>
   public enum EResourceType
   {
      /// <summary>虚拟偶像2D人物模型 </summary>
      RESOURCE_VIRTUALIDOL2D = 0,
      /// <summary>虚拟偶像3D人物模型 </summary>
      RESOURCE_VIRTUALIDOL3D = 1,
      /// <summary>虚拟偶像配置到的前景素材 </summary>
      RESOURCE_MATERIAL = 2,
      RESOURCE_MATERIALCONFIG = 3,
      /// <summary>虚拟偶像2D背景素材 </summary>
      RESOURCE_VIRTUALIDOL2D_BACKGROUND = 4,
      /// <summary>虚拟偶像3D背景素材 </summary>
      RESOURCE_VIRTUALIDOL3D_BACKGROUND = 5,
   }
   /// <summary>
   /// 直播间审核配置第一层组
   /// </summary>
   public enum ERoomAuditConfGroup
   {
      /// <summary>
      /// The group value 600 and the item values from 1001 upward are separate number spaces. Do
      /// not mix them in one field.
      /// </summary>
      EGroup_SpeakSwitchConf = 600,
   }
   /// <summary>
   /// 直播间审核配置项
   /// </summary>
   public enum ERoomAuditConfItem
   {
      /// <summary>普通禁言 </summary>
      EItem_NormalNoSpeak = 1001,
      /// <summary>文字长度限制 </summary>
      EItem_TextLimit = 1002,
      /// <summary>发言冷却 </summary>
      EItem_SpeakCD = 1003,
      /// <summary>重置默认值 </summary>
      EItem_ResetNoSpeakConf = 1004,
   }
   /// <summary>
   /// Article types start at 1.
   /// </summary>
   public enum ESSAritcleType
   {
      /// <summary>新闻 </summary>
      ESA_NEWS = 1,
      /// <summary>产品 </summary>
      ESA_PRODUCT = 2,
      ESA_NOTICE = 3,
   }
   /// <summary>
   /// 搜索结果流item类型
   /// </summary>
   public enum ESearchFlowListItemType
   {
      /// <summary>动态类型 </summary>
      ESEARCHFLOW_ITEM_MOMENT = 1,
      /// <summary>
      /// Item types 1 to 5 describe where an item sits in the flow. The ad module is placed at the
      /// end of the flow and the related search at its start.
      /// </summary>
      ESEARCHFLOW_ITEM_LIVE = 2,
      ESEARCHFLOW_ITEM_ALBUM = 3,
      /// <summary>流末尾广告模块 </summary>
      ESEARCHFLOW_ITEM_RCMDMODULE = 4,
      /// <summary>流开头与您相关的搜索 </summary>
      ESEARCHFLOW_ITEM_RELATED_SEARCH = 5,
   }
   /// <summary>
   /// 搜索列表-广告模块type
   /// </summary>
   public enum ESearchFlowRcmdModuleType
   {
      /// <summary>相关商品推荐 </summary>
      ESEARCHFLOW_RCMD_SHOP = 1,
      /// <summary>关联主播推荐 </summary>
      ESEARCHFLOW_RCMD_ACCOMPANY = 2,
   }
   /// <summary>
   /// 搜索主播正在直播状态
   /// </summary>
   public enum ESearchLiveState
   {
      /// <summary>
      /// Zero means all states, so a search with no state set returns both live and offline
      /// presenters.
      /// </summary>
      ESL_ALL = 0,
      ESL_LIVING = 1,
      ESL_LIVESTOP = 2,
   }
   public enum ESearchMatchJumpTab
   {
      /// <summary>聊天 </summary>
      SEARCH_MATCH_JUMP_CHAT = 1,
      /// <summary>视频 </summary>
      SEARCH_MATCH_JUMP_VIDEO = 2,
      /// <summary>赛程 </summary>
      SEARCH_MATCH_JUMP_MATCHROUND = 3,
      /// <summary>明星选手 </summary>
      SEARCH_MATCH_JUMP_PRESENTER = 4,
      /// <summary>巨星榜 </summary>
      SEARCH_MATCH_JUMP_RANK = 5,
      /// <summary>赛事vip </summary>
      SEARCH_MATCH_JUMP_VIP = 6,
   }
   public enum ESearchPageEntranceType
   {
      /// <summary>话题入口搜索 </summary>
      ESEARCH_PAGE_ENTRANCE_TOPIC = 1,
      /// <summary>游戏召回入口搜索 </summary>
      ESEARCH_PAGE_ENTRANCE_RECALL_GAME = 2,
   }
   /// <summary>
   /// 搜索排序类型
   /// </summary>
   public enum ESearchSortType
   {
      /// <summary>综合 </summary>
      ESEARCH_SORT_DEFAULT = 1,
      /// <summary>最新 </summary>
      ESEARCH_SORT_TIME = 2,
      /// <summary>最热 </summary>
      ESEARCH_SORT_HOT = 3,
   }
   /// <summary>
   /// 搜索按类型区分各个tab
   /// </summary>
   public enum ESearchUserType
   {
      /// <summary>认证主播（已取消） </summary>
      ESUT_ALL_PRESENTER = 0,
      /// <summary>直播中（已取消） </summary>
      ESUT_LIVING = 1,
      /// <summary>未开播（已取消） </summary>
      ESUT_LIVESTOP = 2,
      /// <summary>普通用户 </summary>
      ESUT_NORMALUSER = 3,
      /// <summary>兼容老版客户端逻辑，返回所有用户 </summary>
      ESUT_ALL_USER = 4,
      /// <summary>大师 </summary>
      ESUT_MASTER = 5,
   }
   /// <summary>
   /// 扣费类型
   /// </summary>
   public enum ESendType
   {
      /// <summary>
      /// Send types start at 1. Zero has no name.
      /// </summary>
      SEND_BY_PAY = 1,
      /// <summary>包裹扣费 </summary>
      SEND_BY_PACKAGE = 2,
      /// <summary>抽奖行为 </summary>
      SEND_BY_LOTTERY = 3,
      /// <summary>运营奖励 </summary>
      SEND_BY_OFFICE = 4,
      /// <summary>后台白名单用户 </summary>
      SEND_BY_WHITE_USER = 5,
      /// <summary>三星陪伴 </summary>
      SEND_BY_ACCOMPANY = 6,
      /// <summary>超粉关注礼物 </summary>
      SEND_BY_SUPERFANS = 7,
   }
   public enum ESendVoiceInteractCode
   {
      ESendVoiceInteractCode_succ = 0,
      /// <summary>对方访问被禁 </summary>
      ESendVoiceInteractCode_lock = 1,
   }
   public enum ESetUserProfileType
   {
      /// <summary>
      /// Zero is the third-party set, so an unset profile type reads as third-party.
      /// </summary>
      THIRD_SET = 0,
      /// <summary>账户初始化 </summary>
      HUYAUSER_INITIALIZE_SET = 1,
   }
   public enum ESetUserPropType
   {
      /// <summary>设置昵称 </summary>
      ESET_NICK = 0,
      /// <summary>设置性别 </summary>
      ESET_SEX = 1,
      /// <summary>设置生日 </summary>
      ESET_BIRTH = 2,
      /// <summary>设置地区 </summary>
      ESET_AREA = 3,
      /// <summary>设置省份 </summary>
      ESET_PROV = 4,
      /// <summary>设置城市 </summary>
      ESET_CITY = 5,
      /// <summary>设置签名 </summary>
      ESET_SIGN = 6,
      /// <summary>设置个人介绍 </summary>
      ESET_INTRO = 7,
   }
   public enum ESettingType
   {
      LMSettingReq = 0,
      LMSettingUpdate = 1,
   }
   public enum EShareType
   {
      /// <summary>小程序类型 </summary>
      SHARE_TYPE_MINI_PROGRAM = 1,
      /// <summary>链接 </summary>
      SHARE_TYPE_URL = 2,
      /// <summary>图片 </summary>
      SHARE_TYPE_PICTURE = 3,
      /// <summary>QQ小程序，openSdk分享 </summary>
      SHARE_TYPE_QQ_MINI_PROGRAM = 4,
   }
   /// <summary>
   /// 短剧广场模块type
   /// </summary>
   public enum EShortDramaSquareModuleType
   {
      /// <summary>我的追剧 </summary>
      ESHORT_DRAMA_SQUARE_MY_FOLLOW = 1,
      /// <summary>热播新剧 </summary>
      ESHORT_DRAMA_SQUARE_HOT_NEW = 2,
      /// <summary>全部短剧 </summary>
      ESHORT_DRAMA_SQUARE_ALL_DRAMA = 3,
   }
   /// <summary>
   /// 弹窗类型
   /// </summary>
   public enum ESourceType
   {
      /// <summary>首页热门主播频道发生的弹窗 </summary>
      PopupPresenter = 0,
      /// <summary>首页活动弹窗 </summary>
      PopupActivity = 1,
   }
   /// <summary>
   /// 特殊游戏id
   /// </summary>
   public enum ESpecialGameId
   {
      /// <summary>首页第1个推荐流 </summary>
      ESPECIAL_GAMEID_FOR_HOME_HOTPAGE = 10000000,
      /// <summary>首页第2个推荐流 </summary>
      ESPECIAL_GAMEID_FOR_HOME_HOTPAGE2 = 20000000,
      /// <summary>首页娱乐推荐流 </summary>
      ESPECIAL_GAMEID_FOR_ENTERTAIN_RECOMM = 9000002,
   }
   /// <summary>
   /// -1 means failure, 0 means success and 1 means retry. Only RETRY invites a new attempt.
   /// </summary>
   public enum ESpeedUpResCode
   {
      SRC_FAIL = -1,
      SRC_SUCCESS = 0,
      SRC_RETRY = 1,
   }
   public enum ESpeedUpStatus
   {
      /// <summary>
      /// OFF is -1 and ON is 0, so a default-initialised status reads as ON.
      /// </summary>
      SUS_OFF = -1,
      SUS_ON = 0,
   }
   /// <summary>
   /// game多窗口分屏类型
   /// </summary>
   public enum ESplitScreenType
   {
      /// <summary>
      /// Zero means no split screen.
      /// </summary>
      E_SPLITSCREENTYPE_NONE = 0,
      E_SPLITSCREENTYPE_EVENT = 1,
      /// <summary>组队分屏 </summary>
      E_SPLITSCREENTYPE_TEAM = 2,
      /// <summary>PK分屏 </summary>
      E_SPLITSCREENTYPE_CRASH = 3,
   }
   public enum EStopGamePKReason
   {
      /// <summary>正常取消 </summary>
      E_STOP_GAMEPK_NORMAL = 0,
      /// <summary>
      /// These reasons mirror EStopPKReason value for value, 0 to 3. Keep the two in step if either
      /// changes.
      /// </summary>
      E_STOP_GAMEPK_FORCE = 1,
      E_STOP_GAMEPK_LINK_MIC_FAILED = 2,
      E_STOP_GAMEPK_OTHER = 3,
   }
   public enum EStopPKReason
   {
      /// <summary>正常取消 </summary>
      E_STOPPK_NORMAL = 0,
      E_STOPPK_FORCE_TO = 1,
      E_STOPPK_LINK_MIC_FAILED = 2,
      E_STOPPK_OTHERS = 3,
   }
   /// <summary>
   /// 流线路类型
   /// </summary>
   public enum EStreamLineType
   {
      /// <summary>
      /// The values are listed out of order: 8 is declared before 6 and 7. Lookups must go by
      /// value, not by declaration position. 99 is set apart from the rest.
      /// </summary>
      STREAM_LINE_OLD_YY = 0,
      /// <summary>网宿 </summary>
      STREAM_LINE_WS = 1,
      STREAM_LINE_NEW_YY = 2,
      STREAM_LINE_AL = 3,
      STREAM_LINE_ZENTERIX = 4,
      /// <summary>腾讯 </summary>
      STREAM_LINE_TX = 5,
      STREAM_LINE_CDN = 8,
      /// <summary>华为 </summary>
      STREAM_LINE_HW = 6,
      /// <summary>百度 </summary>
      STREAM_LINE_BD = 7,
      STREAM_LINE_GG = 9,
      STREAM_LINE_CF = 10,
      STREAM_LINE_QUICK_ZENTERIX = 99,
   }
   /// <summary>
   /// 流名业务类型
   /// </summary>
   public enum EStreamNameBizType
   {
      /// <summary>直播流 </summary>
      EStreamNameBizTypeLiveStream = 1,
      /// <summary>
      /// There is no value 5. It lies unused between the link mic stream and the audio room stream.
      /// </summary>
      EStreamNameBizTypeMakeFriendMicStream = 2,
      /// <summary>开黑车队 </summary>
      EStreamNameBizTypeKaiHeiStream = 3,
      /// <summary>连麦流 </summary>
      EStreamNameBizTypeLinkMicStream = 4,
      EStreamNameBizTypeAudioRoomStream = 6,
   }
   public enum EStreamType
   {
      /// <summary>
      /// Stream type values have gaps: 2, 9 to 14, 19 and 21 are not defined. A received value may
      /// have no member name.
      /// </summary>
      ST_YY_UDP = 0,
      /// <summary>网宿 </summary>
      ST_WS_RTMP = 1,
      /// <summary>阿里 </summary>
      ST_AL_RTMP = 3,
      /// <summary>YY自建cdn </summary>
      ST_YY_RTMP = 4,
      ST_ZENTERIX_UDP = 5,
      /// <summary>腾讯 </summary>
      ST_TX_RTMP = 6,
      ST_XY_RTMP = 7,
      ST_JS_RTMP = 8,
      ST_ZENTERIX_RTMP = 15,
      /// <summary>华为 </summary>
      ST_HW_RTMP = 16,
      /// <summary>百度 </summary>
      ST_BD_RTMP = 17,
      ST_WS2_RTMP = 18,
      ST_SW_RTMP = 20,
      /// <summary>华为xr设备拿播放地址使用 </summary>
      ST_HWVR_RTMP = 22,
   }
   /// <summary>
   /// 订阅动态列表banner类型
   /// </summary>
   public enum ESubscribeMomentListBannerType
   {
      /// <summary>没有这种类型 </summary>
      ESUBSCRIBE_MOMENTLIST_BANNER_NONE = 0,
      /// <summary>直播banner类型 </summary>
      ESUBSCRIBE_MOMENTLIST_BANNER_LIVE = 1,
      /// <summary>回播banner类型 </summary>
      ESUBSCRIBE_MOMENTLIST_BANNER_REPLAY = 2,
      /// <summary>
      /// Zero is the none value, so only 1 to 3 produce a banner.
      /// </summary>
      ESUBSCRIBE_MOMENTLIST_BANNER_PRIVATECALL = 3,
   }
   /// <summary>
   /// 超粉类型
   /// </summary>
   public enum ESuperFansType
   {
      /// <summary>不是 </summary>
      E_SF_TYPE_NON = 0,
      /// <summary>普通 </summary>
      E_SF_TYPE_NORMAL = 1,
      /// <summary>年费 </summary>
      E_SF_TYPE_YEAR = 2,
   }
   public enum ESuperFansVariety
   {
      /// <summary>普通粉丝成为超级粉丝 </summary>
      E_SF_VARIETY_NORMAL = 0,
      /// <summary>年费成为高级粉丝 </summary>
      E_SF_VARIETY_PLUS = 1,
   }
   public enum ESwitchMaiXu
   {
      /// <summary>关麦序 </summary>
      ESwitchMaiXuOff = 0,
      /// <summary>开麦序 </summary>
      ESwitchMaiXuOn = 1,
   }
   public enum ETabContentType
   {
      /// <summary>赛程内容 </summary>
      E_CONTENT_SCHEDULE = 1,
      /// <summary>custom自定义内容 </summary>
      E_CONTENT_CUSTOM = 2,
      /// <summary>游戏节目编排赛程 </summary>
      E_CONTENT_GAME_PROGRAM = 3,
   }
   public enum EThanksMessageStatus
   {
      E_THANKS_MESSAGE_OK = 0,
      E_THANKS_MESSAGE_AUDITTING = 1,
   }
   /// <summary>
   /// token鉴权结果类型
   /// </summary>
   public enum ETokenAuthStat
   {
      /// <summary>
      /// OK is 1, not 0, so an unset status is neither OK nor any defined failure.
      /// </summary>
      ETokenAuth_OK = 1,
      /// <summary>密钥非法 </summary>
      ETokenAuth_SecretErr = 2,
      ETokenAuth_Expired = 3,
      /// <summary>封禁用户 </summary>
      ETokenAuth_Forbid = 4,
      ETokenAuth_Stolen = 5,
      /// <summary>需要补充设备号等额外信息 </summary>
      ETokenAuth_NeedExtInfo = 6,
      /// <summary>该UID在ai实时交互中 </summary>
      ETokenAuth_AIRealTime = 7,
      /// <summary>该UID为付费房间用户 </summary>
      ETokenAuth_PaidRoom = 8,
   }
   /// <summary>
   /// token 类型
   /// </summary>
   public enum ETokenType
   {
      /// <summary>
      /// Token types jump from 3 to 10, so do not treat them as a dense range.
      /// </summary>
      ELRILIA_TOKEN = 0,
      ELRILIA_OTP = 1,
      ZENTERIX_ELRILIA = 2,
      ZENTERIX_ELRILIA_HYBIRD = 3,
      OVERSEAS_ELRILIA = 10,
   }
   public enum ETopVideoListFromType
   {
      /// <summary>默认不应该发生 </summary>
      ETopVideoListFromType_DEFAULT = 0,
      /// <summary>ETopVideoListFromType from动态视频 </summary>
      ETopVideoListFromType_MOMENT = 1,
      /// <summary>ETopVideoListFromType from主播主页录屏 </summary>
      ETopVideoListFromType_PRESENTER = 2,
   }
   public enum ETopicTemplateType
   {
      E_TOPIC_TEMPLATE_NORMAL = 1,
      E_TOPIC_TEMPLATE_QA = 2,
      E_TOPIC_TEMPLATE_STRATEGY = 3,
      E_TOPIC_TEMPLATE_HOT_SPOT = 4,
      E_TOPIC_TEMPLATE_MATCH = 5,
   }
   public enum ETraceSource
   {
      /// <summary>无渠道 </summary>
      E_TRACE_SOURCE_NULL = 0,
      /// <summary>附近 </summary>
      E_TRACE_SOURCE_NEARBY = 1,
      /// <summary>分享 </summary>
      E_TRACE_SOURCE_SHARE = 2,
      /// <summary>下单 </summary>
      E_TRACE_SOURCE_PITAYA_ORDER = 3,
   }
   public enum ETransDataType
   {
      /// <summary>主播侧：切到后台 </summary>
      kSecPresenterTurnBackGroundType = 1000109,
      /// <summary>主播侧：切到前台 </summary>
      kSecPresenterTurnForeGroundType = 1000110,
      /// <summary>主播侧：发送实时击杀数据 </summary>
      kSecPresenterLOLRealTimeDataType = 1000111,
      /// <summary>主播侧：发送实时演唱数据 </summary>
      kSecPresenterSongRealTimeDataType = 1000112,
      /// <summary>主播侧：发送实时互动游戏数据 </summary>
      kSecPresenterProcessRealTimeDataType = 1000113,
      /// <summary>主播侧：发送虚拟偶像数据 </summary>
      kSecPresenterVirtualIdolDataType = 1000114,
      kSecPresenterVideoBackgroundDetectOpen = 1000130,
      kSecPresenterVideoBackgroundDetectClose = 1000131,
      /// <summary>SDK游戏侧：发送实时击杀数据 </summary>
      kSecGameSendDataType = 1000120,
   }
   /// <summary>
   /// 系统已报名游戏活动按钮显示状态
   /// </summary>
   public enum EUEACTBUTTONSTATE
   {
      /// <summary>活动状态：报名中，按钮状态：未报名 </summary>
      EUE_ACT_BUTTON_UNSIGN = 0,
      /// <summary>活动状态：报名中，按钮状态：已报名 </summary>
      EUE_ACT_BUTTON_SIGNED = 1,
      /// <summary>
      /// There is no value 2, so button states are 0, 1 and 3 to 6.
      /// </summary>
      EUE_ACT_BUTTON_UNSUB = 3,
      EUE_ACT_BUTTON_SUB = 4,
      EUE_ACT_BUTTON_VIEW = 5,
      EUE_ACT_BUTTON_LIVE = 6,
   }
   /// <summary>
   /// 系统已报名游戏活动状态
   /// </summary>
   public enum EUEACTSTATE
   {
      /// <summary>报名准备 </summary>
      EUE_ACT_READY = 0,
      /// <summary>报名中 </summary>
      EUE_ACT_RECRUIT = 1,
      /// <summary>报名结束 </summary>
      EUE_ACT_RUNNING = 2,
      /// <summary>直播中 </summary>
      EUE_ACT_LIVING = 3,
      /// <summary>活动结束 </summary>
      EUE_ACT_CLOSED = 4,
   }
   public enum EUELIVESTATE
   {
      EUEREADY = 0,
      EUERUNNING = 1,
      EUECLOSED = 2,
   }
   public enum EUPOrderType
   {
      /// <summary>webtabs顶部的排序规则 </summary>
      EUPWebTopOrder = 0,
      EUPMultiTopOrder = 1,
      EUPTimeDescOrder = 2,
      /// <summary>活动首页推荐位的排序规则 </summary>
      EUPActIndexRuleOrder = 3,
      /// <summary>活动招募报名入口排序 </summary>
      EUPActRecruitRuleOrder = 4,
      /// <summary>直播辅助功能底部菜单规则 </summary>
      EUPLiveToolBottomOrder = 5,
   }
   /// <summary>
   /// Zero is the index page, and the other scenes are negative. There is no -5 or -6, so -7 comes
   /// after a gap.
   /// </summary>
   public enum EUPSceneType
   {
      /// <summary>首页运营位 </summary>
      EUPINDEX = 0,
      /// <summary>以前的电竞入口用这个 </summary>
      EUPMATCH = -1,
      /// <summary>直播工具入口 </summary>
      EUPLIVETOOL = -2,
      /// <summary>直播工具模块下的活动列表 </summary>
      EUPLIST = -3,
      /// <summary>直播间右侧游戏彩蛋活动列表 </summary>
      EUPGAMELIST = -4,
      EUPSDKERCRUIT = -7,
   }
   /// <summary>
   /// Zero cancels the subscription, so an unset action reads as a cancel.
   /// </summary>
   public enum EUPSubscibeAction
   {
      /// <summary>0取消预约 </summary>
      EUPUNSUBSCRIBE = 0,
      /// <summary>1预约 </summary>
      EUPSUBSCRIBE = 1,
   }
   public enum EUPSubscibeAppType
   {
      /// <summary>赛事活动 </summary>
      EUPEvent = 0,
      /// <summary>主播活动 </summary>
      EUPActiveSign = 1,
   }
   /// <summary>
   /// Zero keeps the default popup for the biz type. Values 1 to 9 each open a specific page.
   /// </summary>
   public enum EUnavailEmoticonActionType
   {
      /// <summary>默认动作，用来调用bizType对应的默认弹窗 </summary>
      EUnavailEmoticonActionType_NONE = 0,
      /// <summary>普通充值页 </summary>
      EUnavailEmoticonActionType_RECHARGEPAGE = 1,
      /// <summary>贵族充值页 </summary>
      EUnavailEmoticonActionType_NOBLEPAGE = 2,
      /// <summary>守护 </summary>
      EUnavailEmoticonActionType_GuardPAGE = 3,
      /// <summary>粉丝页 </summary>
      EUnavailEmoticonActionType_FANSPAGE = 4,
      /// <summary>超粉入口 </summary>
      EUnavailEmoticonActionType_SFANSPAGE = 5,
      /// <summary>打开指定小程序 </summary>
      EUnavailEmoticonActionType_MINIAPP = 6,
      /// <summary>iAC相关页面 </summary>
      EUnavailEmoticonActionType_IACPAGE = 7,
      /// <summary>RN相关页面 </summary>
      EUnavailEmoticonActionType_RNPAGE = 8,
      /// <summary>H5相关页面 </summary>
      EUnavailEmoticonActionType_H5PAGE = 9,
   }
   /// <summary>
   /// Base types start at 1. Zero has no name.
   /// </summary>
   public enum EUserBaseType
   {
      E_GAMEACCOUNT_TYPE = 1,
      E_AIPARTNER_TYPE = 2,
   }
}
