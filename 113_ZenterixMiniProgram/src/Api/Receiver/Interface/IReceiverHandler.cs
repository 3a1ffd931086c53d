/*
 * A single callback that receives each incoming object as an untyped value.
 */
namespace Zenterix.MiniProgram.Api.Receiver.Interface
{
    /// <summary>
    /// IReceiver的上层，可以处理receive的消息，一般调用完IReceiver类的方法，就会调用这里的方法
    /// </summary>
    internal interface IReceiverHandler
    {
        void OnHandleReceive(object received);
    }
}
