/*
 * Holds a single integer result, iRet, as a settable property.
 */
namespace MsgBus.LocalComm
{
    public class ExitLives
    {
        public int iRet { get; set; }
    }
}
