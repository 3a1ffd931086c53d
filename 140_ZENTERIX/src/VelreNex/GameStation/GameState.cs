/*
 * Game download, install and run states numbered 0-13 in declaration order, from None to Reserved.
 */
namespace VelreNex.GameStation
{
    public enum GameState : int
    {
        None,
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
    }
}
