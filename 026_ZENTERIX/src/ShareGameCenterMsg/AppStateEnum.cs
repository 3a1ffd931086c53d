/*
 * States of an app through download, install, run, update and reservation; members number
 * implicitly from None as 0.
 */
namespace ShareGameCenterMsg
{
    public enum AppStateEnum
    {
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
