/*
 * Carries one flag, bFull, as a settable property and nothing more.
 */
namespace MsgBus.LocalCenter
{
    public class NotifyFullScreen
    {
        public bool bFull { get; set; }
    }
}
