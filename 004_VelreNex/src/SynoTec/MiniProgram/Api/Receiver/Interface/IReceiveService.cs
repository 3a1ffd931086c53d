/*
 * Service started with the handler that takes its input; StartService reports whether it started.
 */
namespace SynoTec.MiniProgram.Api.Receiver.Interface
{
    internal interface IReceiveService
    {
       bool StartService(IReceiverHandler receiverHandler);
        void StopService();
    }
}
