/*
 * Request holding only an Action<object> callback for an untyped result.
 */
using System;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    public class GetNoLivingInfo
    {
        public Action<object> act { get; set; }
    }
}
