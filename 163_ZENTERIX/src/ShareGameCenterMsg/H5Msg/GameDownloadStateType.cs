namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering one
    /// changes the numbers of those after it.
    /// </summary>
    public enum GSDownloadStateType
    {
        /// <summary>
        /// 未下载
        /// </summary>
        None,

        /// <summary>
        /// 下载中
        /// </summary>
        Installing,

        /// <summary>
        /// 已下载
        /// </summary>
        Installed,

        /// <summary>
        /// 下载失败
        /// </summary>
        Failed,

        /// <summary>
        /// 用户取消
        /// </summary>
        UserCanceled
    }

    /// <summary>
    /// None, at zero, means the state has not been determined yet and is distinct from
    /// NotInstalled.
    /// </summary>
    public enum GSInstallStateType
    {
        /// <summary>
        /// 未估计状态
        /// </summary>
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
        InstallFailed
    }

    /// <summary>
    /// AppNotFound is kept apart from Failed, so a missing install is reported separately from a
    /// launch that failed.
    /// </summary>
    public enum GSLaunchStateType
    {
        /// <summary>
        /// 未估计状态
        /// </summary>
        None,

        /// <summary>
        /// 启动中
        /// </summary>
        Launching,

        /// <summary>
        /// 已启动
        /// </summary>
        Launched,

        /// <summary>
        /// 启动失败
        /// </summary>
        Failed,

        /// <summary>
        /// 找不到安装
        /// </summary>
        AppNotFound
    }

    public enum GSOperateType
    {
        /// <summary>
        /// Zero, and the default of an unset field of this type.
        /// </summary>
        None,
        
        /// <summary>
        /// 安装状态：安装、卸载
        /// </summary>
        InstallState,

        /// <summary>
        /// 下载状态：下载、完成下载、取消下载、下载失败
        /// </summary>
        DownloadApp,

        /// <summary>
        /// 启动游戏
        /// </summary>
        LaunchApp
    }
}
