/*
 * A minimal IMsgBus: AllRegisters hands back the public vRegisters list itself, and the receive
 * callback is a settable property.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;

namespace Zenterix.Advertise.WeChatGame
{
    public class WXGameMsgBus : IMsgBus
    {
        public List<string> vRegisters = new List<string>();

        public Action<string, System.Collections.Generic.List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters() => vRegisters;
    }
}
