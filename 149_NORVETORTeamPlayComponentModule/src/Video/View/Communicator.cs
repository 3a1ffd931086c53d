extern alias externalproxy;
using System;
using System.Linq;
using NamedPipeClient = externalproxy::FXPipeWrapper.NamedPipeClient;
using PrimaryProtocol = externalproxy::VelreNex.NORRORIA.PrimaryProtocol;
using BelvaTra.Log;
using VelreNex.NORRORIA;
using Wup;
using Wup.Jce;

namespace NORVETOR.TeamPlayComponent.Module.Video.View
{
    /// <summary>
    /// The team-play player's pipe, shared by the three video views: they send their play, stop
    /// and resize packets through it and replay a cached play request when it connects.
    /// </summary>
    public class Communicator
    {
        static readonly Lazy<Communicator> _instance = new Lazy<Communicator>(() => new Communicator());
        public static Communicator Instance => _instance.Value;

        public EventHandler CommunicatorReadytEvent;
        public bool connected = false;

        private NamedPipeClient m_pipeClient = null;

        /// <summary>
        /// Opens the pipe that the player process serves under the given name.
        /// </summary>
        public void Connect(string pipeName)
        {
            try
            {
                m_pipeClient = new NamedPipeClient(pipeName, ".");
                m_pipeClient.ClientConnected += (s, e) =>
                {
                    connected = true;
                    CommunicatorReadytEvent?.Invoke(this, null);
                };
                m_pipeClient.ClientDisconnected += (s, e) => connected = false;
                m_pipeClient.Start();
            }
            catch (Exception e)
            {
                LogUtils.Error("TeamPlayCom", e.Message);
            }
        }

        /// <summary>
        /// Wraps the struct in a PrimaryProtocol envelope; dropped while the pipe is not connected.
        /// </summary>
        public void SendPipe(PrimaryPackType packType, JceStruct jce, string secPck = "")
        {
            if (!connected)
            {
                return;
            }

            var rsp = new PrimaryProtocol
            {
                iUrl = (int)packType,
                sSecPck = (string.IsNullOrEmpty(secPck) ? jce.GetType().ToString() : secPck),
                vData = WupHelper.RespToBytes(jce).ToList()
            };
            var byteBuf = WupHelper.RespToBytes(rsp);
            m_pipeClient?.PushMessage(ref byteBuf);
        }
    }
}
