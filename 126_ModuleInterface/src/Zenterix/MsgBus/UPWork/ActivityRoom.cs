namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// The room activity the client shows; g_roomActivity is the one the room page last entered.
    /// </summary>
    public class ActivityRoom
    {
        public enum UPType
        {
            attach,
        }

        public static UPType g_roomActivity { get; set; }
    }

    public class GoToRoomActivity
    {
        public ActivityRoom.UPType eType { get; set; }
        public bool bShow { get; set; }
    }
}
