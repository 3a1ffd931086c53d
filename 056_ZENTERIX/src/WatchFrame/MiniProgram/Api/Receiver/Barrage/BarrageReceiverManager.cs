/*
 * Receiver manager whose push source is a BarrageService, so its receivers get decoded chat
 * notices.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Barrage
{
    class BarrageReceiverManager : ReceiverManger
    {
        public BarrageReceiverManager()
            : base(new BarrageService())
        {
        }
    }
}
