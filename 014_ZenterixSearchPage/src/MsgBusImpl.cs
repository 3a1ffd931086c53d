/*
 * Declares the message types this module listens for on the bus and passes every delivered message
 * to whatever handler is set on InvokeBusRecv.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using Zenterix.SearchPage.ViewModel;
using PriviZa.Rsp;

namespace Zenterix.SearchPage
{
    public class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { set; get; }
        public List<string> AllRegisters()
        {
            // Each key is the full type name given by ToString on the type, for example
            // "Namespace.TypeName", so senders must use the same naming.
            return new List<string> { typeof(AdvertiseSearchMsg).ToString(), typeof(VelreNex.WelriVo.AppServerCfg).ToString(), typeof(VelreNex.HYShader.GrayFilterNotice).ToString() };
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                // Nothing happens when no handler is set, and any exception the handler throws is
                // swallowed so it never reaches the bus.
                this.InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch
            { }
        }
    }
}
