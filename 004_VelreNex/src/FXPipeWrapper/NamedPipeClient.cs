/*
 * Client that connects in the background and holds back messages sent before the connection is
 * ready. Start runs one background thread that asks the handshake wrapper for a data pipe name,
 * builds a DataClientStream on that name, forwards its four events under the Client names and
 * calls CreateAndConnect, which blocks until connected. Only after that call returns are
 * m_clientStream and m_bPipeConnected set and the messages held in vMessageCache pushed to the
 * stream, under the same cache lock that PushMessage takes.
 */
using FXPipeWrapper.IO;
using System;
using System.Collections.Generic;
using System.Threading;

namespace FXPipeWrapper
{
    public class NamedPipeClient
    {
        private string m_pipeName = "";

        private bool m_bPipeConnected = false;

        private DataClientStream m_clientStream = null;

        /// <summary>
        /// Copies of messages pushed before the connection is up; guarded by locking the list
        /// itself.
        /// </summary>
        private List<DataArgs> vMessageCache = new List<DataArgs>();

        public event EventHandler<DataArgs> ClientMessage;

        public event EventHandler ClientConnected;

        public event EventHandler ClientDisconnected;

        public event EventHandler<DataOutOfLimitArgs> ClientRecvDataOutOfLimit;

        /// <summary>
        /// serverName is not stored; the data stream is always opened on ".".
        /// </summary>
        public NamedPipeClient(string pipeName,string serverName= ".")
        {
            m_pipeName = pipeName;
        }

        public void Start()
        {
            Thread thRecvHandShake = new Thread(() =>
            {
                try
                {
                    // Handshake and connect failures are caught below and end this thread with no
                    // retry and no event, so ClientConnected is then never raised.
                    HandShackeClientWrapper handShake = new HandShackeClientWrapper();

                    DataClientStream clientStream = new DataClientStream(handShake.CreateClientAndConnect(m_pipeName), ".");
                    clientStream.EventConnected += (objsender,arg)=> {
                        ClientConnected?.Invoke(objsender, arg);
                    };
                    clientStream.EventDisconnected += (objsender, arg) => {
                        ClientDisconnected?.Invoke(objsender, arg);
                    };
                    clientStream.EventMessage += (objsender, arg) => {

                        ClientMessage?.Invoke(objsender, arg);
                    };
                    clientStream.EventDataOutOfLimit += (objsender, arg) =>
                    {
                        ClientRecvDataOutOfLimit?.Invoke(objsender, arg);
                    };
                    // 转发一下时间
                    clientStream.CreateAndConnect();
                    // ClientConnected has already fired inside CreateAndConnect, before these
                    // assignments, so a handler that calls PushMessage goes to the cache and is
                    // sent by the loop below.
                    m_clientStream = clientStream;
                    m_bPipeConnected = true;
                    lock (vMessageCache)
                    {
                        try
                        {
                            foreach (var item in vMessageCache)
                            {
                                var buf = item.byteBuf;
                                m_clientStream?.PushMessage(ref buf);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }
            }
                catch
                {

                }
    });
            thRecvHandShake.IsBackground = true;
            thRecvHandShake.Start();

        }
        /// <summary>
        /// The flag is checked again inside the lock because Start may set it while this call waits
        /// for the lock; in that case the message goes straight to the stream rather than into the
        /// cache.
        /// </summary>
        public void PushMessage(ref byte[] bytes)
        {
            if(m_bPipeConnected)
            {
                m_clientStream?.PushMessage(ref bytes);
            }
            else
            {
                lock (vMessageCache)
                {
                    try
                    {
                        if (!m_bPipeConnected)
                        {
                            // DataArgs copies the bytes, so the caller may reuse its array after
                            // this returns.
                            vMessageCache.Add(new DataArgs(ref bytes, bytes.Length));
                        }
                        else
                        {
                            m_clientStream?.PushMessage(ref bytes);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
        }
    }
}
