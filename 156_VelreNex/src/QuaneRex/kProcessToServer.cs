namespace QuaneRex
{
    /// <summary>
    /// Starts at 1, so 0 matches no member, and the values follow order up to 19.
    /// </summary>
    public enum kProcessToServer
    {
        kSecPackTypeStreamInfoReq = 1, // 流地址请求
        kSecPackTypeCreateDirectXReq, // 创建DirectX反馈
        kSecPackTypeIntelVPPReq, // intel VPP反馈
        kSecPackTypeVideoBufferReq, // 视频缓冲
        kSecPackTypeBarrageInfo, // 弹幕信息
        kSecPackTypeVodPlayerInfo, // 点播相关
        kSecPackTypeHardDecoderInfo, // 硬解信息
        kSecPackTypeInitProcessInfo, // 初始化EXE相关信息
        kSecPackTypeFirstVideoRenderFrameInfo, // 视频渲染回调通知
        kSecPackTypeVideoCartonInfo,  // 视频卡顿上报
        kSecPackTypeStreamCodecInfo, // 流着解码类型上报
        kSecPackTypeSiganlStreamStatus, // 带宽自适应启动状态
        kSecPackTypeSignalStreamData, // 带宽自适应实时的播放质量统计
        kSecPackTypeBarrageSwitch, // 客户端的弹幕开关
        kSecPackTypeStopStreamBack, // 停止拉流回包
        kSecPackTypeImageEnhanceSwitch,//智能增强开启结果
        kSecPackTypePlayerSupportAbility,//播放器能力
        kSecPackTypeStreamPTS,//流时间戳
        kSecPackTypeVideoAreaInfo,//播放区域信息
        /// <summary>
        /// Pinned at 20, right after kSecPackTypeVideoAreaInfo (19). Adding a member above would
        /// give 20 to two names.
        /// </summary>
        kSecPackTypeReqMosaicImage = 20, // 请求暂停画面截图
        /// <summary>
        /// Implicitly 21.
        /// </summary>
        kSecPackTypeH265Switch,//是否开启H265
    }
}
