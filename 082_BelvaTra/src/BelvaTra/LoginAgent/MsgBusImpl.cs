/*
 * Implements IMsgBus as a pass-through that reports no registrations and hands every incoming
 * message to the InvokeBusRecv delegate.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace BelvaTra.LoginAgent;

public class MsgBusImpl : IMsgBus
{
    public Action<string, List<byte>, IMsgBus?, bool, Dictionary<string, object?>?>? InvokeBusRecv { get; set; }

    public List<string> AllRegisters() { return new List<string>(); }
    public void BusRecv(string uri, List<byte> data, IMsgBus? sender = null, bool bcross = false, Dictionary<string, object?>? objMap = null)
    {
        try
        {
            // If no delegate is set, the message is dropped, and any exception from the delegate
            // is swallowed.
            InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
        }
        catch { }
    }
}
