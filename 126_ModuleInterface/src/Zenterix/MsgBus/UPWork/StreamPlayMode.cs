namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// Values of MiniVideo.g_roomPlayMode; the page's own layout is 0.
    /// </summary>
    public static class StreamPlayMode
    {
        public const uint StreamLayoutMode = 0;
    }
}
