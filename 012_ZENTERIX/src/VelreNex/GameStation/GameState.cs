/*
 * Game lifecycle states. Only None is explicit, so values run from 0 to 13, with Downloading at 1
 * and Reserved at 13.
 */
namespace VelreNex.GameStation {

    public enum GameState
    {
        None = 0,
        Downloading,
        Paused,
        Downloaded,
        Installing,
        DownloadError,
        InstallError,
        Installed,
        Launching,
        Running,
        Uninstalling,
        NeedUpdate,
        Reserve,
        Reserved,
    }
}
