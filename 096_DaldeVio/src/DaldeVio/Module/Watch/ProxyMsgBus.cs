/*
 * Forwards messages from the main-process bus to the cross-process watch module. BusRecv takes a
 * uri and byte payload, JceCrossSend wraps them in a CrossMsgBus, and the result goes to
 * ActSendCrossMessage, which the owner must set.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using SelmeNia.CrossMsg;
using VelreNex.WelriVo;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace DaldeVio.Module.Watch
{
    // 专供给跨进程观看模块的在主进程的监听消息
    internal class ProxyMsgBus : IMsgBus
    {
        /// <summary>
        /// Sink for outgoing cross messages; while it is null, JceCrossSend silently drops each
        /// message.
        /// </summary>
        public Action<int, JceStruct> ActSendCrossMessage { get; set; }
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }



        /// <summary>
        /// Points InvokeBusRecv at BusRecv, so callers that use the delegate reach the forwarding
        /// path.
        /// </summary>
        public ProxyMsgBus()
        {
            InvokeBusRecv = BusRecv;
        }

        /// <summary>
        /// Returns six type names as strings, produced by Type.ToString.
        /// </summary>
        public List<string> AllRegisters()
        {
            return new List<string>()
            {
                typeof(AppServerCfg).ToString(),
                typeof(AnchorLivingState).ToString(),
                typeof(SecDownloadRsp).ToString(),
                typeof(UserLevel).ToString(),
                typeof(CefSharpState).ToString(),
                typeof(WSConnectedEvent).ToString()
            };
        }

        /// <summary>
        /// sender, bcross and objMap are ignored; a failure while packing or sending is logged by
        /// its message and not rethrown.
        /// </summary>
        public void BusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                JceCrossSend(uri, data);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void JceCrossSend(string uri, List<byte> data)
        {
            CrossMsgBus msg = new CrossMsgBus();
            msg.sUri = uri;
            msg.vData = data;
            ActSendCrossMessage?.Invoke(1000, msg);
        }
    }
}
