/*
 * Decides whether a receiver is controlled for a received object; UpdateState refreshes that
 * state.
 */
namespace Zenterix.MiniProgram.Api.Receiver.Interface
{
    internal interface IReceiverController
    {
        bool IsControlled(IReceiver receiver, object received);
        void UpdateState();
    }
}
