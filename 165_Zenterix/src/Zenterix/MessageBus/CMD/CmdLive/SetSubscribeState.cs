/*
 * Subscribe-state change request: the IsSubscribe flag plus a Boolean callback.
 */
using System;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    public class SetSubscribeState
    {
        public Boolean IsSubscribe { get; set; }
        public Action<Boolean> Act { get; set; }
    }
}
