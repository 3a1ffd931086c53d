/*
 * Carries one integer, iMode, and nothing here restricts its value.
 */
namespace MsgBus.LocalComm
{
    public class ExitMatch
    {
        public int iMode { get; set; }
    }
}
