/*
 * Serves the page's message-bus link: AllRegisters reports the RefreshPage type name, and BusRecv
 * hands each message to InvokeBusRecv when set, swallowing any exception it throws.
 */
using System;
using System.Collections.Generic;

using BelvaTra.MsgBus;

using VelreNex.SolvoVo;

using BelvaTra.Log;
namespace Zenterix.MatchPage
{
    public class MsgBusImpl : IMsgBus
    {
        //接收消息
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }
 
        public List<string> AllRegisters()
        {
            return new List<string> { typeof(RefreshPage).ToString() };
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch
            {

            }
            
        }

    }
}
