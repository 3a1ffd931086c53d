/*
 * Keeps an ordered list of dev message handlers and passes each message to the first handler that
 * claims it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Handler;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev
{
    internal class MessageHandlerManager
    {
        public void AddHandler(IDevMessageHandler handler)
        {
            try
            {
                // A null handler, or one whose Initialize returns false, is dropped silently; an
                // exception during Initialize is logged and the handler is not added.
                if (handler == null || !handler.Initialize(this))
                {
                    return;
                }
                _messageHandlers.Add(handler);
            }
            catch (Exception exp)
            {
                Impl.PostMessage(new TafLog($"Add Message Handler Failed! exception=>{exp}", true));
            }
        }

        public bool HandleMessage(DEV.Message message)
        {
            try
            {
                // Select is lazy and FirstOrDefault stops at the first element, so only the first
                // matching handler runs and its result is returned. With no match, the result is
                // false.
                return _messageHandlers.Where(devMessageHandler => devMessageHandler.IsTargetMessage(message))
                    .Select(devMessageHandler => devMessageHandler.HandleMessage(message))
                    .FirstOrDefault();
            }
            catch (Exception exp)
            {
                // A throwing handler makes the message count as unhandled.
                Impl.PostMessage(new TafLog($"Handle Message Failed! messageType=>{message.header.messType}, exception=>{exp}", true));
                return false;
            }
        }

        private readonly IList<IDevMessageHandler> _messageHandlers = new List<IDevMessageHandler>();
    }

}
