using System.Collections.Generic;
using SynoTec.MiniProgram.Api.Message.Dev.Handler;

namespace SynoTec.MiniProgram.Api.Message.Dev
{
    /// <summary>
    /// The developer-message handlers of a mini program: a message goes to the first handler that
    /// takes it.
    /// </summary>
    internal class MessageHandlerManager
    {
        private readonly List<IDevMessageHandler> _handlers = new List<IDevMessageHandler>();

        public bool AddHandler(IDevMessageHandler handler)
        {
            if (!handler.Initialize(this))
            {
                return false;
            }
            _handlers.Add(handler);
            return true;
        }

        public bool HandleMessage(DEV.Message message)
        {
            foreach (var handler in _handlers)
            {
                if (handler.IsTargetMessage(message))
                {
                    return handler.HandleMessage(message);
                }
            }
            return false;
        }
    }
}
