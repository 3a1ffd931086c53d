/*
 * Holds the single client end of a named pipe to another process and carries advertise messages
 * across it. InitPipeClient must run first: it creates the client, attaches the connect, close and
 * receive handlers, and connects by name. Outgoing Jce structs are serialized and tagged with a
 * SecPackType code. Incoming advertise responses are decoded and republished on the local message
 * bus under the name they carry. Errors are logged and not thrown.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Linq;
using System.Security.Principal;
using BelvaTra.MsgBus;
using SelmeNia;
using Wup;
using Wup.Jce;

namespace Zenterix.AdvRoomProxy
{
    public class AdvertiseProxy
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the instance once, on first access, and its default mode makes that
        /// initialization thread-safe.
        /// </summary>
        public static AdvertiseProxy Instance => Lazy.Value;
        private static readonly Lazy<AdvertiseProxy> Lazy = new Lazy<AdvertiseProxy>(()=>new AdvertiseProxy());

        //跨进程通道
        private CrossPipe.CrossPipeClient _pipeClient;

        /// <summary>
        /// A repeat call reuses the existing client, binds the handlers again and connects again
        /// with the given name.
        /// </summary>
        public void InitPipeClient(string pipeName)
        {
            try
            {
                if (_pipeClient == null)
                {
                    _pipeClient = new CrossPipe.CrossPipeClient();
                }
                
                _pipeClient.ActionConnected = OnPipeConnected;
                _pipeClient.ActionClosed = OnPipeClosed;
                _pipeClient.ActionReceived = OnPipeReceived;
                _pipeClient.Connect(pipeName);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Before InitPipeClient runs, _pipeClient is null, so the message is dropped without an
        /// error or a log line.
        /// </summary>
        public void SendCrossMessage(int uri, JceStruct jce)
        {
            try
            {
                var datas = WupHelper.RespToBytes(jce).ToList();
                var message = new CrossMessage() {iUri = uri, vData = datas};
                _pipeClient?.SendMessageAsync(message);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 处理客户端pipe收到的消息
        /// </summary>
        /// <param name="message"></param>
        private void OnPipeReceived(CrossMessage message)
        {
            try
            {
                // Only advertise responses are handled; every other iUri is ignored.
                switch (message.iUri)
                {
                    case (int)(SecPackType.kSecPackType_Cmd_Advertise_Rsp):
                        // The payload is a CrossAdvMsgBus. Its inner bytes go to
                        // MsgService.CrossRecv unchanged, keyed by the bus name that the sender
                        // set.
                        SelmeNia.CrossAdvertise.CrossAdvMsgBus msgBus = WupHelper.ByteToResp<SelmeNia.CrossAdvertise.CrossAdvMsgBus>(message.vData.ToArray());
                        MsgService.CrossRecv(msgBus.MsgBusName, msgBus.vData);
                        break;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        
        /// <summary>
        /// pipe关闭
        /// </summary>
        private void OnPipeClosed()
        {
            var str = $"advertise pipe closed...";
            LogHelper.LogInfo(str);
            System.Diagnostics.Trace.WriteLine(str);
        }
        
        /// <summary>
        /// pipe成功建立连接
        /// </summary>
        private void OnPipeConnected()
        {
            var str = $"advertise pipe connected...";
            LogHelper.LogInfo(str);
            System.Diagnostics.Trace.WriteLine(str);
        }
    }
}
