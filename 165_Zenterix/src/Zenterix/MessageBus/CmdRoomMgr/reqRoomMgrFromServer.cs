namespace Zenterix.MessageBus.CmdRoomMgr
{
    /// <summary>
    /// Asks the chat pane (182) to fetch the viewer's room-manager role from the server again.
    /// </summary>
    public class reqRoomMgrFromServer
    {
    }
}
