using System;
using System.Collections.Generic;
using System.Linq;
using BelvaTra.Log;
using Zenterix.MiniProgram.Api.Message.Dev.Handler;

namespace Zenterix.MiniProgram.Api.Message.Dev
{
    /// <summary>
    /// Hands a developer message to the first handler that takes it.
    /// </summary>
    internal class MessageHandlerManager
    {
        private readonly List<IDevMessageHandler> _messageHandlers = new List<IDevMessageHandler>();

        /// <summary>
        /// A handler whose Initialize fails is not added.
        /// </summary>
        public void AddHandler(IDevMessageHandler handler)
        {
            if (handler != null && handler.Initialize(this))
            {
                _messageHandlers.Add(handler);
            }
        }

        public bool HandleMessage(DEV.Message message)
        {
            try
            {
                var handler = _messageHandlers.FirstOrDefault(h => h.IsTargetMessage(message));
                return handler != null && handler.HandleMessage(message);
            }
            catch (Exception e)
            {
                Logging.Impl.Error($"Handle Message Failed! exception=>{e}");
                return false;
            }
        }
    }
}
