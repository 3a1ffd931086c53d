namespace Zenterix.RoomExtra.EventView
{
    // The pushes the room extras register for; the treasure box's task clean comes under the URI
    // 026's treasure box registers (1020200).
    public enum ESignal
    {
        eSignal_BoxTaskClean = 1020200,
    }
}
