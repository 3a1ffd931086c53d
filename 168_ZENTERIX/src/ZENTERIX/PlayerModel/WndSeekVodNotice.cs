namespace Zenterix.PlayerModel
{
    /// <summary>
    /// Bus message: the player's vod position, in seconds (posted by ProcessManager, read by the vod bar).
    /// </summary>
    public class WndSeekVodNotice
    {
        public int iSeekTime { get; set; }
        public int iTotalTime { get; set; }
    }
}
