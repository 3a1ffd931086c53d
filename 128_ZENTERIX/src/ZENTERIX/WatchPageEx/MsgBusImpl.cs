/*
 * Bus endpoint that reports the names held in vRegisters and passes each received message to
 * whatever InvokeBusRecv delegate is set, dropping it when none is.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;

namespace Zenterix.WatchPageEx
{
    class MsgBusImpl :IMsgBus
    {

        public List<string> AllRegisters()
        {
            // Returns the live list, not a copy.
            return vRegisters;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
        }

        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> vRegisters = new List<string>();
    }
}
