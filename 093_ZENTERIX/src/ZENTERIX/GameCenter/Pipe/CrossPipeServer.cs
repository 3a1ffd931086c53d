/*
 * Keeps one named-pipe endpoint listening by creating a new CrossGamesPipeWrapper each time the
 * previous one's Start returns. Messages received by a wrapper are queued in m_ServerRecvData and
 * raised as ActionReceived by a separate dispatch loop. SendMessage queues outgoing messages in
 * m_ServerSendData, which whichever wrapper is current drains. IsConnected and WrapperClosed read
 * _pipeWrapper under m_lock.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using ShareGameCenterMsg.CrossMsg;

namespace Zenterix.GameCenter.Pipe
{
    internal class CrossPipeServer
    {
        private CrossGamesPipeWrapper _pipeWrapper;

        /// <summary>
        /// Unbounded, so receive-side writes never wait for the dispatch loop.
        /// </summary>
        private Channel<CrossGameMsgProtocol> m_ServerRecvData = Channel.CreateUnbounded<CrossGameMsgProtocol>();

        /// <summary>
        /// Lives across reconnections. Messages queued while no client is connected wait here and
        /// are written once the next wrapper's send loop starts.
        /// </summary>
        private Channel<CrossGameMsgProtocol> m_ServerSendData = Channel.CreateUnbounded<CrossGameMsgProtocol>();

        private object m_lock = new object();

        /// <summary>
        /// Shared with the current wrapper's loops. Cancelling it stops both of them.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;

        public Action<string> LogInfoAction { get; set; }
        public Action<string> LogErrorAction { get; set; }

        public Action<CrossGameMsgProtocol> ActionReceived { get; set; }

        public Action ActionConnected { get; set; }
        public Action ActionClosed { get; set; }


        public bool IsConnected()
        {
            bool ret = false;
            lock (this.m_lock)
            {
                if (_pipeWrapper != null && _pipeWrapper.IsWrapperConnected())
                {
                    ret = true;
                }
            }
            return ret;
        }

        public void StartListen(String name)
        {
            Task.Run(async () =>
            {
                // Started once per StartListen call and not awaited. It dispatches messages for
                // every wrapper this loop creates.
                RunServerRecvMessageLoop();

                // Never exits. After a client disconnects or Start fails, a fresh wrapper listens
                // again under the same name.
                while (true)
                {
                    try
                    {
                        // The previous source is cancelled so any of its loops still running stop.
                        // It is disposed only after the next Start returns.
                        var lastTokenSource = m_cancellationTokenSource;

                        if (m_cancellationTokenSource != null)
                        {

                            if(!m_cancellationTokenSource.IsCancellationRequested)
                            m_cancellationTokenSource.Cancel();


                        }

                        CrossGamesPipeWrapper wrapper = new CrossGamesPipeWrapper();
                        m_cancellationTokenSource = new CancellationTokenSource();
                        wrapper.LogErrorAction = LogErrorAction;
                        wrapper.LogInfoAction = LogInfoAction;
                        wrapper.WrapperClosed = WrapperClosed;
                        wrapper.WrapperConnected = WrapperConnected;
                        wrapper.WrapperReceived = WrapperReceveid;
                        // Replacing the current wrapper here is what lets WrapperClosed tell a
                        // late close from an older wrapper apart from the current one.
                        _pipeWrapper = wrapper;
                        await wrapper.Start(name,m_ServerSendData, m_cancellationTokenSource);
                        lastTokenSource?.Dispose();
                        lastTokenSource = null;
                    }
                    catch (Exception e)
                    {
                        LogErrorAction?.Invoke("StartListen exception=" + e.Message);
                    }
                }
            });
        }


        private void WrapperClosed(CrossGamesPipeWrapper wrapper)
        {
            LogInfoAction?.Invoke("WrapperClosed ..  ");
            Trace.WriteLine(string.Format("tcj~  WrapperClosed ****  {0} pipe  {1} ~~~~~~~~~~~~~~~~~~~~",
                wrapper?.m_name, wrapper?.IsWrapperConnected()));
            lock (this.m_lock)
            {
                // Only the current wrapper clears state and raises ActionClosed. A close arriving
                // from an already replaced wrapper is just logged.
                if (ReferenceEquals(_pipeWrapper,wrapper))
                {
                        ActionClosed?.Invoke();
                        _pipeWrapper = null;
                    Trace.WriteLine("tcj~  WrapperClosed ****  " + wrapper?.m_name + " SET NULL  ~~~~~~~~~~~~~~~~~~~~");
                }
                else
                {
                    LogInfoAction?.Invoke("WrapperClosed !!!! === ");
                    Trace.WriteLine("tcj~  WrapperClosed ****  " + wrapper?.m_name + " NO SET  ~~~~~~~~~~~~~~~~~~~~");
                }

            }


        }

        private void WrapperConnected(CrossGamesPipeWrapper wrapper)
        {
            LogInfoAction?.Invoke("wrapper connected call back");
            ActionConnected?.Invoke();
        }

        /// <summary>
        /// Runs on the receive loop. Queuing the message lets handlers run on the dispatch loop
        /// instead of holding up pipe reads. The unawaited write completes at once on this
        /// unbounded channel.
        /// </summary>
        private void WrapperReceveid(CrossGameMsgProtocol msg)
        {
            try
            {
                m_ServerRecvData.Writer.WriteAsync(msg);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handler exceptions are caught and logged for each message, so one failing handler does
        /// not stop dispatch.
        /// </summary>
        private async void RunServerRecvMessageLoop()
        {
            await foreach (var evt in m_ServerRecvData.Reader.ReadAllAsync())
            {
                try
                {
                    ActionReceived?.Invoke(evt);
                }
                catch (Exception e)
                {
                    LogErrorAction?.Invoke(e.Message);
                }
            }
        }


        /// <summary>
        /// Works whether or not a client is connected, because the message is only queued for the
        /// send loop.
        /// </summary>
        public void SendMessage(CrossGameMsgProtocol msg)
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
