/*
 * Enumerations for game center cross-side messages: the message kinds, a game's state, and the
 * command that controls fetching a game.
 */
namespace ShareGameCenterMsg.CrossMsg
{
    /// <summary>
    /// 游戏中心跨端消息类型
    /// </summary>
    public enum CrossGameMsgTypeEnum
    {
        /// <summary>
        /// Message kinds use negative values, counting down from -1.
        /// </summary>
        InsertGame = -1,
        GetGame = -2,
        GameState = -3
    }

    /// <summary>
    /// 游戏中心跨端应用状态消息类型
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// Names and values match AppStateEnum member for member, so a cast between the two keeps
        /// its meaning.
        /// </summary>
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
        Reserved = 13
    }

    /// <summary>
    /// 游戏获取控制命令
    /// </summary>
    public enum GetGameCommand
    {
        /// <summary>
        /// Auto takes -1, so Get at zero is the default value.
        /// </summary>
        Auto = -1,
        Get = 0,
        Pause = 1,
        Cancel = 2
    }
}
