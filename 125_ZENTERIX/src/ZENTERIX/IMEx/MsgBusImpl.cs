/*
 * Bus endpoint for the messaging module: AllRegisters lists the message types it takes, by their
 * Type.ToString names, and BusRecv hands each received message to whatever delegate InvokeBusRecv
 * holds.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;

namespace Zenterix.IMEx
{
    public class MsgBusImpl : IMsgBus
    {
        /// <summary>
        /// While this is null, BusRecv drops messages, and any exception from the delegate is
        /// swallowed.
        /// </summary>
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, Object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            // Type.ToString gives the namespace-qualified name, e.g.
            // "VelreNex.SolvoVo.EnterWatch".
            return new List<string>()
            {
                typeof(VelreNex.SolvoVo.EnterWatch).ToString(),
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
                typeof(VelreNex.WelriVo.ChatToUser).ToString(),
                typeof(VelreNex.WelriVo.ChatToUserById).ToString(),
                typeof(VelreNex.WelriVo.AnchorLivingState).ToString(),
                typeof(VelreNex.WelriVo.UpdateSubscribeState).ToString(),

                typeof(VelreNex.SolvoVo.IMEventMsg).ToString(),
                typeof(VelreNex.IM.Web2NoticeToIMMsg).ToString()

            };
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, Object> objMap)
        {
            try
            {
                this.InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch (Exception)
            {

            }
        }
    }
}
