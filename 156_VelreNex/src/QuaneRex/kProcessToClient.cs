namespace QuaneRex
{
    /// <summary>
    /// Counting starts at 1, so 0 names no notice, and the values follow declaration order up to
    /// 21.
    /// </summary>
    public enum kProcessToClient
    {
        kSecPackTypeWindowNotice = 1, // 播放器窗口
        kSecPackTypeStreamInfo, // 流地址信息
        kSecPackTypeStopNotice, // 停止播放
        kSecPackTypePauseNotice, // 暂停
        kSecPackTypeVolumeNotice, // 音量
        kSecPackDecodeNotice, // 解码方式改变
        kSecPackTypeBarrageCtrlNotice, // 弹幕开关改变
        kSecPackTypeBarrageClickNotice, // 点击弹幕
        kSecPackTypeCleanTVBarrageNotice, // 清除TV上的弹幕
        kSecPackTypeUserInfoNotice, // UID/token
        kSecPackTypeVodSeekNotice, // 点播seek
        kSecPackTypeControlOperationVRNotice, // 操控VR视角
        kSecPackTypeUpdateLiveVodUrl, // 更新回播回看地址
        kSecPackTypeSignalStreamInfo, // 带宽自适应播放流信息新增接口
        kSecPackTypeAIMuteInfo,//AI静音警告开关消息
        kSecPackTypeOpenImageEnhanceNotice,//开启/关闭智能增强
        kSecPackTypeExperimentInfoNotice,//下发abtest实验信息
        kSecPackTypeChaneRenderModeNotice,//修改渲染模式：画面填充(原始大小、填充模式)
        kSecPackTypeReqStreamPTS, // 请求拉流*原始上报时间*同PTS时间戳毫秒数
        kSecPackTypeChangeVodSpeedNotice, // 修改回播倍速
        kSecPackTypeVideoRecordNotice,//录制本地视频

        /// <summary>
        /// Pinned at 22, right after kSecPackTypeVideoRecordNotice (21). A member inserted above
        /// would make 22 belong to two names.
        /// </summary>
        kSecPackTypeGetMosaicImageRsp = 22, //暂停画面截图
    }
}
