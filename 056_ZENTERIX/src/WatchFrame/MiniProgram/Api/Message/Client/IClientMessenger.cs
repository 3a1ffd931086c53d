/*
 * Receives pushed messages as a topic string plus content object.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Client
{
  internal interface IClientMessenger
  {
    void OnPushMessage(string messageTopic, object messageContent);
  }
}
