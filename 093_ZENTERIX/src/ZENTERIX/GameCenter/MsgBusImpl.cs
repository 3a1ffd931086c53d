/*
 * Adapts IMsgBus to a delegate: each incoming message is forwarded unchanged to the handler set in
 * InvokeBusRecv, and AllRegisters returns the public Registers list itself.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace Zenterix.GameCenter
{
    class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool,
            Dictionary<string, object>> InvokeBusRecv { get; set; }
        public List<string> Registers = new List<string>();
        public List<string> AllRegisters()
        {
            return Registers;
        }
        public void BusRecv(string uri, List<byte> data, IMsgBus sender, 
            bool bcross, Dictionary<string, object> objMap)
        {
            InvokeBusRecv?.Invoke(uri,  data, sender, bcross, objMap);
        }
    }
}
