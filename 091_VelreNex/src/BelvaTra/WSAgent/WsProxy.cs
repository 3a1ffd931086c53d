/*
 * Adapts a WebSocket4Net client to IWs4Agent. Open creates the socket and forwards its opened,
 * closed, error and data events to the base Notify methods, then starts connecting. Close and Send
 * pass through to the socket, and exceptions from every call and handler are swallowed.
 */
using System;
using BelvaTra.Net.Interface;

namespace BelvaTra.WSAgent
{
    public class WsProxy :IWs4Agent
    {
        WebSocket4Net.WebSocket _ws;
        public override void Open(string uri)
        {
            try
            {
                _ws = new WebSocket4Net.WebSocket(uri);
                _ws.Opened += (s, e) => {
                    try
                    {
                        NotifyOpened();
                    }
                    catch { }
                };
                _ws.Closed += (s, e) => {
                    try
                    {
                        NotifyClose();
                    }
                    catch { }
                };
                _ws.Error += (s, e) => {
                    try
                    {
                        NotifyError(new BelvaTra.Net.Interface.ErrorArgs(e.Exception));
                    }
                    catch { }

                };
                _ws.DataReceived += (s, e) => {
                    try
                    {
                        NotifyData(new BelvaTra.Net.Interface.DataArgs(e.Data));
                    }
                    catch { }

                };
                // WebSocket4Net connects asynchronously, so NotifyOpened runs later from the
                // Opened event.
                _ws.Open();
            }
            catch { }
        }
        public override void Close()
        {            
            try
            {
                _ws.Close();
            }
            catch { }
        }

        public override void Send(byte[] data,int offset,int length)
        {
            try
            {
                // Before Open, _ws is null and ?. makes Send do nothing; send errors never reach
                // the caller.
                _ws?.Send(data, offset, length);
            }
            catch { }
        }

    }
}
