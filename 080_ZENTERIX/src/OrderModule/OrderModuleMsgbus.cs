/*
 * Message bus endpoint for the order module: it lists the message types it wants and hands every
 * received message to a delegate assigned elsewhere. AllRegisters builds a fresh list of
 * Type.ToString names, which include the namespace, on each call. BusRecv forwards the uri, raw
 * bytes, sender, cross flag and object map unchanged.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using VelreNex.DraroRia;

namespace Zenterix.OrderModule
{
    class OrderModuleMsgbus : IMsgBus
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the single instance on first access, once even
        /// under concurrent access.
        /// </summary>
        private static readonly Lazy<OrderModuleMsgbus> lazy = new Lazy<OrderModuleMsgbus>(() => new OrderModuleMsgbus());
        public static OrderModuleMsgbus Instance { get { return lazy.Value; } }

        public List<string> AllRegisters()
        {
            var list = new List<string>();
            list.Add(typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString());//登录状态
            list.Add(typeof(VelreNex.DraroRia.CmdToSendOrder).ToString());
            list.Add(typeof(VelreNex.DraroRia.ToShowOrderDetail).ToString());
            list.Add(typeof(VelreNex.DraroRia.PlacingOrder).ToString());
            list.Add(typeof(VelreNex.DraroRia.AccompanyOrderStopNotice).ToString());
            list.Add(typeof(VelreNex.DraroRia.AccompanyOrderWindowCloseNotice).ToString());
            list.Add(typeof(VelreNex.DraroRia.CommandToOrderAction).ToString());
            list.Add(typeof(VelreNex.DraroRia.toShowAccompanyOrderApealWindow).ToString());
            list.Add(typeof(VelreNex.DraroRia.MicSeatUserChangeNotice).ToString());
            list.Add(typeof(VelreNex.WelriVo.UpdateRoomInfo).ToString());
            list.Add(typeof(VelreNex.DraroRia.GetGuruListData).ToString());
            list.Add(typeof(VelreNex.WelriVo.ImWndStateNotice).ToString());
            list.Add(typeof(VelreNex.WelriVo.AnchorLivingState).ToString());

            list.Add(typeof(VelreNex.Applet.LeaveRoom).ToString());

            return list;
        }

        /// <summary>
        /// Receives every message BusRecv sees; while it is unset, incoming messages are dropped.
        /// </summary>
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv
        {
            get;
            set;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            // Exceptions thrown by the handler are swallowed and never propagate back into the
            // bus.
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
