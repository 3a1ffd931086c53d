/*
 * Base class for dev-sys handlers: Initialize stores the manager, then OnInitialize, where
 * subclasses set TargetMessageEvent, decides whether MessageHandlerManager keeps the handler.
 */
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler
{
    internal abstract class DevSysMessageHandler : IDevMessageHandler
    {
        public bool Initialize(MessageHandlerManager manager)
        {
            Manager = manager;
            return OnInitialize();
        }

        protected virtual bool OnInitialize() => true;

        public bool IsTargetMessage(DEV.Message message)
        {
            // Matches only header type "dev-sys" with a body Event equal to TargetMessageEvent.
            return message.header.messType == "dev-sys" && message.body.Event == TargetMessageEvent;
        }

        public abstract bool HandleMessage(DEV.Message message);

        protected MessageHandlerManager Manager { get; set; }
        protected string TargetMessageEvent { get; set; }

    }
}
