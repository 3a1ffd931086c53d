/*
 * Message-bus endpoint that forwards each received message to whatever delegate is assigned to
 * InvokeBusRecv and reports the public vRegisters list as its registrations.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace Zenterix.HomePageEx2
{
    class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }
        public List<string> vRegisters = new List<string>();

        public List<string> AllRegisters()
        {
            // Returns the live list itself, so callers that modify it change this endpoint's
            // registrations.
            return vRegisters;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                // With no delegate assigned, the message is silently dropped; any exception thrown
                // by the handler is swallowed here.
                InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch (Exception e)
            {

            }

        }
    }
}
