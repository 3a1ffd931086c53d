/*
 * State and operation enums for H5 game-center messages. Each starts at None = 0 and counts up
 * implicitly.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSDownloadStateType : int
    {
        None,
        Installing,
        Installed,
        Failed,
        UserCanceled
    }
    /// <summary>
    /// NotInstalled is 1 and Installed is 3 here, while in GSDownloadStateType Installed is 2. A
    /// value of one enum can't be cast into the other.
    /// </summary>
    public enum GSInstallStateType : int
    {
        None,
        NotInstalled,
        Installing,
        Installed,
        InstallFailed
    }
    public enum GSLaunchStateType : int
    {
        None,
        Launching,
        Launched,
        Failed,
        AppNotFound
    }
    /// <summary>
    /// InstallState 1, DownloadApp 2, LaunchApp 3, LaunchPcGame 4.
    /// </summary>
    public enum GSOperateType : int
    {
        None,
        InstallState,
        DownloadApp,
        LaunchApp,
        LaunchPcGame
    }
    /// <summary>
    /// LaunchSuccessful is 2 and LaunchFailed is 3.
    /// </summary>
    public enum PCGameLaunchResultEnum : int
    {
        None,
        NotInstalled,
        LaunchSuccessful,
        LaunchFailed
    }
}
