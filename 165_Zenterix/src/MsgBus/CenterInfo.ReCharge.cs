namespace MsgBus
{
    /// <summary>
    /// What the recharge module (Zenterix.ReCharge) reads of the room state under its own names.
    /// </summary>
    public partial class CenterInfo
    {
        /// <summary>Whether the web pages are shown in the IE control rather than the web view.</summary>
        public bool bIEPriority { get; set; }

        public long lRoomId { get { return lRoomID; } set { lRoomID = value; } }
    }
}
