using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace Zenterix.GameAcceleratorProxy
{
    /// <summary>
    /// Receives the bus messages MainViewModel handles and hands them to InvokeBusRecv.
    /// </summary>
    class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            return new List<string>()
            {
                typeof(AppServerCfg).ToString(),
                typeof(VelreNex.GameAccelerator.ZalneLin).ToString(),
                typeof(VelreNex.GameAccelerator.OpenNewGameTool).ToString()
            };
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
        }
    }
}
