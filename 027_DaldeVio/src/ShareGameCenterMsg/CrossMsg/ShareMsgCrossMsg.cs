namespace ShareGameCenterMsg.CrossMsg
{
    /// <summary>
    /// 游戏消息类型-暂时小游戏只有 app 支持
    /// </summary>
    public enum CrossGameMsgTypeEnum
    {
        /// <summary>
        /// 通知网页，游戏信息改变，需要更新
        /// </summary>
        InsertGame = -1,
        /// <summary>
        /// APP请求新游戏信息
        /// - (wk) 网页自行征集新游戏信息
        /// - app 原生收集缓存设备信息
        /// </summary>
        GetGame = -2,
        /// <summary>
        /// - (wk) 上报设备游戏信息
        /// - app 原生状态改变将不同门户状态解析后，传递会游戏 state
        /// </summary>
        GameState = -3,
    }

    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// Member order gives the values, and AppStateEnum matches it, so any insertion must be
        /// made in both lists.
        /// </summary>
        None,
        /// <summary>
        /// 下载中
        /// </summary>
        Downloading,

        /// <summary>
        /// 下载暂停
        /// </summary>
        Paused,

        /// <summary>
        /// 下载完成
        /// </summary>
        Downloaded,

        /// <summary>
        /// 安装中
        /// </summary>
        Installing,

        /// <summary>
        /// 下载失败
        /// </summary>
        DownloadError,

        /// <summary>
        /// 安装失败
        /// </summary>
        InstallError,

        /// <summary>
        /// 安装成功
        /// </summary>
        Installed,

        /// <summary>
        /// 启动中
        /// </summary>
        Launching,

        /// <summary>
        /// 启动成功
        /// </summary>
        Running,

        /// <summary>
        /// 卸载中
        /// </summary>
        Uninstalling,

        /// <summary>
        /// 更新中
        /// </summary>
        NeedUpdate,

        /// <summary>
        /// 预约中
        /// </summary>
        Reserve,

        /// <summary>
        /// 已预约
        /// </summary>
        Reserved,
    }

    /// <summary>
    /// 获取游戏指令
    /// </summary>
    public enum GetGameCommand
    {
        /// <summary>
        /// Auto is -1, so it sits apart from the 0-based Get, Pause and Cancel.
        /// </summary>
        Auto = -1,
        Get = 0,
        Pause = 1,
        Cancel = 2,
    }
}
