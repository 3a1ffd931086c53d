namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// Posted when the player enters or leaves a special view: iMode 1 is full screen, 2 the mini
    /// player.
    /// </summary>
    public class MiniVideo
    {
        /// <summary>
        /// The room's current mode (0 in the page's own layout).
        /// </summary>
        public static uint g_roomPlayMode = 0;

        public int iMode { get; set; }
        public bool bEnter { get; set; }
    }
}
