/*
 * A message source that is first initialized with a messenger to deliver to, then started and
 * stopped.
 */
namespace Zenterix.MiniProgram.Api.Message.Client
{
    /// <summary>
    /// 消息监听器，可以添加监控进来——比如TCP、UDP、发送礼物的消息进来等
    /// </summary>
    internal interface IMessageListener
    {
        bool Initialize(IClientMessenger clientMessenger);
        void StartListen();
        void StopListen();

    }
}
