using System;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace FXPipeWrapper.IO
{
    /// <summary>
    /// Server end of the handshake: hands each client a pipe name of its own, framed as
    /// HandShackeClientWrapper.ReadString reads it (length prefix counting itself, default encoding).
    /// </summary>
    internal class HandShackeServerWrapper
    {
        public string CreateServerAndWaitConnect(string sPipe, bool bEveryoneConnect)
        {
            string sNextName = sPipe + "_" + Guid.NewGuid().ToString("N");
            using (NamedPipeServerStream server = PipeFactory.Create(sPipe, bEveryoneConnect))
            {
                server.WaitForConnection();
                byte[] body = Encoding.Default.GetBytes(sNextName);
                byte[] buf = new byte[body.Length + 4];
                Array.Copy(BitConverter.GetBytes(buf.Length), 0, buf, 0, 4);
                Array.Copy(body, 0, buf, 4, body.Length);
                server.Write(buf, 0, buf.Length);
                server.Flush();
                server.WaitForPipeDrain();
            }
            return sNextName;
        }
    }

    internal static class PipeFactory
    {
        public static NamedPipeServerStream Create(string sPipe, bool bEveryoneConnect)
        {
            if (!bEveryoneConnect)
            {
                return new NamedPipeServerStream(sPipe, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous | PipeOptions.WriteThrough);
            }
            // Lets processes of other users and integrity levels (e.g. the anchor tool) connect.
            PipeSecurity security = new PipeSecurity();
            security.AddAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), PipeAccessRights.ReadWrite, AccessControlType.Allow));
            return NamedPipeServerStreamAcl.Create(sPipe, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous | PipeOptions.WriteThrough, 0, 0, security);
        }
    }

    /// <summary>
    /// Server end of one data pipe, with the framing of DataClientStream: a 4-byte length prefix
    /// that counts itself, frames above MAX_BUF reported as out of limit and dropped.
    /// </summary>
    public class DataServerStream : IDisposable
    {
        static readonly int MAX_BUF = 1024 * 2048;

        private NamedPipeServerStream m_serverStream = null;

        private bool m_bPipeConnected = false;

        private readonly object m_sendLock = new object();

        public event EventHandler<DataArgs> EventMessage;

        public event EventHandler EventConnected;

        public event EventHandler EventDisconnected;

        public event Action<object, string> EventClientLog;

        public event EventHandler<DataOutOfLimitArgs> EventDataOutOfLimit;

        public bool bIsConnected()
        {
            return m_bPipeConnected;
        }

        public void CreateDataServerAndWait(string pipeName, bool bEveryoneConnect)
        {
            m_serverStream = PipeFactory.Create(pipeName, bEveryoneConnect);
            m_serverStream.WaitForConnection();
            m_bPipeConnected = true;
            EventConnected?.Invoke(this, null);
            Thread thread = new Thread(RecvLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        private void RecvLoop()
        {
            byte[] buf = new byte[MAX_BUF];
            try
            {
                while (true)
                {
                    if (!ReadFull(buf, 0, 4))
                    {
                        break;
                    }
                    int iLen = BitConverter.ToInt32(buf, 0);
                    if (iLen < 4)
                    {
                        EventClientLog?.Invoke(this, "长度前缀无效");
                        break;
                    }
                    if (iLen > MAX_BUF)
                    {
                        // Read in chunks and drop, so the next frame starts in step.
                        int iLeft = iLen - 4;
                        while (iLeft > 0)
                        {
                            int iChunk = Math.Min(iLeft, 8000);
                            if (!ReadFull(buf, 4, iChunk))
                            {
                                iLeft = -1;
                                break;
                            }
                            iLeft -= iChunk;
                        }
                        if (iLeft < 0)
                        {
                            break;
                        }
                        EventDataOutOfLimit?.Invoke(this, new DataOutOfLimitArgs() { iSize = iLen - 4 });
                        continue;
                    }
                    if (!ReadFull(buf, 4, iLen - 4))
                    {
                        break;
                    }
                    EventMessage?.Invoke(this, new DataArgs(ref buf, iLen - 4, 4));
                }
            }
            catch (Exception e)
            {
                EventClientLog?.Invoke(this, e.ToString());
            }
            m_bPipeConnected = false;
            EventDisconnected?.Invoke(this, null);
        }

        private bool ReadFull(byte[] buf, int iOffset, int iCount)
        {
            while (iCount > 0)
            {
                int iRead = m_serverStream.Read(buf, iOffset, iCount);
                if (iRead <= 0)
                {
                    return false;
                }
                iOffset += iRead;
                iCount -= iRead;
            }
            return true;
        }

        public void PushMessage(byte[] bytes)
        {
            if (!m_bPipeConnected || bytes == null)
            {
                return;
            }
            byte[] sendBuf = new byte[bytes.Length + 4];
            Array.Copy(BitConverter.GetBytes(bytes.Length + 4), 0, sendBuf, 0, 4);
            Array.Copy(bytes, 0, sendBuf, 4, bytes.Length);
            lock (m_sendLock)
            {
                m_serverStream.Write(sendBuf, 0, sendBuf.Length);
            }
        }

        public void Dispose()
        {
            m_bPipeConnected = false;
            m_serverStream?.Dispose();
            m_serverStream = null;
        }
    }
}
