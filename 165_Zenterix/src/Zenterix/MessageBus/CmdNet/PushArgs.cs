/*
 * Event arguments for a push: a uri number, message id and byte payload.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdNet
{
    public class PushArgs : EventArgs
    {
        public long lUri { get; set; }
        public List<byte> vData { get; set; }
        public long lMsgId { get; set; }
    }
}
