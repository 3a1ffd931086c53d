using System.Windows;
using LansaRia.Func;

namespace LansaRia
{
    // 媒体链接状态
    enum MediaLinkStatus
    {
        MET_CONNECT = 0,							// 正在连接
        MET_CONNECTED = 1,							// 链接成功
        MET_DISCONNECTED = 2,						// 链接失败
        MET_SERVER_REJECT = 3,						// 服务器拒绝

        // 获取视音频线路返回码
        MET_GETVP_AUDIENCE_SUCCESS = 4,				// 订阅流：获取成功
        MET_GETVP_AUDIENCE_NORESOURCES = 5,			// 订阅流：没有权限访问
        MET_GETVP_AUDIENCE_NOMATCHING = 6,			// 订阅流：不匹配（流不存在）
        MET_GETVP_PUBLISHER_SUCCESS = 7,			// 发布流：获取成功
        MET_GETVP_PUBLISHER_NORESOURCES = 8,		// 发布流：没有权限访问
        MET_GETVP_PUBLISHER_NOMATCHING = 9,			// 发布流：不匹配（已经有人在发布了）
        MET_GETVP_SUCCESS = 10,						// 获取成功
        MET_GETVP_NORESOURCES = 11,					// 没有权限访问
        MET_GETVP_NOMATCHING = 12,					// 不匹配
        MET_GETP2PCDNPROXY_SUCCESS = 13,			// 获取成功
        MET_GETP2PCDNPROXY_NORESOURCES = 14,		// 没有权限访问
        MET_GETP2PCDNPROXY_NOMATCHING = 15,			// 不匹配
    }
    /// <summary>
    /// Values are single bits, so several problems can be combined, e.g. 3 means high delay plus
    /// upload loss.
    /// </summary>
    internal enum AudioLinkQuality
    {
        AUDIO_LINK_NORMAL = 0,	// 正常
        AUDIO_LINK_RTT_BAD = 1,  // 时延高
        AUDIO_LINK_UP_LOSS = 2,  // 上行丢包
        AUDIO_LINK_DOWN_LOSS = 4,  // 下行丢包
    };

    // 无视频原因
    enum NoVideoReason
    {
        HAS_VIDEO_PLAY = 0,				// 视频正常

        NO_VIDEO_SUBSCRIBE = 1,			// 未订阅视频
        NO_VIDEO_PACKET = 2,			// 未收到视频包
        NO_VIDEO_FRAME = 3,				// 未收到视频帧
        NO_VIDEO_PUSH_TO_DECODE = 4,	// 未送解码
        NO_VIDEO_ON_PLAY = 5,			// 视频未播出
        VIDEO_DECODE_ERROR = 6,			// 视频解码
        NOT_SUBSCRIBE_BY_PLUGIN = 7,	// 未订阅（插件侧）

        NO_VIDEO_I_FRAME = 8,			// 没有I帧
        NO_VIDEO_VIEW = 9,				// 没有view控件
        NO_FETCH_VIDEO_PROXY = 10,		// 没有获取到视频线路
        NO_VIDEO_LIVE = 11,				// 视频源不在直播

        TCP_LOGIN_FAILED = 12,			// TCP登陆失败
        NO_RECV_STREAM_ID = 13,			// 未收到流ID

        /// <summary>
        /// Sits well outside the 0-13 range so new reasons can be added below it.
        /// </summary>
        UNKNOW_REASON = 99,				// 未知的原因
    }
}
