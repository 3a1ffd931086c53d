/*
 * Holds one integer, iMode, with no logic or validation attached.
 */
namespace MsgBus.LocalComm
{
    public class ExitWatch
    {
        public int iMode { get; set; }
    }
}
