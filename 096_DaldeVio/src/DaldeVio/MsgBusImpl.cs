/*
 * Implements the message bus interface. It exposes a public list of registered URIs, and each
 * received message goes to whatever delegate is assigned to InvokeBusRecv.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;

namespace DaldeVio
{
    class MsgBusImpl : IMsgBus
    {
        public List<string> Registers = new List<string>();

        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get => _InvokeBusRecv; set => _InvokeBusRecv = value; }
        private Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> _InvokeBusRecv;

        public List<string> AllRegisters()
        {
            // Returns the live list, not a copy, so callers that change it change Registers too.
            return Registers;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            // If no handler is assigned, the message is dropped.
            _InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
        }
    }
}
