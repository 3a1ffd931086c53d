/*
 * Holds a single integer, iMode, and its values are not checked here.
 */
namespace MsgBus.LocalComm
{
    public class ExitJiaoYou
    {
        public int iMode { get; set; }
    }
}
