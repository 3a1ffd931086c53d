/*
 * Names the numeric action codes that modules exchange, running 0 through 30 with no gaps. The
 * second block adds alias names that reuse those same numbers instead of adding new ones. Because
 * an alias shares its target's value, an ActionType read back from an int or printed may show
 * either name. A switch also cannot give an alias and its target separate case labels, because
 * duplicate constant case values do not compile.
 */
namespace ModuleInterface
{
    public enum ActionType
    {
        ON_TVGAME = 0,//开启一起看

        ON_TVGAME_STATE = 1, //打开一起看状态状态
        SOUND_VOUME_MIC = 2, //配置麦克风音
        SOUND_VOUME_SOUND = 3, //音量
        SOUND_VOUME_KalaOk = 4, //打开伴奏
        TO_JIAOYOU_LIVE = 5,
        LIVE_BEGIN = 6, //开始直播成功回调 
        LIVE_END = 7, //停止直播回调	
        STREAM_NOTICE = 8, //推流通知	
        LIVE_ROOM_PARAM = 9, // 获取直播间参数
        GIFT_HISTORY = 10, //打开礼物历史记录窗口
        TRANSFER_PRESENTER_NOTICE = 11, //转让位主播通知

        TO_SETTING = 12,//设置

        TransSuccess_SessionId = 13, //传频道参数

        GET_SOUND_VALUE = 14, // 音量值

        USER_STREAM_STATE = 15,// 是否允许多路推流
        ENABLE_FUNCTION = 16,  // 是否支持某功能
        OPEN_CHAT_ASSIST = 17, // 打开聊天助手
        OPEN_LIVING_TOOLS = 18,// 打开直播-工具栏

        OPEN_LAYER_EDITOR = 19,// 打开数据层编辑器
        VIDEO_WIDGET = 20,//创建视频widget
        UPDATE_BEGIN_LIVE_CONTEXT = 21,//刷新开播上下文信息

        GO_TO_ANCHOR_PAGE = 22,//跳转到个人名片页面

        CHANGE_MODULE_TYPE = 23,//修改后台模块状态
        DEVICE_GUID = 24,

        TO_PRESENTER_UPDATE_UI = 25,//更新ui
        BEAUTY_FUNCTION = 26,
        OPEN_APPLET_WINDOW = 27,

        ON_PKGAME = 28,//开启pk

        ON_PKGAME_STATE = 29, //打开pk状态状态

        UPDATE_JIAOYOU_ROOM_PK_STATE = 30, // 交友房打开pk通知

        // The names the Module generation's AnchorVM and views give the same actions (same payloads, same places).
        ON_TV_GAME = ON_TVGAME,
        ON_TV_GAME_STATE = ON_TVGAME_STATE,
        SET_MIC_MUTE_VOL = SOUND_VOUME_MIC,
        SET_SOUND_MUTE_VOL = SOUND_VOUME_SOUND,
        BEGIN_LIVE_REQ = LIVE_BEGIN,
        /// <summary>
        /// Request and response both take 6, so the value alone cannot tell a begin-live request
        /// from its reply; the stop pair below shares 7 the same way.
        /// </summary>
        BEGIN_LIVE_RSP = LIVE_BEGIN,
        STOP_LIVE_REQ = LIVE_END,
        STOP_LIVE_RSP = LIVE_END,
        JIAOYOU_STREAM_PUSH_NOTICE = STREAM_NOTICE,
        LIVEROOM_PARAMS = LIVE_ROOM_PARAM,
        OPEN_GIFT_HISTOTY = GIFT_HISTORY,
        TRANS_TO_LIVE = TRANSFER_PRESENTER_NOTICE,
        OPEN_SETTING = TO_SETTING,
        /// <summary>
        /// Takes 15 from USER_STREAM_STATE, not the 14 of GET_SOUND_VALUE.
        /// </summary>
        USER_SOUND_VAL = USER_STREAM_STATE,
        WEBVIEW_SHOW = ENABLE_FUNCTION,
        OPEN_TOOL_BAR = OPEN_LIVING_TOOLS,
        OPEN_LAYER_EDIT = OPEN_LAYER_EDITOR,
        VideoPosition = VIDEO_WIDGET,
        VIDEO_WIDGET_UPDATE = VIDEO_WIDGET,
        BACK_TO_ANCHOR = GO_TO_ANCHOR_PAGE,
        ChangeModuleTypeRoomInfo_11020 = CHANGE_MODULE_TYPE,
        GET_TITLE_INFO = TO_PRESENTER_UPDATE_UI,
        OPEN_BEAUTY_MODULE = BEAUTY_FUNCTION,
        OPEN_APPLET_WND = OPEN_APPLET_WINDOW,
        SHOW_TUANZHAN_GAME = ON_PKGAME,
        JY_GAME_PK_STATE = UPDATE_JIAOYOU_ROOM_PK_STATE,
        /// <summary>
        /// The two pk-state aliases cross: JY_ROOM_PK_STATE is 29, while JY_GAME_PK_STATE above it
        /// is 30.
        /// </summary>
        JY_ROOM_PK_STATE = ON_PKGAME_STATE
    }
}
