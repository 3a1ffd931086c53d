using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using ModuleInterface;
using QuaneRex;
using TeldaVio.Common;
using Wup.Jce;

namespace TeldaVio
{
    /// <summary>
    /// Writes messages to the player process: each a ProcessToCPlus (protocol id, Jce payload)
    /// behind a 4-byte length, on a pipe this side creates and the player connects to.
    /// </summary>
    public class TafSender
    {
        private readonly NamedPipeServerStream m_pipe;
        private readonly object m_lock = new object();

        public TafSender(string pipeName)
        {
            m_pipe = new NamedPipeServerStream(pipeName, PipeDirection.Out, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            m_pipe.BeginWaitForConnection(ar =>
            {
                try
                {
                    m_pipe.EndWaitForConnection(ar);
                }
                catch (Exception e)
                {
                    Logger.Instance.Information("TafSender wait for connection ended: " + e.Message);
                }
            }, null);
        }

        public bool sendToClient(JceStruct taf, kProcessToClient type)
        {
            byte[] payload;
            if (JcePacketHelper.encodeJcePacket(taf, out payload) != 0)
            {
                return false;
            }
            byte[] packet;
            if (JcePacketHelper.encodeJcePacket(new ProcessToCPlus { iProtocolId = (int)type, vData = new List<byte>(payload) }, out packet) != 0)
            {
                return false;
            }
            lock (m_lock)
            {
                if (!m_pipe.IsConnected)
                {
                    return false;
                }
                try
                {
                    m_pipe.Write(BitConverter.GetBytes(packet.Length), 0, 4);
                    m_pipe.Write(packet, 0, packet.Length);
                    m_pipe.Flush();
                    return true;
                }
                catch (IOException e)
                {
                    Logger.Instance.Error("TafSender write failed: " + e.Message);
                    return false;
                }
            }
        }

        public void Stop()
        {
            m_pipe.Dispose();
        }
    }

    /// <summary>
    /// Reads the player process's messages from a pipe this side creates and hands each payload to
    /// the callback registered for its protocol id.
    /// </summary>
    public class TafReceiver
    {
        private readonly NamedPipeServerStream m_pipe;
        private readonly Dictionary<int, Action<byte[]>> m_callbacks = new Dictionary<int, Action<byte[]>>();
        private volatile bool m_stopped;

        public event EventHandler CPipeClientConnected;
        public event EventHandler CPipeClientDisconnected;

        public TafReceiver(string pipeName)
        {
            m_pipe = new NamedPipeServerStream(pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            var thread = new Thread(ReadLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void RegisterClientReqCallback(int type, Action<byte[]> callback)
        {
            lock (m_callbacks)
            {
                m_callbacks[type] = callback;
            }
        }

        public void Dispatch(byte[] packet)
        {
            ProcessToCPlus msg = new ProcessToCPlus();
            if (JcePacketHelper.decodeJcePacket(msg, packet) != 0)
            {
                return;
            }
            Action<byte[]> callback;
            lock (m_callbacks)
            {
                m_callbacks.TryGetValue(msg.iProtocolId, out callback);
            }
            if (callback != null)
            {
                callback(msg.vData == null ? new byte[0] : msg.vData.ToArray());
            }
        }

        private void ReadLoop()
        {
            try
            {
                m_pipe.WaitForConnection();
                CPipeClientConnected?.Invoke(this, EventArgs.Empty);
                byte[] header = new byte[4];
                while (!m_stopped && ReadFull(header))
                {
                    byte[] packet = new byte[BitConverter.ToInt32(header, 0)];
                    if (!ReadFull(packet))
                    {
                        break;
                    }
                    Dispatch(packet);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Information("TafReceiver read ended: " + e.Message);
            }
            if (!m_stopped)
            {
                CPipeClientDisconnected?.Invoke(this, EventArgs.Empty);
            }
        }

        private bool ReadFull(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = m_pipe.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        public void Stop()
        {
            m_stopped = true;
            m_pipe.Dispose();
        }
    }
}
