/*
 * A receiver first reports whether it can handle an object, then handles it.
 */
namespace Zenterix.MiniProgram.Api.Receiver.Interface
{
    /// <summary>
    /// 处理来自IReceiveService
    /// </summary>
    internal interface IReceiver
    {
        bool CanHandleReceived(object received);
        void HandleReceived(object received);
    }
}
