/*
 * Handler for dev messages: initialized by a MessageHandlerManager, it checks each message and
 * handles it.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler
{
  internal interface IDevMessageHandler
  {
    bool Initialize(MessageHandlerManager manager);

    bool IsTargetMessage(DEV.Message message);

    bool HandleMessage(DEV.Message message);
  }
}
