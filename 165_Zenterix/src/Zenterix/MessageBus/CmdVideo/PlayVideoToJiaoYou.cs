/*
 * A single message carrying seven long-valued fields and one living-state flag. Unset fields stay
 * at zero and false.
 */
namespace Zenterix.MessageBus.CmdVideo
{
    public class PlayVideoToJiaoYou
    {
        public long lTid { get; set; }
        public long lSid { get; set; }
        public long lPid { get; set; }
        public long iRoomId { get; set; }
        public long lYYIM { get; set; }
        public long lSourceType { get; set; }
        public long lGameId { get; set; }

        public bool bLivingState { get; set; }
    }
}
