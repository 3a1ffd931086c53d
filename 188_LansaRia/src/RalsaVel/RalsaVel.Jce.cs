using Wup.Jce;

namespace RalsaVel
{
    //音频库可识别的命令ID
    public enum Command2Aduio
    {
        kSecInitEvr = 0,//引擎初始化参数
        kSecUpdateMemberStream = 1,//更行成员流
        kSecUpdateMembersStreams = 2, //多道流
        kSecRemoveMemeberStream = 3,
        kSecRemoveAllStream = 4, //删除流
        kSecSpeakMode = 5,//通话模式
        kSecSetDevice = 6, //设定设备
        kSecGetDevice = 7, //获取设备
        kSecUnloadMudule = 8,//释放
        kSecAudioOp = 9,//单独操作静音流
        E_INIT_AUDIOENG = kSecInitEvr,
        E_PUSHSTREAM_VIDEO = kSecUpdateMembersStreams,
        E_OPERATE_STREAM_AUDIO = kSecRemoveMemeberStream,
        E_OPERATE_STREAM_ALL = kSecRemoveAllStream,
        E_SET_AUDIOSPEEKMODE = kSecSpeakMode,
        E_REQ_SETDEVICEITEM = kSecSetDevice,
        E_REQ_GETDEVICELIST = kSecGetDevice,
        E_QUIT_ROOM = kSecUnloadMudule,
        E_REQ_OVERLAYS = kSecAudioOp,
    }
    //module发送给client的命令
    public enum Command2Module
    {
        kSecInitEvrState = 0,//初始化状态
        kSecPushStreamState = 1,//推送状态
        kSecUidAudioStreamState = 2,//自己的发音频状态
        kSecDeviceList = 3,  //通知设备倍列表
        kSecEnginerVolume = 4,  //通知引擎内部音量
        kSecUserVolume = 5,//用户说话音量推送
    }
    public enum DeviceItemType
    {
        InputDevice = 0 ,//捕获设备
        OutPutDevice = 1,//播放设备
    }
    public enum HyAudioClientType
    {
        NomalTypeAudio = 0,//普通语音
        JiaoYouAudio = 1,//娱乐语音
        NomalTypeVideo = 2,//普通视频
        JiaoYouVideo = 3,//娱乐视频
    };
    /// <summary>
    /// Zero means started, so a default-initialized value reads as started.
    /// </summary>
    public enum AudioStreamState
    {
        StreamStarted = 0, //开始
        StreamStoped = 1,//结束
        StreamRunning = 2,
        UnAvailable = 3,
    };
    //原有
    public enum HyTafClientType {
        /// <summary>
        /// Values are not contiguous: 6, 7 and 11 are skipped, so do not renumber.
        /// </summary>
        HyTafPC_YY = 0,  // PC YY PC
        HyTafWEB_YY = 1 ,    // WEB YY YYNow
        HyTafANDROID_YY = 2,   // ANDROID YY vcall
        HyTafIOS_YY = 3,  // IOS YY vcall
        HyTafMOB_YY = 4 ,    // MOB YY YYNow
        HyTafWP_YY = 5,      // WP8 YY
        HyTafWEBSOCKET_YY_H5 = 8,// 客户端为websokect 类型 H5客户端
        HyTafWEBRTC_YY = 9,//客户端为 webrtc 类型 H5音频通话客户端
        HyTafWEBSOCKET_YY_FLASH = 10, //客户端为websokect 类型 flash客户端
        HyTafADNROID_VERT = 12, //安卓纵版
        HyTafIOS_YY_VERT = 13, // ios 纵版
    };   // 客户端类型

}
