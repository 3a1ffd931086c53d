/*
 * Callback that is given every object a receive service obtains.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface
{
  internal interface IReceiverHandler
  {
    void OnHandleReceive(object received);
  }
}
