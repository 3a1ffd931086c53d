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
        }

        public UPType eActivity { get; set; }
    }
}
