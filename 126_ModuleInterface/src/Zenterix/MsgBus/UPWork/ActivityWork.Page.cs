namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// Posted on the UI dispatcher when the client enters a page or a room activity; eActivity
    /// names which (the anchor page enters on Anchor and leaves its channel on LiveOutCustom).
    /// </summary>
    public partial class ActivityWork
    {
        public enum UPType
        {
            Anchor,
            LiveInCustom,
            LiveOutCustom,
            // The navigation bar (145) enters the subscription (double-cycle) tab by it; numbered after the others.
            UP_RoomTab_CycleActivity,
        }

        public UPType eActivity { get; set; }
    }
}
