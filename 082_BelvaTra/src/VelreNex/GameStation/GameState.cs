/*
 * Lists the states a game passes through from download to running, with the error states 5 and 6
 * and the reservation states 12 and 13.
 */
namespace VelreNex.GameStation
{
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
        Reserve = 12,
        Reserved = 13,
    }
}
