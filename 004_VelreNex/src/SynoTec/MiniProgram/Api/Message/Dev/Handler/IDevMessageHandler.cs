/*
 * Dev message handler set up with a MessageHandlerManager; IsTargetMessage selects messages, and
 * HandleMessage processes them and returns a bool.
 */
namespace SynoTec.MiniProgram.Api.Message.Dev.Handler
{
    internal interface IDevMessageHandler
    {
        bool Initialize(MessageHandlerManager manager);

        bool IsTargetMessage(DEV.Message message);
        bool HandleMessage(DEV.Message message);
    }
}
