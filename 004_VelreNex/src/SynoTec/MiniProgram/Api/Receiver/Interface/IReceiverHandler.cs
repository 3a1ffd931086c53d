/*
 * Callback that takes a received object typed only as object.
 */
namespace SynoTec.MiniProgram.Api.Receiver.Interface
{
    internal interface IReceiverHandler
    {
        void OnHandleReceive(object received);
    }
}
