namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// 游戏安装状态
    /// </summary>
    public enum GSInstallStateType
    {
        /// <summary>
        /// Zero is unset; NotInstalled is a separate reported state at 1.
        /// </summary>
        None = 0,
        NotInstalled = 1,
        Installing = 2,
        Installed = 3,
        InstallFailed = 4,
    }

    /// <summary>
    /// 游戏启动状态
    /// </summary>
    public enum GSLaunchStateType
    {
        /// <summary>
        /// AppNotFound is separate from Failed so callers can offer a download instead of a retry.
        /// </summary>
        None = 0,
        Launching = 1,
        Launched = 2,
        Failed = 3,       
        AppNotFound = 4,
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public enum GSOperateType
    {
        /// <summary>
        /// Tells which of the other GS enums a message carries.
        /// </summary>
        None = 0,
        InstallState = 1,        //游戏安装状态     
        DownloadApp = 2,         //下载应用  
        LaunchApp = 3,           //启动应用
        LaunchPcGame = 4,        //启动PC端游戏
    }

    /// <summary>
    /// PC端游戏启动结果枚举
    /// </summary>
    public enum PCGameLaunchResultEnum
    {
        /// <summary>
        /// Zero means no result was reported yet.
        /// </summary>
        None = 0,
        NotInstalled = 1,        // 游戏未安装
        LaunchSuccessful = 2,    // 启动成功
        LaunchFailed = 3,        // 启动失败
    }
}
