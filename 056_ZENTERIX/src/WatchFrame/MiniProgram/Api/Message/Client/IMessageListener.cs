/*
 * Message listener that is initialized with a messenger, then started and stopped.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
  internal interface IMessageListener
  {
    bool Initialize(IClientMessenger clientMessenger);

    void StartListen();

    void StopListen();
  }
}
