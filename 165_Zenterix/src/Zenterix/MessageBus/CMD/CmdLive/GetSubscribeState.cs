/*
 * Request holding only a Boolean callback for the subscribe state.
 */
using System;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    public class GetSubscribeState
    {
        public Action<Boolean> Act { get; set; }
    }
}
