/*
 * Receiver that says whether it can handle an object, and handles it.
 */
namespace SynoTec.MiniProgram.Api.Receiver.Interface
{
    internal interface IReceiver
    {
        bool CanHandleReceived(object received);
        void HandleReceived(object received);
    }
}
