namespace VelreNex.AudioRoom
{
    /// <summary>
    /// All Message types will be received by applet module in AudioRoom applet
    /// </summary>
    public enum SharedMessage : uint
    {
        /// <summary>
        /// Whether user in Mic or not by AudioRoom uid.
        /// </summary>
        kSharedMessage_ApplyMic = 0,
    }
}
