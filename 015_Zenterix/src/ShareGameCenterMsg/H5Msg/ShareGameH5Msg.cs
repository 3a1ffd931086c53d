/*
 * Status codes for H5 game requests: separate install, download and launch progress enums, an
 * operation selector and a PC launch result, each with None at 0.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSInstallStateType
    {
        None = 0x0,
        NotInstalled = 0x1,
        Installing = 0x2,
        Installed = 0x3,
        InstallFailed = 0x4,
    }

    public enum GSDownloadStateType
    {
        None = 0x0,
        Installing = 0x1,
        Installed = 0x2,
        Failed = 0x3,
        UserCanceled = 0x4
    }

    public enum GSLaunchStateType
    {
        None = 0x0,
        Launching = 0x1,
        Launched = 0x2,
        Failed = 0x3,
        AppNotFound = 0x4
    }

    public enum GSOperateType
    {
        None = 0x0,
        InstallState = 0x1,
        DownloadApp = 0x2,
        LaunchApp = 0x3,
        LaunchPcGame = 0x4
    }


    public enum PCGameLaunchResultEnum
    {
        None = 0x0,
        /// <summary>
        /// Values after None are implicit: NotInstalled is 1, LaunchSuccessful 2 and LaunchFailed
        /// 3.
        /// </summary>
        NotInstalled,
        LaunchSuccessful,
        LaunchFailed,
    }
}
