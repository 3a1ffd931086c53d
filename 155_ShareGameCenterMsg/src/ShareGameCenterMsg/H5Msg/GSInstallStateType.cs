namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// app的安装状态
    /// </summary>
    public enum GSInstallStateType
    {
        /// <summary>
        /// 默认空状态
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
}
