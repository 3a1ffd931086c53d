/*
 * Server that accepts clients one after another, each over its own data pipe. Start runs one
 * background thread that loops: a handshake on m_sPipeName yields a name for a new data pipe, a
 * DataServerStream is created, its events are forwarded under the Server and Client names, it is
 * added to m_vConnections, and CreateDataServerAndWait is called with the new name. When a stream
 * reports a disconnect, its handler removes it from m_vConnections and disposes it. PushMessage
 * sends either to every listed stream that reports itself connected or to one given stream.
 */
using FXPipeWrapper.IO;
using System;
using System.Collections.Generic;
using System.Threading;

namespace FXPipeWrapper
{
    public class NamedPipeServer
    {
        private string m_sPipeName;

        /// <summary>
        /// Passed unchanged to both the handshake server and every data server stream.
        /// </summary>
        private bool m_bEveryoneConnect=false;

        /// <summary>
        /// Streams added by Start and removed again on their disconnect event; every access locks
        /// the list itself, since Start's thread, disconnect handlers and PushMessage callers reach
        /// it from different threads.
        /// </summary>
        private List<DataServerStream> m_vConnections = new List<DataServerStream>();

        public event EventHandler<DataArgs> ServerMessage;

        public event EventHandler ClientConnected;

        public event EventHandler ClientDisconnected;

        /// <summary>
        /// Log lines carry the object they concern as sender: this server or the stream in
        /// question.
        /// </summary>
        public event Action<object,string> ClientLog;

        public event EventHandler<DataOutOfLimitArgs> ServerRecvDataOutOfLimit;

        public NamedPipeServer(string pipeName,bool bEveryoneConnect = false)
        {
            m_sPipeName = pipeName;
            m_bEveryoneConnect = bEveryoneConnect;
        }

        public void Start()
        {
            Thread thRecvHandShake = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        HandShackeServerWrapper handShake = new HandShackeServerWrapper();
                        // The returned name serves only this one DataServerStream; the next pass
                        // of the loop makes a fresh handshake for the next client.
                        string sNextName = handShake.CreateServerAndWaitConnect(m_sPipeName, m_bEveryoneConnect);
                        ClientLog?.Invoke(this, "创建新的管道");
                        DataServerStream dataServer = new DataServerStream();


                        dataServer.EventMessage += (objsender, args)=>
                        {
                            ServerMessage?.Invoke(objsender, args);
                        };
                        dataServer.EventConnected += (objsender, args) =>
                        {
                            ClientConnected?.Invoke(objsender, args);
                        };
                        dataServer.EventDisconnected += (objsender, args) =>
                        {
                            //管道断开，清理资源
                            ClientDisconnected?.Invoke(objsender,args);
                            // The stream is removed under the lock before Dispose, so a broadcast
                            // in PushMessage, which holds the same lock while iterating, no longer
                            // reaches it; errors here go to ClientLog instead of back into the
                            // stream that raised the event.
                            try
                            {
                                DataServerStream dataStream = objsender as DataServerStream;
                                if(dataStream!=null)
                                {
                                    lock (m_vConnections)
                                    {
                                        m_vConnections.Remove(dataStream);
                                    }
                                }
                                dataStream.Dispose();
                                dataStream = null;
                                ClientLog?.Invoke(objsender, "管道断开");
                            }
                            catch(Exception e)
                            {
                                ClientLog?.Invoke(objsender, e.ToString());
                            }
                        };


                        dataServer.EventClientLog += (objsender, args) =>
                        {
                            ClientLog?.Invoke(objsender, args);
                        };
                        dataServer.EventDataOutOfLimit += (objsender, args) =>
                        {
                            ServerRecvDataOutOfLimit?.Invoke(objsender, args);
                        };
                        // Listed before CreateDataServerAndWait runs; PushMessage skips it until
                        // bIsConnected reports true.
                        lock (m_vConnections)
                        {
                            m_vConnections.Add(dataServer);
                        }

                        dataServer.CreateDataServerAndWait(sNextName,m_bEveryoneConnect);
                    }
                    catch (Exception e)
                    {
                        ClientLog?.Invoke(this, e.ToString());
                        // A failure that repeats at once, such as the pipe name held by another
                        // process, must not spin this loop.
                        Thread.Sleep(1000);
                    }
                }
            });
            thRecvHandShake.IsBackground = true;
            thRecvHandShake.Start();
        }

        /// <summary>
        /// Broadcast: holds the list lock for the whole loop, so streams cannot be added or removed
        /// mid-send. The same array is handed to each stream, and an exception from one stream ends
        /// the loop, so streams after it in the list get nothing for this call.
        /// </summary>
        public void PushMessage(ref byte[] bytes)
        {
            try
            {
                lock (m_vConnections)
                {
                    foreach (DataServerStream stream in m_vConnections)
                    {
                        if (stream.bIsConnected())
                        {
                            stream?.PushMessage(bytes);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends to one stream without checking the list or bIsConnected; a null stream is ignored
        /// and errors are swallowed.
        /// </summary>
        public void PushMessage(ref byte[] bytes,DataServerStream stream)
        {
            try
            {
                stream?.PushMessage(bytes);
            }
            catch
            {

            }
        }
    }
}
