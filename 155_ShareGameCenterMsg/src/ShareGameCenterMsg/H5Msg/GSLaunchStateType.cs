namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// app的启动状态
    /// </summary>
    public enum GSLaunchStateType
    {
        /// <summary>
        /// 默认空状态
        /// </summary>
        None,

        /// <summary>
        /// 启动中
        /// </summary>
        Launching,

        /// <summary>
        /// 启动成功
        /// </summary>
        Launched,

        /// <summary>
        /// 启动失败
        /// </summary>
        Failed,

        /// <summary>
        /// app不存在，无法启动
        /// </summary>
        AppNotFound
    }
}
