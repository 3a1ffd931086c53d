/*
 * Decides whether a receiver is controlled for a received object, and updates state.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface
{
  internal interface IReceiverController
  {
    bool IsControlled(IReceiver receiver, object received);

    void UpdateState();
  }
}
