namespace Zenterix.ChatView.Model
{
    /// <summary>
    /// The viewer's own role in the room, as the user card reads it (ToolBarVM.UserRoomRole).
    /// </summary>
    public class UserRoomRoleInfo
    {
        public RoomMgrStateInfo RoomMgrState { get; } = new RoomMgrStateInfo();

        public bool bInShowUidWhiteList { get; set; }
    }

    public class RoomMgrStateInfo
    {
        public bool bIsRoomManager { get; set; }
    }
}
