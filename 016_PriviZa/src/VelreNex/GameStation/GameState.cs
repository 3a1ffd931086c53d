/*
 * Download, install and run states of a game as explicit codes 0 to 13; None is 0, the default
 * value.
 */
namespace VelreNex.GameStation {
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
    };
}
