/*
 * Carries three independent flags, bMin, bEnter and bPlayVideo, without logic.
 */
namespace MsgBus.LocalCenter
{
    public class NotifyVideoMin
    {
        public bool bMin { get; set; }
        public bool bEnter { get; set; }
        public bool bPlayVideo { get; set; }
    }
}
