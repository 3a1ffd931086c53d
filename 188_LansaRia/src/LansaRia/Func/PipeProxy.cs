/*
 * Wraps a PipeClient connection. Outgoing requests are serialized into Jce structures and sent
 * through the pipe, and incoming pipe messages are turned into events or callbacks. Business and
 * push messages are decoded and raised again as PipeEventArgs holding the lUri and the payload
 * bytes. TAF responses go to the callback that was stored when the request was sent. The
 * request-id counter and the callback dictionary are shared by the sending threads and the receive
 * handlers, so a lock on the dictionary guards both. Exceptions are caught and discarded
 * throughout, so callers receive no error.
 */
using Zenterix.IPC;
using System;
using System.Collections.Generic;
using System.Linq;
using Wup;
using Wup.Jce;

namespace LansaRia.Func
{
    /// <summary>
    /// For both events raised by PipeProxy, data[0] is the long lUri and data[1] is the byte[]
    /// payload.
    /// </summary>
    public class PipeEventArgs : EventArgs
    {
        object[] _obj;
        public PipeEventArgs(Object[] obj)
        {
            _obj = obj;
        }
        public Object[] data
        {
            get
            {
                return _obj;
            }
            set
            {
                _obj = value;
            }
        }
    }
    public class PipeProxy
    {
        PipeClient pipeClient;

        public event EventHandler<PipeEventArgs> EventBusiness;

        public event EventHandler<PipeEventArgs> EventTafPush;

        public event EventHandler<EventArgs> EventTimeout;

        /// <summary>
        /// Handlers are attached before Connect can be called. If creating the client throws,
        /// pipeClient stays null and the Send calls, which use ?., then do nothing.
        /// </summary>
        public PipeProxy()
        {
            try
            {
                pipeClient = new PipeClient();
                pipeClient.EventTafPush += PipeClient_EventTafPush;
                pipeClient.EventTafRsp += PipeClient_EventTafRsp;
                pipeClient.EventBusiness += PipeClient_EventBusiness;
                // Timeouts are forwarded with the original sender, and subscriber exceptions are
                // caught here so they do not propagate back into PipeClient.
                pipeClient.EventTimeout += (s, e) =>
                {
                    try
                    {
                        EventTimeout?.Invoke(s, e);
                    }
                    catch { }
                };
            }
            catch { }
        }
        public void close()
        {
            try
            {
                DataCenter.logMsg("断开管道连接。");
                pipeClient.close();
            }
            catch { }
        }
        public void Connect()
        {
            try
            {
                DataCenter.logMsg("开始管道连接。");
                // The pipe name comes from App.startArgs, so that must be populated before this
                // call.
                pipeClient.Connect(App.startArgs.sPipeName);
            }
            catch { }
        }
        /// <summary>
        /// The request is serialized with RespToBytes and tagged with uri. No reply is tracked, and
        /// any answer arrives through EventBusiness instead.
        /// </summary>
        public void ReqBusiness<T>(T req,long uri)
        {
            try
            {
                OblaRa.SecBusiness seq = new OblaRa.SecBusiness();
                seq.lUri = (long)uri;
                seq.vData = req.RespToBytes().ToList();
                pipeClient?.Send(seq);
            }
            catch { }
        }

        /// <summary>
        /// Maps each request id to its pending callback. An entry is removed when a response with
        /// that id is handled.
        /// </summary>
        Dictionary<int, Action<UniPacket>> _dictTafReq = new Dictionary<int, Action<UniPacket>>();
        /// <summary>
        /// Starts at 1 and is only incremented under the lock, so each request gets a distinct id:
        /// the first call gets 1, the next gets 2.
        /// </summary>
        int lReqId = 1;

        /// <summary>
        /// Builds a UniPacket addressed to the given servant and function, then sends it through
        /// the overload below.
        /// </summary>
        public void ReqTaf<T>(T tafPacket, Action<UniPacket> act, string servent, string function)
        {
            var packet = tafPacket.MakeupPacket(servent, function);
            ReqTaf(packet, act);
        }

        public void ReqTaf(UniPacket pk, Action<UniPacket> act)
        {
            try
            {
                OblaRa.SecTafReq seqReq = new OblaRa.SecTafReq();
                seqReq.iReqMode = 2;
                seqReq.vData = pk.Encode().ToList();

                // The id is assigned and the callback registered before Send, so the callback is
                // already present when a fast reply is handled.
                lock (_dictTafReq)
                {
                    seqReq.iReqId = lReqId++;
                    _dictTafReq.Add(seqReq.iReqId, act);
                }

                pipeClient?.Send(seqReq);
            }
            catch { }
        }
        /// <summary>
        /// Reads a SecBusiness and raises EventBusiness with its lUri and payload bytes.
        /// </summary>
        private void PipeClient_EventBusiness(object sender, RecvArgs e)
        {
            try
            {
                var stream = new JceInputStream(e.vData);
                OblaRa.SecBusiness data = new OblaRa.SecBusiness();
                data.ReadFrom(stream);
                EventBusiness?.Invoke(this, new PipeEventArgs(new object[] { data.lUri, data.vData.ToArray() }));
            }
            catch { }
        }

        /// <summary>
        /// Decodes the inner UniPacket and looks up its callback by the packet's RequestId.
        /// Responses with null vData or an unknown id invoke nothing.
        /// </summary>
        private void PipeClient_EventTafRsp(object sender, RecvArgs e)
        {
            try
            {
                var stream = new JceInputStream(e.vData);
                OblaRa.SecTafRsp data = new OblaRa.SecTafRsp();
                data.ReadFrom(stream);
                if (data.vData != null)
                {
                    UniPacket pk = new UniPacket();
                    pk.Decode(data.vData.ToArray(), 0);
                    Action<UniPacket> tmpAct = null;
                    lock (_dictTafReq)
                    {
                        if (_dictTafReq.ContainsKey(pk.RequestId))
                        {
                            tmpAct = _dictTafReq[pk.RequestId];
                            _dictTafReq.Remove(pk.RequestId);
                        }
                    }
                    // The callback runs outside the lock, so user code never executes while the
                    // dictionary is held.
                    tmpAct?.Invoke(pk);
                }
            }
            catch { }
        }

        /// <summary>
        /// Decoded like business messages and raised as EventTafPush with the same {lUri, payload}
        /// shape.
        /// </summary>
        private void PipeClient_EventTafPush(object sender, RecvArgs e)
        {
            try
            {
                var stream = new JceInputStream(e.vData);
                OblaRa.SecTafPush data = new OblaRa.SecTafPush();
                data.ReadFrom(stream);
                EventTafPush?.Invoke(this, new PipeEventArgs(new object[] { data.lUri, data.vData.ToArray() }));
            }
            catch { }
        }
    }
}
