/*
 * Numeric codes for talking to another process about games: download commands, result codes for
 * download and launch requests, a game's state, and the tags that label each message. Response
 * tags and request tags sit in separate ranges, and each request pairs with the response that has
 * the same offset from its range start.
 */
namespace PCGameCenterInterface
{
    public enum DownloadCommandType
    {
        Download = 0,
        Pause = 1,
        Cancel = 2
    }

    /// <summary>
    /// Codes 0, 2 and 3 carry the same meanings as in LaunchGameResult.
    /// </summary>
    public enum DownloadGameResult
    {
        ReqSuccess = 0,         // 成功
        ApkInfoInvalid = 1,     // 游戏下载地址无效
        UACNotConfirmed = 2,    // 用户未确认UAC
        HardwareLimit = 3,      // 不符合硬件要求
        SpaceNotEnough = 4,     // 空间不足
    }

    /// <summary>
    /// Same names and numbers 0 to 13 as AppStateEnum, so a cast by value between them keeps the
    /// meaning.
    /// </summary>
    public enum GameState
    {
        None = 0,//结束
        Downloading = 1,//下载中
        Paused = 2,//暂停
        Downloaded=3,//已下载
        Installing = 4,//安装中
        DownloadError=5,//下载出错
        InstallError=6,//安装失败
        Installed = 7,//已安装
        Launching=8,//启动中
        Running=9,//已启动
        Uninstalling=10,//卸载中
        NeedUpdate=11,//需要更新
        Reserve = 12, // 预约
        Reserved = 13  // 已预约
    }

    public enum LaunchGameResult
    {
        ReqSuccess = 0,         // 成功
        AppNotFound = 1,        // 游戏没有被下载
        UACNotConfirmed = 2,    // 用户未确认UAC
        HardwareLimit = 3,      // 不符合硬件要求
        EngineInstalling = 4,   // 引擎安装中
        NeedUpdateEngine = 5,   // 需要更新引擎
    }

    public enum ProcessToCPlusTag
    {
        /* 指定协议：
         * 展示层：1~0xFFFFF
         */
        PRESENTER_BEGIN = 0,

        // 1、最小交叉协议包
        kSecPackType_Cross_GetGameCenterStateRsp        = PRESENTER_BEGIN + 1,// 获取管理进程状态
        kSecPackType_Cross_GetLocalGameListRsp          = PRESENTER_BEGIN + 2,// 获取本地游戏列表
        kSecPackType_Cross_LaunchGameRsp                = PRESENTER_BEGIN + 3,// 启动游戏
        kSecPackType_Cross_DownloadGameRsp              = PRESENTER_BEGIN + 4,// 下载游戏
        kSecPackType_Cross_GetGamesStateRsp             = PRESENTER_BEGIN + 5,// 获取游戏列表状态
        kSecPackType_Cross_DllInjectRsp                 = PRESENTER_BEGIN + 6,// 模块注入

        /// <summary>
        /// Upper end of the response range; response tags must stay between PRESENTER_BEGIN + 1 and
        /// this value so they never collide with request tags.
        /// </summary>
        PRESENTER_END = 0xFFFFF,
    }

    public enum ProcessToCSharpTag
    {
        /* 指定协议：
         * 客户端：0x100000~0x1FFFFF
         */
        CLIENT_BEGIN = 0x100000,

        // 1、最小交叉协议包
        kSecPackType_Cross_GetGameCenterStateReq        = CLIENT_BEGIN + 1,     // 获取管理进程状态
        kSecPackType_Cross_GetLocalGameListReq          = CLIENT_BEGIN + 2,     // 获取本地游戏列表
        /// <summary>
        /// Value 0x100003 pairs with LaunchGameRsp at 3, since both sit at offset 3.
        /// </summary>
        kSecPackType_Cross_LaunchGameReq                = CLIENT_BEGIN + 3,     // 启动游戏
        kSecPackType_Cross_DownloadGameReq              = CLIENT_BEGIN + 4,     // 下载游戏
        kSecPackType_Cross_GetGamesStateReq             = CLIENT_BEGIN + 5,     // 获取游戏列表状态
        kSecPackType_Cross_DllInjectReq                 = CLIENT_BEGIN + 6,     // 模块注入

        CLIENT_END  = 0x1FFFFF,
    }

}
