namespace ShareGameCenterMsg.CrossMsg
{
    /// <summary>
    /// Copy of the shared state list; numbers must match every other copy.
    /// </summary>
    public enum GameState
    {
        None = 0,//结束
        Downloading = 1,//下载中
        Paused = 2,//暂停
        Downloaded=3,//已下载
        Installing = 4,//安装中
        DownloadError=5,//下载出错
        InstallError=6,//安装失败
        Installed = 7,//已安装
        Launching=8,//启动中
        Running=9,//已启动
        Uninstalling=10,//卸载中
        NeedUpdate=11,//需要更新
        Reserve = 12, // 预约
        Reserved = 13  // 已预约
    }
}
