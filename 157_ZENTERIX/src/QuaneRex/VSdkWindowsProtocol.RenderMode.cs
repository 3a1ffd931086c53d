namespace QuaneRex
{
    public sealed partial class StartArgs
    {
        /// <summary>
        /// How the player draws its frames; the players that host it in WPF (HySdkMediaPlay) set 1.
        /// </summary>
        public int iRenderMode { get; set; }
    }
}
