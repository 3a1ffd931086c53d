namespace VelreNex.GameStation
{
    /// <summary>
    /// Numeric values are shared with other components, so the order must not change.
    /// </summary>
    public enum GameState
    {
        None = 0,//未下载
        Downloading = 1,//正在下载
        Paused = 2,//暂停下载
        Downloaded = 3,//下载完成
        Installing = 4,//安装游戏中
        DownloadError = 5,//下载错误
        InstallError = 6,//安装失败
        Installed = 7,//已安装
        Launching = 8,//启动中
        Running = 9,//运行中
        Uninstalling = 10,//卸载中
        NeedUpdate = 11,//可升级
        /// <summary>
        /// Reserve and Reserved carry no description in this code.
        /// </summary>
        Reserve = 12,
        Reserved = 13
    }
}
