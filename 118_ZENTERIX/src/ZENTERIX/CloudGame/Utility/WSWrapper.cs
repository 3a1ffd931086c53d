/*
 * Wraps a WebSocket4Net connection with retries and length-prefixed framing. Connect replaces any
 * current socket, opens a new one and starts a 200 ms timer. Each tick waits while the socket is
 * still connecting, or otherwise reconnects to the remembered URL, until Opened resets the count
 * or the limit raises ConnectFailedEvent. Incoming frames must match their 4-byte big-endian
 * length header before ReceiveDataEvent gets the payload, and SendRaw adds the same header. Close
 * empties the socket field first, and _onClosed passes true when that field is empty.
 */
using System;
using System.Net;
using System.Timers;
using SuperSocket.ClientEngine;
using WebSocket4Net;

namespace Zenterix.CloudGame.Utility
{
    internal class WSWrapper
    {
        /// <summary>
        /// Subclassed only to keep the URL, which the handlers log.
        /// </summary>
        internal class WebSocketEx : WebSocket4Net.WebSocket
        {
            public string Url { get; set; }

            public WebSocketEx(string url) : base(url)
            {
                this.Url = url;
            }
        }

        private WebSocketEx _ws;
        /// <summary>
        /// Counts reconnects started by the timer. Only a successful open resets it.
        /// </summary>
        private int _retryCount;
        /// <summary>
        /// Gates SendRaw. Opened sets it and Close clears it. A close from the remote side leaves
        /// it unchanged.
        /// </summary>
        private bool _bConnected;

        public event Action ConnectedEvent;
        public event Action<byte[]> ReceiveDataEvent;
        public event Action<bool> ClosedEvent;
        public event Action ConnectFailedEvent;

        public void Close()
        {
            if (this._ws != null)
            {
                LogHelper.LogInfo("WS Closing sUri=>" + this._ws.Url);
                // Clearing the field before closing means the Closed handler sees null and reports
                // true, and SendRaw stops at once.
                WebSocketEx wsInstant = this._ws;
                this._ws = null;
                _bConnected = false;
                wsInstant.Close();
            }
        }

        private readonly Timer _retryTimer = new Timer(200);

        private string _retryUrl = "";
        public WSWrapper()
        {
            _retryTimer.Elapsed += _onRetryTimerElapsed;
        }

        /// <summary>
        /// The timer is one-shot in effect: it is stopped on every tick, and is restarted while the
        /// socket is still connecting or by the next attempt through _reTry.
        /// </summary>
        private void _onRetryTimerElapsed(object sender, ElapsedEventArgs e)
        {
            _retryTimer.Stop();
            if (String.IsNullOrEmpty(_retryUrl))
            {
                return;
            }
            WebSocketEx pending = this._ws;
            if (pending != null && pending.State == WebSocketState.Connecting)
            {
                _retryTimer.Start();
                return;
            }
            // Reached when the socket is neither connecting nor opened. Connect discards it and
            // makes the next attempt.
            _retryCount++;
            this.Connect(_retryUrl);
        }

        public void Connect(string sUrl)
        {
            if(this._ws != null)
            {
                this.Close();
            }

            _retryUrl = sUrl;
            LogHelper.LogInfo("Connecting WS=>" + sUrl);
            this._ws = new WebSocketEx(sUrl);
            
            this._ws.Opened += _onConnected;
            this._ws.Error += (object sender, ErrorEventArgs args) =>
            {
                LogHelper.LogError(string.Format("newWebSocket sUri={0}; Error=>{1}; Message=>{2}", sUrl, args, args.Exception.Message));
            };
            this._ws.Open();
            // The retry timer starts right after Open; it waits while the socket is still
            // connecting, and a successful Opened event stops it.
            _reTry();
        }

        private void _reTry()
        {
            // The count is never reset here, so after six retries without a successful open any
            // later Connect raises ConnectFailedEvent at once without scheduling another attempt.
            if (_retryCount > 5)
            {
                ConnectFailedEvent?.Invoke();
                return;
            }
            _retryTimer.Start();
        }

        private void _onConnected(object sender, EventArgs e)
        {
            WebSocketEx ws = sender as WebSocketEx;
            if (ws == null)
            {
                return;
            }
            _retryTimer.Stop();
            _retryCount = 0;

            LogHelper.LogInfo("Connected WS=>" + ws.Url);
            this._bConnected = true;

            // If Close has already cleared the field, the socket that just opened becomes current
            // again.
            if (_ws == null)
            {
                _ws = sender as WebSocketEx;
            }

            // Data and Closed handlers are attached only after a successful open, to whatever _ws
            // holds at that moment.
            _ws.DataReceived += _onReceivedData;
            _ws.Closed += _onClosed;

            ConnectedEvent?.Invoke();
        }

        private void _onClosed(object sender, EventArgs e)
        {
            LogHelper.LogInfo(this._ws != null ? "WS Closed sUri=>" + this._ws.Url : "WS Closed!");
            
            ClosedEvent?.Invoke(this._ws == null);
        }

        private void _onReceivedData(object sender, DataReceivedEventArgs e)
        {
            var receivedByte = ExtractPacketBytes(e.Data);
            if (receivedByte != null)
            {
                ReceiveDataEvent?.Invoke(receivedByte);
            }
        }
        
        private static byte[] ExtractPacketBytes(byte[] dataBytes)
        {
            if (dataBytes == null)
            {
                return null;
            }
            int headLength = 4;
            if (dataBytes.Length < headLength)
            {
                return null;
            }

            // The first four bytes are read as a big-endian length. For example, bytes 00 00 00 0A
            // give 10, which is valid only for a 10-byte frame with 6 payload bytes.
            int packetLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(dataBytes[..headLength]));

            // A frame whose declared length differs from its actual size is dropped, not buffered.
            // This includes joined or split packets.
            if (packetLength != dataBytes.Length)
            {
                return null;
            }

            if (packetLength - headLength < 0)
            {
                return null;
            }

            // A frame of exactly 4 bytes yields an empty payload, which is still passed to
            // listeners.
            return dataBytes[headLength..packetLength];
        }

        public void SendRaw(byte[] dataBytes)
        {
            // Calls made before Opened or after Close, and empty payloads, are dropped without
            // error.
            if (this._ws == null || !this._bConnected || dataBytes.Length == 0)
            {
                return;
            }
            // For example, a 6-byte payload gives packetLength 10 and the header 00 00 00 0A once
            // converted to network order.
            int packetLength = dataBytes.Length + 4;
            byte[] headList = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(packetLength));
            byte[] allBytes = new byte[packetLength];
            int headLength = headList.Length;
            Buffer.BlockCopy(headList, 0, allBytes, 0, headLength);
            if (dataBytes.Length > 0)
            {
                Buffer.BlockCopy(dataBytes, 0, allBytes, headLength, dataBytes.Length);
            }
            this._ws.Send(allBytes, 0, allBytes.Length);
        }
    }
}
