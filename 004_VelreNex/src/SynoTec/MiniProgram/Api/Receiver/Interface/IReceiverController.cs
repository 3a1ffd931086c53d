/*
 * Decides whether a receiver is controlled for a received object, and refreshes its own state.
 */
namespace SynoTec.MiniProgram.Api.Receiver.Interface
{
    internal interface IReceiverController
    {
        bool IsControlled(IReceiver receiver, object received);
        void UpdateState();
    }
}
