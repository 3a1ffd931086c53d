namespace VelreNex.GameStation
{
/// <summary>
/// GameState
/// </summary>
public enum GameState :int 
{
    /// <summary>
    /// None = 0
    /// </summary>
    None = 0, 
    /// <summary>
    /// Downloading = 1
    /// </summary>
    Downloading = 1, 
    /// <summary>
    /// Paused = 2
    /// </summary>
    Paused = 2, 
    /// <summary>
    /// Downloaded = 3
    /// </summary>
    Downloaded = 3, 
    /// <summary>
    /// Installing = 4
    /// </summary>
    Installing = 4, 
    /// <summary>
    /// DownloadError = 5
    /// </summary>
    DownloadError = 5, 
    /// <summary>
    /// InstallError = 6
    /// </summary>
    InstallError = 6, 
    /// <summary>
    /// Installed = 7
    /// </summary>
    Installed = 7, 
    /// <summary>
    /// Launching = 8
    /// </summary>
    Launching = 8, 
    /// <summary>
    /// Running = 9
    /// </summary>
    Running = 9, 
    /// <summary>
    /// Uninstalling = 10
    /// </summary>
    Uninstalling = 10, 
    /// <summary>
    /// NeedUpdate = 11
    /// </summary>
    NeedUpdate = 11, 
    /// <summary>
    /// Reserve = 12
    /// </summary>
    Reserve = 12, 
    /// <summary>
    /// Reserved = 13
    /// </summary>
    Reserved = 13, 
}


}
