/*
 * Numbers a game's lifecycle states: None, then download, install, launch, run, uninstall and
 * update. Download and install errors have their own values, 5 and 6, and the reservation states
 * are 12 and 13.
 */
namespace VelreNex.GameStation
{

    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum GameState
    {

        None = 0,

        Downloading = 1,

        Paused = 2,

        Downloaded = 3,

        Installing = 4,

        DownloadError = 5,

        InstallError = 6,

        Installed = 7,

        Launching = 8,

        Running = 9,

        Uninstalling = 10,

        NeedUpdate = 11,

        /// <summary>
        /// 还没预约
        /// </summary>
        Reserve = 12,

        /// <summary>
        /// 已经预约
        /// </summary>
        Reserved = 13,
    }
}
