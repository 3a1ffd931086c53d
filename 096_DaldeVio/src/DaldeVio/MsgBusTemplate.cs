using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;

namespace DaldeVio
{
    /// <summary>
    /// A bus endpoint that receives the type names added to vRegisters and hands them to
    /// InvokeBusRecv.
    /// </summary>
    public class MsgBusTemplate : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> vRegisters = new List<string>();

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
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }
    }
}
