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
    /// The control a player starts the game process with (GamePlayerProxy.StartPlayer).
    /// </summary>
    public enum EGameControlState
    {
        EGameControlStateNone = 0,
        EGameControlStateGrab = 1
    }
}
