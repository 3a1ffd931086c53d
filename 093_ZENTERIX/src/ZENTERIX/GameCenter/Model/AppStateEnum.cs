namespace Zenterix.GameCenter.Model
{
    /// <summary>
    /// Numeric values are shared with the other copies of this state list, so a value here must
    /// match the same name in every copy.
    /// </summary>
    public enum AppStateEnum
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
        Reserved = 13 // 已预约
    }
}
