namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// 用户操作类型
    /// </summary>
    public enum GSOperateType
    {
        /// <summary>
        /// 默认值
        /// </summary>
        None = 0,

        /// <summary>
        /// 查询app的安装状态
        /// </summary>
        InstallState = 1,

        /// <summary>
        /// 执行app的下载操作
        /// </summary>
        DownloadApp = 2,

        /// <summary>
        /// 启动app
        /// </summary>
        LaunchApp = 3
    }
}
