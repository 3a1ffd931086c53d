/*
 * Starts a service that passes received data to a handler, and stops it.
 */
namespace Zenterix.MiniProgram.Api.Receiver.Interface
{
    /// <summary>
    /// 用来连接网络服务器，关闭网络服务器
    /// </summary>
    internal interface IReceiveService
    {
        bool StartService(IReceiverHandler receiverHandler);
        void StopService();
    }
}
