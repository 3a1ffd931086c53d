namespace QuaneRex
{
    /// <summary>
    /// @brief 进程间通信包类型
    /// </summary>
    public enum kPipeProtocol
    {
        /// <summary>
        /// Values are implicit from zero and sent between processes, so new members go at the end.
        /// </summary>
        kPackTypeProcessToClient,   // 播放器进程->启动进程
        kPackTypeProcessToServer,   // 同上->反向
        kPackTypeTafReq,            // 播放器进程通过启动进程发送的TAF请求包
        kPackTypeTafRsp,            // 同上->反向
        kPackTypeTafPush            // 同上->反向
    }

    /// <summary>
    /// Numbering starts at 1 and each later member adds one, so the order of members fixes their
    /// values; new members belong at the end.
    /// </summary>
    public enum kProcessToClient
    {
        // 发送上报播放器窗口句柄
        kSecPackTypeWindowNotice = 1,

        // 把流的信息传送给播放器进程
        kSecPackTypeStreamInfo,

        // 当播放失败、无画面等失败状态时通知客户端
        kSecPackTypeStopNotice,

        // 播放时停止
        kSecPackTypePauseNotice,

        // 声音大小通知
        kSecPackTypeVolumeNotice,

        // 是否解密开关
        kSecPackDecodeNotice,

        // 弹幕开关通知 (bool)
        kSecPackTypeBarrageCtrlNotice,

        // 弹幕点击播放通知 (uint64 MilliSeconds)
        kSecPackTypeBarrageClickNotice,

        // 清除TV弹幕 (HIPC:开启/关闭XWin2.0下的TV弹幕)
        kSecPackTypeCleanTVBarrageNotice,

        // 播放器用户相关信息
        kSecPackTypeUserInfoNotice,

        // VOD seek(目前仅支持回看),通知播放器seek位置
        kSecPackTypeVodSeekNotice,

        kSecPackTypeControlOperationVRNotice,

        // 因网络状态要求更新流地址(live/vod)
        kSecPackTypeUpdateLiveVodUrl,

        // 通知播放器主播状态异常
        kSecPackTypeSignalStreamInfo,

        // 智能音量
        kSecPackTypeAIMuteInfo,

        // 播放器图像增强开关
        kSecPackTypeOpenImageEnhanceNotice,

        // //AB实验信息
        kSecPackTypeExperimentInfoNotice,

        // 切换渲染模式
        kSecPackTypeChaneRenderModeNotice,

        // 请求pts
        kSecPackTypeReqStreamPTS,

        // 切换直播回看倍速
        kSecPackTypeChangeVodSpeedNotice,

        // 视频画中画
        kSecPackTypeVideoRecordNotice,

        // 请求蒙版图片RSP
        kSecPackTypeGetMosaicImageRsp,
    }

    /// <summary>
    /// Numbering starts at 1 and follows declaration order, so inserting a member renumbers every
    /// one after it.
    /// </summary>
    public enum kProcessToServer
    {
        // 播放开始时请求客户端要viewid与ip
        kSecPackTypeStreamInfoReq = 1,

        // 创建D3D相关的文件&共享内存
        kSecPackTypeCreateDirectXReq,

        // 请求客户端创建VPP服务
        kSecPackTypeIntelVPPReq,

        // 请求客户端从共享内存中获取画面
        kSecPackTypeVideoBufferReq,

        // 弹幕列表
        kSecPackTypeBarrageInfo,

        // vod播放器状态
        kSecPackTypeVodPlayerInfo,

        // 硬解码状态信息
        kSecPackTypeHardDecoderInfo,

        // 通知启动进程播放器的初始化信息
        kSecPackTypeInitProcessInfo,

        // 通知播放器进程显示开始渲染第一帧的信息
        kSecPackTypeFirstVideoRenderFrameInfo,

        // 上报直播卡顿数据
        kSecPackTypeVideoCartonInfo,

        // 上报当前流的编码格式
        kSecPackTypeStreamCodecInfo,

        // 通知客户端当前主播状态异常
        kSecPackTypeSiganlStreamStatus,

        // 通知客户端当前主播状态异常
        kSecPackTypeSignalStreamData,

        // 通知客户端当前弹幕开关状态
        kSecPackTypeBarrageSwitch,

        // 通知客户端：播放器资源销毁,启动进程根据状态决定是否删除文件、杀子进程
        kSecPackTypeStopStreamBack,

        // 图像增强开关状态
        kSecPackTypeImageEnhanceSwitch,

        // 通知播放器的系统支持能力
        kSecPackTypePlayerSupportAbility,

        kSecPackTypeStreamPTS,

        kSecPackTypeVideoAreaInfo,

        kSecPackTypeReqMosaicImage,

        kSecPackTypeH265Switch,

        // The names 104's ProcessManager reads them under.
        kStreamCodecNodice = kSecPackTypeStreamCodecInfo,
        kStopStreamBack = kSecPackTypeStopStreamBack,
        kVideoAreaInfo = kSecPackTypeVideoAreaInfo,
        kH265SwitchInfo = kSecPackTypeH265Switch,
    }

    /// <summary>
    /// ZenterixPalyer使用场景
    /// </summary>
    public enum kScene
    {
        /// <summary>
        /// Implicit values from zero.
        /// </summary>
        kNormalLiveRoom,     // 正常普通直播间
        kHomePageLiveRoom,   // 首页推荐直播间
    }

    /// <summary>
    /// @brief 直播间播放器使用情景
    /// </summary>
    public enum kSituation
    {
        /// <summary>
        /// Values are implicit from zero; the order of members must be kept.
        /// </summary>
        kDefaultEnterRoom,          // 默认情景
        kClickRefreshButton,        // 点击了刷新按钮
        kPlayVideo,                 // 首页推荐直播间点击视频播放
        kStartPlayerTimeoutRestart, // 首页推荐直播间点击视频播放超时重新拉起播放器
        kPipeBrokenRestartPlayer,   // 播放器初始化成功拉起时候，发现管道断了
        kManualSwitchPlayer,        // 手动切换播放器的播放内核
        kVideoBuff,                 // 卡顿时开启抗抖动
        kNoticeRefreshStreamInfo,   // 通知重拉流
        kMatchPlayback2LiveRoom,    // 赛事回看跳转到正在直播的房间
    }
    /// <summary>
    /// Numbering starts at 1, so zero matches no position.
    /// </summary>
    public enum kBarragePos
    {
        kPosGreatFull = 1,
        kPosFull = 2,
        kPosHalf = 3,
        kPosTop = 4
    }
}
