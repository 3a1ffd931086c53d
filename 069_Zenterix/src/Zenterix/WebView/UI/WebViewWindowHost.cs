/*
 * Adds one messenger handler to the base host: a ShowWindow message carrying a bool is re-raised
 * as OnShowWindow on the dispatcher thread. OnHandleWindowClosingEvent has an empty body.
 */
using System;

using Zenterix.IPC.WebView.Enums;
using BelvaTra.WebView.Core;

namespace Zenterix.WebView.UI
{
    public class WebViewWindowHost : WebViewBaseHost
    {
        public event EventHandler<bool> OnShowWindow;

        public WebViewWindowHost()
        {
        }

        protected override void InitMessenger()
        {
            base.InitMessenger();

            _messenger.Handler
                .OnHandleSimple<bool>(MessageType.ShowWindow, OnHandleShowWindow);
        }

        private void OnHandleShowWindow(bool show)
        {
            // If Dispatcher is null the show flag is dropped; otherwise the handlers finish before
            // this method returns.
            Dispatcher?.Invoke(
                () =>
                {
                    OnShowWindow?.Invoke(this, show);
                }
            );
        }

        public void OnHandleWindowClosingEvent(WindowClosingEventArgs args)
        {
        }
    }
}
