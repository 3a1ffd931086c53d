namespace Zenterix.MessageBus.LocalComm
{
    /// <summary>
    /// iState carries the room's live state (CST.ROOM_DEF.ROOMLIVEING values, 2 while a presenter is on).
    /// </summary>
    public class CommActiveNevViwerState
    {
        public int iState { get; set; }
    }
}
