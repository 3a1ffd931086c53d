/*
 * Receiver that first checks whether it accepts an object, then handles it.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface
{
  internal interface IReceiver
  {
    bool CanHandleReceived(object received);

    void HandleReceived(object received);
  }
}
