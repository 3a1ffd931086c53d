namespace ShareGameCenterMsg.H5Msg
{
    /// <summary>
    /// app的下载状态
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
        /// 下载完成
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

}
