using BelvaTra;
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using Wup.Jce;
using CrossMsg = SelmeNia.CrossMsg;

namespace SolteRen
{
    /// <summary>
    /// The room process's end of the bus towards the main client, the twin of the main client's
    /// ProxyMsgBus: each message it is registered for goes over the pipe as a CrossMsgBus (uri 1000).
    /// Messages posted across processes already go out through MsgService's cross sender, so only
    /// the names in vRegisters, messages this process posts for itself alone, need it.
    /// </summary>
    internal class MainExeMsgBus : IMsgBus
    {
        public Action<int, JceStruct> ActSendCrossMessage { get; set; }

        public List<string> vRegisters = new List<string>();

        public List<string> AllRegisters()
        {
            return vRegisters;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            // A message that came from the main client is not sent back to it.
            if (bcross)
                return;
            try
            {
                ActSendCrossMessage?.Invoke(1000, new CrossMsg.CrossMsgBus() { sUri = uri, vData = data });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
