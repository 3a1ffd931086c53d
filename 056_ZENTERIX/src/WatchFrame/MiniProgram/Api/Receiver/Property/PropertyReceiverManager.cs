/*
 * Receiver manager whose push source is a PropertyService, so its receivers get decoded gift
 * broadcast packets.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Property
{
    class PropertyReceiverManager : ReceiverManger
    {
        public PropertyReceiverManager()
            : base(new PropertyService())
        {
        }
    }
}
