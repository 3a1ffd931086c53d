/*
 * Matches replies arriving on a named pipe to pending requests. Start opens a client to the given
 * pipe on the local machine and hooks its events. Each incoming message is decoded into a
 * PipeProtocal whose sSecPck is compared with the stored keys, and the first matching request is
 * removed and its callback run.
 */
using FXPipeWrapper;
using FXPipeWrapper.IO;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using Zenterix.AnchorPage.ViewModel;
using LocalAnchorTaf;
using System;
using System.Collections.Generic;
using Wup;

namespace Zenterix.AnchorPage
{
    /// <summary>
    /// Key to match against a reply's sSecPck, plus the callback that receives that reply.
    /// </summary>
    public class PipeRequest
    {
        public string sKeyValue { get; set; }
        public Action<PipeProtocal> ActCall { get; set; }
    }

    public class PipeHelper
    {
        private static Lazy<PipeHelper> lazyInstance = new Lazy<PipeHelper>(new PipeHelper());
        public static PipeHelper Instance => lazyInstance.Value;

        private NamedPipeClient m_anchorPipeClient;
        List<PipeRequest> vListReq = new List<PipeRequest>();

        public void Start(string pipeName)
        {
            try
            {
                m_anchorPipeClient = new NamedPipeClient(pipeName, ".");

                m_anchorPipeClient.ClientConnected += AnchorPipeClient_ClientConnected;
                m_anchorPipeClient.ClientDisconnected += AnchorPipeClient_ClientDisconnected;
                m_anchorPipeClient.ClientMessage += AnchorPipeClient_ClientMessage;
            }
            catch
            {

            }
        }

        private void AnchorPipeClient_ClientDisconnected(object sender, System.EventArgs e)
        {
        }

        private void AnchorPipeClient_ClientConnected(object sender, System.EventArgs e)
        {
        }

        private void AnchorPipeClient_ClientMessage(object sender, DataArgs e)
        {
            try
            {
                var pipeResp = WupHelper.ByteToResp<PipeProtocal>(e.byteBuf);
                PipeRequest requestFind = null;
                // Lookup and removal happen under one lock, so a reply claims a request at most
                // once.
                lock (vListReq)
                {
                    foreach (var request in vListReq)
                    {
                        if (pipeResp.sSecPck == request.sKeyValue)
                        {
                            requestFind = request;
                            // Removing while enumerating does not throw here, because break leaves
                            // the loop before the enumerator advances again.
                            vListReq.Remove(request);
                            break;
                        }
                    }
                }

                // Runs outside the lock; with no match the reply is dropped, and a throwing
                // callback is swallowed by the catch.
                requestFind?.ActCall.Invoke(pipeResp);
            }
            catch
            {

            }
        }
    }
}
