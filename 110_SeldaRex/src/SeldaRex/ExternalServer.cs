using System;
using System.Linq;
using FXPipeWrapper;
using SeldaRex.Utility;
using VelreNex.NORRORIA;
using Wup;

namespace SeldaRex
{
    /// <summary>
    /// The pipe end of 028's PipeProxy: the client connects to the pipe named as the mutex and sends
    /// PrimaryProtocol envelopes (iUrl the pack type, sSecPck the message's type name, vData the message).
    /// The helper's handlers for them (download, LAN, anchor, report, performance monitor) are not in the
    /// code, so each message is only read and logged.
    /// </summary>
    internal class ExternalServer
    {
        private static readonly Lazy<ExternalServer> lazyInstance = new Lazy<ExternalServer>(() => new ExternalServer());
        internal static ExternalServer Instance => lazyInstance.Value;

        private NamedPipeServer m_pipeServer;

        internal void Start(string sPipeName)
        {
            try
            {
                m_pipeServer = new NamedPipeServer(sPipeName);
                m_pipeServer.ClientConnected += (s, e) => LogUtils.Log("SeldaRex", "client connected");
                m_pipeServer.ClientDisconnected += (s, e) => LogUtils.Log("SeldaRex", "client disconnected");
                m_pipeServer.ServerMessage += (s, e) => OnMessage(e.byteBuf);
                m_pipeServer.Start();
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaRex", ex.ToString());
            }
        }

        /// <summary>Reads one envelope; null when the bytes are no PrimaryProtocol.</summary>
        internal static PrimaryProtocol Read(byte[] buf)
        {
            var proto = WupHelper.ByteToResp<PrimaryProtocol>(buf);
            if (proto == null || string.IsNullOrEmpty(proto.sSecPck))
                return null;
            return proto;
        }

        private void OnMessage(byte[] buf)
        {
            try
            {
                var proto = Read(buf);
                if (proto == null)
                    return;
                LogUtils.Log("SeldaRex", string.Format("recv {0} {1}, {2} bytes", (PrimaryPackType)proto.iUrl, proto.sSecPck, proto.vData?.Count ?? 0));
            }
            catch (Exception ex)
            {
                LogUtils.Error("SeldaRex", ex.ToString());
            }
        }
    }
}
