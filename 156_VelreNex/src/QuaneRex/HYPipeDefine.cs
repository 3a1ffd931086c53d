/*
 * Declares the numeric codes for messages sent over a pipe. These are a top-level protocol kind,
 * two separately numbered sets of message kinds, and small enums for scene, situation and barrage
 * position. All are plain int enums, so each member's value is either set explicitly or is one
 * more than the member before it.
 */
namespace QuaneRex
{
    public enum kPipeProtocol   // 通信协议
    {
        /// <summary>
        /// Values 0 to 4 are set explicitly, so reordering these members keeps their numbers.
        /// </summary>
        kPackTypeProcessToClient = 0,     // OS to APP
        kPackTypeProcessToServer = 1,     // APP to OS 
        kPackTypeTafReq = 2,              // APP to server
        kPackTypeTafRsp = 3,              // server to APP
        kPackTypeTafPush = 4,             // server to APP
    };

    // 定义OS传APP的协议内容
    public enum kProcessToClient
    {
        /// <summary>
        /// Only the first member has a value and the rest count up from it. So
        /// kSecPackTypeStreamInfo is 2 and kSecPackTypeVideoRecordNotice is 21, and inserting a
        /// member mid-list shifts every later value.
        /// </summary>
        kSecPackTypeWindowNotice = 1,                    // Notice 表示单向消息
        kSecPackTypeStreamInfo,
        kSecPackTypeStopNotice,
        kSecPackTypePauseNotice,
        kSecPackTypeVolumeNotice,
        kSecPackDecodeNotice,
        kSecPackTypeBarrageCtrlNotice,
        kSecPackTypeBarrageClickNotice,
        kSecPackTypeCleanTVBarrageNotice,
        kSecPackTypeUserInfoNotice,
        kSecPackTypeVodSeekNotice,
        kSecPackTypeControlOperationVRNotice,
        kSecPackTypeUpdateLiveVodUrl,
        kSecPackTypeSignalStreamInfo,
        kSecPackTypeAIMuteInfo,
        kSecPackTypeOpenImageEnhanceNotice,
        kSecPackTypeExperimentInfoNotice,               // 实验配置参数下发
        kSecPackTypeChaneRenderModeNotice,              // 切换视频渲染方式
        kSecPackTypeReqStreamPTS,                       // 请求当前直播时间戳
        kSecPackTypeChangeVodSpeedNotice,
        kSecPackTypeVideoRecordNotice,
    }

    // OS通过Pipe传响应给App的消息类型
    public enum kProcessToServer
    {
        /// <summary>
        /// Numbering also starts at 1, so values overlap with kProcessToClient, which has a 1 as
        /// well. The number alone does not say which set it came from, and kSecPackTypeStreamPTS
        /// ends at 18.
        /// </summary>
        kSecPackTypeStreamInfoReq = 1,
        kSecPackTypeCreateDirectXReq,
        kSecPackTypeIntelVPPReq,
        kSecPackTypeVideoBufferReq,
        kSecPackTypeBarrageInfo,
        kSecPackTypeVodPlayerInfo,
        kSecPackTypeHardDecoderInfo,
        kSecPackTypeInitProcessInfo,
        kSecPackTypeFirstVideoRenderFrameInfo,
        kSecPackTypeVideoCartonInfo,
        kSecPackTypeStreamCodecInfo,
        kSecPackTypeSiganlStreamStatus,
        kSecPackTypeSignalStreamData,
        kSecPackTypeBarrageSwitch,
        kSecPackTypeStopStreamBack,
        kSecPackTypeImageEnhanceSwitch,
        kSecPackTypePlayerSupportAbility,
        kSecPackTypeStreamPTS
    }

    public enum kScene
    {
        kNormalLiveRoom = 0,
        kHomePageLiveRoom,
    };

    public enum kSituation  // 当前状态
    {
        kDefaultEnterRoom = 0,                 // 默认打开直播间处理流程
        kClickRefreshButton,                   // 点击刷新
        kPlayVideo,                            // 来自播放器
        kStartPlayerTimeoutRestart,            // 启动播放器超时
        kPipeBrokenRestartPlayer,              // 通道中断
        kManualSwitchPlayer,
        kVideoBuff,
        kNoticeRefreshStreamInfo,
        kMatchPlayback2LiveRoom,
    };

    public enum kBarragePos
    {
        /// <summary>
        /// Starts at 1, so kPosTop is 4 and 0 matches no member.
        /// </summary>
        kPosGreatFull = 1,
        kPosFull,
        kPosHalf,
        kPosTop
    }
}
