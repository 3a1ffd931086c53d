/*
 * Receives a pushed message as a topic string plus an untyped content object.
 */
namespace Zenterix.MiniProgram.Api.Message.Client
{
    /// <summary>
    /// 用来传递不同监听器的消息内容(专指上层可见的用户消息，不包括心跳消息等，至少对ApiMessenger不可见)
    /// </summary>
    internal interface IClientMessenger
    {
        void OnPushMessage(string messageTopic, object messageContent);
    }
}
