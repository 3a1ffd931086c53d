namespace Zenterix.OrderModule.Module.SinglePlayer.ViewModel
{
    /// <summary>
    /// The player's states; SinglePlayerVM casts the player's integer state to it, so the values
    /// are those of TeldaVio.MediaPlay.HySdkMediaPlay.HyPlayEvent.
    /// </summary>
    public enum HyPlayEvent
    {
        HyMedia_IDLE = -1,
        HyMedia_START = 0,
        HyMedia_READY = 1,
        HyMedia_BUFFERING = 2,
        HyMedia_PLAYING = 3,
        HyMedia_ENDED = 4,
        HyMedia_PAUSED = 5,
        HyMedia_STOPED = 6,
        HyMedia_ERROR = 7
    }
}
