namespace ShareGameCenterMsg
{
    /// <summary>
    /// Button caption states; numbers differ from AppStateEnum, so each state needs mapping rather
    /// than a cast.
    /// </summary>
    public enum BtnTextState
    {
        /// <summary>
        /// 下载
        /// </summary>
        DownLoad        = 0,
        /// <summary>
        /// 暂停下载
        /// </summary>
        Pause           = 1,
        /// <summary>
        /// 安装
        /// </summary>
        Install         = 2,
        /// <summary>
        /// 继续
        /// </summary>
        Continue        = 3,
        /// <summary>
        /// 安装中
        /// </summary>
        Installing      = 4,
        /// <summary>
        /// 打开
        /// </summary>
        Open            = 5,
        /// <summary>
        /// 打开中
        /// </summary>
        Opening         = 6,
        /// <summary>
        /// 卸载中
        /// </summary>
        Uninstalling    = 7,
        /// <summary>
        /// 更新
        /// </summary>
        Update          = 8,
        /// <summary>
        /// 预约
        /// </summary>
        Reserve         = 9,
        /// <summary>
        /// 已预约
        /// </summary>
        Reserved        = 10,
        /// <summary>
        /// 二维码
        /// </summary>
        QrCode          = 11
    }
}
