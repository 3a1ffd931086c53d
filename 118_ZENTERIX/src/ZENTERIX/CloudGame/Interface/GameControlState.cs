namespace Zenterix.CloudGame.Interface
{
    /// <summary>
    /// Who drives the game on this client. NoControl is 0: a listener connects only then.
    /// </summary>
    public enum GameControlState
    {
        NoControl = 0,
        Control,
        OwnedControl,
        Watch
    }

    /// <summary>
    /// The control state a player carries in the room's player list (PlayerInfo.iControlState).
    /// </summary>
    public enum EGameControlState
    {
        EGameControlStateNone = 0,
        EGameControlStateGrab = 1
    }
}
