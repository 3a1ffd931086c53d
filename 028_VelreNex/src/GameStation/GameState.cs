using Wup;

///---------------------------------------
/// GameStation 应用消息编码
namespace VelreNex.GameStation
{
    ///---------------------------------------
    /// 游戏列表项状态
    public enum GameState
    {
        /// <summary>
        /// Values are explicit so they stay stable even when states are reordered or added.
        /// </summary>
        None = 0,           //默认缺省状态
        Downloading = 1,    //正在下载中状态
        Paused = 2,         //暂停下载状态
        Downloaded = 3,     //下载完成状态
        Installing = 4,     //正在安装或解压中状态
        DownloadError = 5,  //下载错误状态
        InstallError = 6,   //安装错误状态
        Installed = 7,      //安装完成状态
        /// <summary>
        /// Launching and Running are separate values even though both carry the same note.
        /// </summary>
        Launching = 8,      //运行中状态
        Running = 9,        //运行中状态
        Uninstalling = 10,  //正在卸载状态
        NeedUpdate = 11,    //需要更新状态
        Reserve = 12,       //预约状态
        Reserved = 13,      //预约中状态
        FailedDownload = 14,
    }

}
