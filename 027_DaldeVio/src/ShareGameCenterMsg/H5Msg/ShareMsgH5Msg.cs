namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// web操作结果
    /// </summary>
    public enum PCGameLaunchResultEnum
    {
        /// <summary>
        /// None is 0 and the remaining results are numbered explicitly from 1.
        /// </summary>
        None,
        /// <summary>
        /// 未安装
        /// </summary>
        NotInstalled = 1,
        /// <summary>
        /// 启动成功
        /// </summary>
        LaunchSuccessful = 2,
        /// <summary>
        /// 启动失败
        /// </summary>
        LaunchFailed = 3,
    }
    /// <summary>
    /// 操作类型 
    /// </summary>
    public enum GSOperateType
    {
        /// <summary>
        /// Every enum in this file starts with None at 0, so a missing field reads as None.
        /// </summary>
        None,
        /// <summary>
        /// 安装状态
        /// </summary>
        InstallState,
        /// <summary>
        /// 下载app
        /// </summary>
        DownloadApp,
        /// <summary>
        /// 打开app
        /// </summary>
        LaunchApp,
        /// <summary>
        /// 启动游戏
        /// </summary>
        LaunchPcGame,
    }
    /// <summary>
    /// 安装状态类型
    /// </summary>
    public enum GSInstallStateType
    {
        None,
        /// <summary>
        /// 未安装
        /// </summary>
        NotInstalled,
        /// <summary>
        /// 安装中
        /// </summary>
        Installing,
        /// <summary>
        /// 已安装
        /// </summary>
        Installed,
        /// <summary>
        /// 安装失败
        /// </summary>
        InstallFailed,
    }
    /// <summary>
    /// 下载状态类型
    /// </summary>
    public enum GSDownloadStateType
    {
        /// <summary>
        /// No downloading state. A successful download is reported as Installing or Installed.
        /// </summary>
        None,
        /// <summary>
        /// 安装中
        /// </summary>
        Installing,
        /// <summary>
        /// 已安装
        /// </summary>
        Installed,
        /// <summary>
        /// 下载失败
        /// </summary>
        Failed,
        /// <summary>
        /// 用户取消下载
        /// </summary>
        UserCanceled,
    }
    /// <summary>
    /// 打开类型
    /// </summary>
    public enum GSLaunchStateType
    {
        /// <summary>
        /// AppNotFound is separate from Failed, so callers can offer the download instead of a
        /// retry.
        /// </summary>
        None,
        /// <summary>
        /// 启动中
        /// </summary>
        Launching,
        /// <summary>
        /// 打开成功
        /// </summary>
        Launched,
        /// <summary>
        /// 打开失败
        /// </summary>
        Failed,
        /// <summary>
        /// app 未安装
        /// </summary>
        AppNotFound,
    }
}
