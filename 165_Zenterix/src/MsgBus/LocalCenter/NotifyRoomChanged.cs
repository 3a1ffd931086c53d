/*
 * Carries two independent flags, bEnter and bAnchor, with no logic.
 */
namespace MsgBus.LocalCenter
{
    public class NotifyRoomChanged
    {
        public bool bEnter { get; set; }
        public bool bAnchor { get; set; }
    }
}
