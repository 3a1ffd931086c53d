/*
 * Adapts IMsgBus to a settable delegate. AllRegisters returns the Registers list instance itself,
 * and BusRecv forwards each message to InvokeBusRecv, dropping it while that delegate is null.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using BelvaTra.MsgBus;

namespace Zenterix.GameService;

internal class MsgBusImpl : IMsgBus
{
    public List<string> AllRegisters()
    {
        return Registers;
    }

    public List<string> Registers = new List<string>();

    public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross,
        Dictionary<string, object> objMap)
    {
        InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
    }

    public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }
}
