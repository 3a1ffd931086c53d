/*
 * Same names and implicit order as AppStateEnum, so each integer value, None 0 through Reserved
 * 13, names the same state.
 */
namespace ShareGameCenterMsg.CrossMsg
{
    public enum GameState
    {
        //默认
        None,
        //正在下载
        Downloading,
        Paused,
        Downloaded,
        //正在安装
        Installing,
        DownloadError,
        InstallError,
        Installed,
        Launching,
        //已经安装且正在运行
        Running,
        Uninstalling,
        NeedUpdate,
        Reserve,
        Reserved,
    }
}
