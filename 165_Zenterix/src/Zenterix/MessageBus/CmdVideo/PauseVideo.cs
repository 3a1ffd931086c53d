namespace Zenterix.MessageBus.CmdVideo
{
    /// <summary>
    /// Asks the watch frame (178) to pause its player.
    /// </summary>
    public class PauseVideo
    {
    }
}
