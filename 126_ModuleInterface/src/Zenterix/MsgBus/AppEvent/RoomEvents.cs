namespace Zenterix.MsgBus.AppEvent
{
    /// <summary>
    /// The room's live description changed.
    /// </summary>
    public class RoomDescChanged
    {
        public string sDesc { get; set; } = "";
    }
}
