namespace Zenterix.MsgBus.UPWork
{
    /// <summary>
    /// The kind of room the client is in; the room modules set it when they enter one.
    /// </summary>
    public partial class ActivityWork
    {
        public static Model.RoomInfo.RoomType curRoomType { get; set; }
    }
}
