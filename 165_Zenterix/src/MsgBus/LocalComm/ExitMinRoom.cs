/*
 * Carries one flag, bStopPlay, as a plain settable property.
 */
namespace MsgBus.LocalComm
{
    public class ExitMinRoom
    {
        public bool bStopPlay { get; set; }
    }
}
