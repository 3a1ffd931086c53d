using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;

namespace Zenterix.NotifyPopup
{
    /// <summary>
    /// The module's end of the bus: the type names in vRegisters reach InvokeBusRecv.
    /// </summary>
    public class MsgBusImpl : IMsgBus
    {
        public List<string> vRegisters = new List<string>();

        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            return vRegisters;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("BusRecv error: " + ex.Message);
            }
        }
    }
}
