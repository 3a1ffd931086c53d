/*
 * Asks for the WebSocket state through a callback taking object.
 */
using System;

namespace Zenterix.MessageBus.CmdNet
{
    public class WsReqState
    {
        public Action<object> act { get; set; } = null;
    }
}
