/*
 * Service started with a receiver handler and later stopped; start reports success.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface
{
  internal interface IReceiveService
  {
    bool StartService(IReceiverHandler receiverHandler);

    void StopService();
  }
}
