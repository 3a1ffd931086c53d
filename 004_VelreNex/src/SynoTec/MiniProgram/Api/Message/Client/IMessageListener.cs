/*
 * Message source bound to an IClientMessenger through Initialize, with controls to start and stop
 * listening.
 */
namespace SynoTec.MiniProgram.Api.Message.Client
{
    internal interface IMessageListener
    {
        bool Initialize(IClientMessenger clientMessenger);

        void StartListen();
        void StopListen();
    }
}
