/*
 * Carries one integer, iMode, with no range check or logic.
 */
namespace MsgBus.LocalComm
{
    public class ExitAnchor
    {
        public int iMode { get; set; }
    }
}
