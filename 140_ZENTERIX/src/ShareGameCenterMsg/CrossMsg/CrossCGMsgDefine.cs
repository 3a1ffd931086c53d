/*
 * Enums for cross-process game-center messages: message kinds with negative codes, install and run
 * states, and download commands.
 */
namespace ShareGameCenterMsg.CrossMsg
{
    public enum CrossGameMsgTypeEnum : int
    {
        /// <summary>
        /// Message kinds are negative, from -1 down to -3.
        /// </summary>
        InsertGame = -1,
        GetGame = -2,
        GameState = -3
    }
    /// <summary>
    /// Matches AppStateEnum and VelreNex.GameStation.GameState value for value, 0-13.
    /// </summary>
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
    public enum GetGameCommand : int
    {
        /// <summary>
        /// Auto is -1, so Get, Pause and Cancel take 0, 1 and 2.
        /// </summary>
        Auto = -1,
        Get,
        Pause,
        Cancel
    }
}
