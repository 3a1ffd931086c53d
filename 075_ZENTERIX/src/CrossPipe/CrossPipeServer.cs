/*
 * Keeps a server connection running in an endless reconnect loop. StartListen starts a background
 * task that builds a PipeWrapper2, points its callbacks back at this instance, and awaits its
 * Start until it returns or throws, then builds the next one. Incoming CrossMessage objects go
 * through the m_ServerRecvData channel to one reader loop, which raises ActionReceived.
 * SendMessage queues outgoing messages on m_ServerSendData, the channel handed to every wrapper.
 * _pipeWrapper holds the current wrapper; WrapperClosed checks it under m_lock so a close from an
 * older wrapper leaves a newer one in place.
 */
using System;
using System.Threading.Tasks;
using System.Threading.Channels;
using System.Diagnostics;
using SelmeNia;

namespace CrossPipe
{
    class CrossPipeServer
    {
        PipeWrapper2 _pipeWrapper = null;

        System.Threading.CancellationTokenSource m_cancellationTokenSource;

        public Action<string> LogInfoAction { get; set; }
        public Action<string> LogErrorAction { get; set; }

        public Action<CrossMessage> ActionReceived { get; set; }
        public Action ActionConnected { get; set; }
        public Action ActionClosed { get; set; }


        /// <summary>
        /// True only while a current wrapper exists and reports itself connected; the read is under
        /// m_lock so it stays consistent with WrapperClosed clearing the field.
        /// </summary>
        public bool IsConnected()
        {
            bool ret = false;
            lock (m_lock)
            {
                if(_pipeWrapper!=null && _pipeWrapper.IsWrapperConnected())
                {
                    ret = true;
                }
            }
            return ret;
        }

        Channel<CrossMessage> m_ServerRecvData = Channel.CreateUnbounded< CrossMessage>();
        Channel<CrossMessage> m_ServerSendData = Channel.CreateUnbounded<CrossMessage>();

 
        /// <summary>
        /// Returns at once, because the receive loop and the reconnect loop both run inside the
        /// background task; the same name is passed to every wrapper's Start.
        /// </summary>
        public void StartListen(string name)
        {
            Task.Run(async () =>
            {
                RunServerRecvMessageLoop();

                // The loop has no exit; when Start throws, the error is logged and the next
                // iteration builds a new wrapper straight away, with no delay between attempts.
                while (true) //服务器短连接 循环  断开重连
                {

                    try
                    {
                        // The previous token source is cancelled before the new wrapper is built,
                        // and it is disposed only after the new wrapper's Start call has returned.
                        var oldcanceltoken = m_cancellationTokenSource;
                        if (m_cancellationTokenSource!=null && !m_cancellationTokenSource.IsCancellationRequested)
                        {
                            m_cancellationTokenSource.Cancel();
                        }

                        var wrapper = new PipeWrapper2();
                        m_cancellationTokenSource = new System.Threading.CancellationTokenSource();
                      
                        // Every wrapper reports through this instance's callbacks and log actions,
                        // so all wrappers feed the same state and events.
                        wrapper.LogErrorAction = this.LogErrorAction;
                        wrapper.LogInfoAction = this.LogInfoAction;
                        wrapper.WrapperClosed = this.WrapperClosed;
                        wrapper.WrapperConnected = this.WrapperConnected;
                        wrapper.WrapperReceived = this.WrapperReceveid;

                        _pipeWrapper = wrapper;

              
                        // Each wrapper gets the same send channel, so queued outgoing messages
                        // belong to the server rather than to one connection.
                        await wrapper.Start(name, m_ServerSendData, m_cancellationTokenSource);

                        oldcanceltoken?.Dispose();
                        oldcanceltoken = null;

                    }
                    catch (Exception ex)
                    {
                        LogErrorAction?.Invoke($"StartListen exception={ex.Message}");

                    }

                }

            });

        }

        void WrapperClosed(PipeWrapper2 wrapper)
        {
            LogInfoAction?.Invoke($"WrapperClosed ..  ");
            System.Diagnostics.Trace.WriteLine($"dbg~  WrapperClosed ****  {wrapper.m_name} pipe  {wrapper?.IsWrapperConnected()  } ~~~~~~~~~~~~~~~~~~~~");

            lock (m_lock)
            {
                // An older wrapper can report closing after a newer one has been installed; only
                // the current wrapper raises ActionClosed and clears the field. ActionClosed runs
                // while m_lock is held.
                if (_pipeWrapper == wrapper)
                {
                    ActionClosed?.Invoke();
                    _pipeWrapper = null;
                    System.Diagnostics.Trace.WriteLine($"dbg~  WrapperClosed ****  {wrapper.m_name} SET NULL  ~~~~~~~~~~~~~~~~~~~~");
                }
                else
                {
                    LogInfoAction?.Invoke($"WrapperClosed !!!! === ");
                   System.Diagnostics.Trace.WriteLine($"dbg~  WrapperClosed ****  {wrapper.m_name} NO SET  ~~~~~~~~~~~~~~~~~~~~");
                }
                
            }
        }

        void WrapperConnected(PipeWrapper2 wrapper)
        {

            LogInfoAction?.Invoke("wrapper connected call back");

            if (ActionConnected != null)
            {
                ActionConnected();
            }
        }




        object m_lock = new object();

     

        /// <summary>
        /// Hands the message to the receive channel, so handlers run on the reader loop rather than
        /// inside the wrapper's callback.
        /// </summary>
        void WrapperReceveid(CrossMessage msg)
        {
            try
            {
                m_ServerRecvData.Writer.WriteAsync(msg);
            }
            catch
            {
                //异常
            }
        }


        /// <summary>
        /// Started once for each StartListen call. It delivers messages one at a time in arrival
        /// order, and it logs any handler exception so that one failing message does not end the
        /// loop.
        /// </summary>
        async void RunServerRecvMessageLoop()
        {
            await foreach (var recvmsg in m_ServerRecvData.Reader.ReadAllAsync())
            {
                try
                {
                    ActionReceived?.Invoke(recvmsg);
                }
                catch (Exception ex)
                {
                    LogErrorAction?.Invoke(ex.Message);
                }
            }
        }




 

        /// <summary>
        /// Queues the message and returns without waiting for it to be sent.
        /// </summary>
        public void SendMessage(CrossMessage msg)
        {
            try
            {
                m_ServerSendData.Writer.WriteAsync(msg);
            }
            catch
            {
                
            }
        }

    }
}
