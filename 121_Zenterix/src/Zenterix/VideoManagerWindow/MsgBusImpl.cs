/*
 * Bridges the application message bus to this module. It declares one message type it wants to
 * receive and forwards each received message to whatever handler has been assigned to
 * InvokeBusRecv.
 */
using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Login;

namespace Zenterix.VideoManagerWindow
{
    public class MsgBusImpl : IMsgBus
    {
        public System.Action<string /* uri */
            , List<byte> /* data */ 
            , IMsgBus /* sender */
            , bool  /* cross */
            , Dictionary<string, object> /* objMap */> InvokeBusRecv { get; set; }

        /// <summary>
        /// Only LoginStateChangeNotcie is registered, by its full type name.
        /// </summary>
        public List<string> AllRegisters()
        {
            return new List<string>()
            {
                typeof(LoginStateChangeNotcie).ToString(),
            };
        }

        /// <summary>
        /// Messages that arrive before InvokeBusRecv is assigned are dropped, and exceptions from
        /// the handler are swallowed.
        /// </summary>
        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (InvokeBusRecv != null)
                {
                    InvokeBusRecv(uri, data, sender, bcross, objMap);
                }
            }
            catch
            {

            }
        }
    }
}
