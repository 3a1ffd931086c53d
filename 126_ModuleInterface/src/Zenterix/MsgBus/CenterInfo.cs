namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts name the bus's shared state Zenterix.MsgBus.CenterInfo.Instance; it is the
    /// one MsgBus.CenterInfo object of Zenterix.MessageBus, so both generations read and write the
    /// same values.
    /// </summary>
    public static class CenterInfo
    {
        public static global::MsgBus.CenterInfo Instance
        {
            get { return global::MsgBus.CenterInfo.Instance(); }
        }
    }
}
