/*
 * Game lifecycle states starting at None = 0: download and install steps, the two errors at 5 and
 * 6, then Installed = 7 onward.
 */
namespace VelreNex.GameStation
{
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
        Reserved
    };
}
