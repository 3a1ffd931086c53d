/*
 * Relays messenger messages to events for a windowed web view. InitMessenger binds a ShowWindow
 * message carrying a bool, plus five mouse and key input messages, to handlers and then calls the
 * base. Each handler raises its matching event through Dispatcher?.Invoke, so subscribers run
 * synchronously on the dispatcher's thread. Nothing is raised while Dispatcher is null.
 */
using BelvaTra.WebView.Core;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using EvneVik.WebView.Rpc;
using System;

namespace BelvaTra.WebView.UI
{
    public class WebViewWindowHost : WebViewBaseHost
    {
        /// <summary>
        /// Carries the bool from a ShowWindow message, which arrives as a plain value rather than
        /// an args object.
        /// </summary>
        public event EventHandler<bool> OnShowWindow;
        public event EventHandler<FireMouseWheelEventToMbArgs> OnFireMouseWheelEventToMb;
        public event EventHandler<FireMouseEventToMbArgs> OnFireMouseEventToMb;
        public event EventHandler<FireKeyEventToMbArgs> OnFireKeyUpEventToMb;
        public event EventHandler<FireKeyEventToMbArgs> OnFireKeyDownEventToMb;
        public event EventHandler<FireKeyPressEventToMbArgs> OnFireKeyPressEventToMb;

        public WebViewWindowHost()
        {
        }

        #region override base class methed

        protected override void InitMessenger()
        {
            // ShowWindow is bound with OnHandleSimple because its payload is a bare bool. The
            // input messages use OnHandle with their args types.
            _messenger.Handler.OnHandleSimple<bool>(MessageType.ShowWindow, OnHandleShowWindow);
            _messenger.Handler.OnHandle<FireMouseWheelEventToMbArgs>(MessageType.FireMouseWheelEventToMb, OnHandleFireMouseWheelEventToMb);
            _messenger.Handler.OnHandle<FireMouseEventToMbArgs>(MessageType.FireMouseEventToMb, OnHandleFireMouseEventToMb);
            _messenger.Handler.OnHandle<FireKeyEventToMbArgs>(MessageType.FireKeyUpEventToMb, OnHandleFireKeyUpEventToMb);
            _messenger.Handler.OnHandle<FireKeyEventToMbArgs>(MessageType.FireKeyDownEventToMb, OnHandleFireKeyDownEventToMb);
            _messenger.Handler.OnHandle<FireKeyPressEventToMbArgs>(MessageType.FireKeyPressEventToMb, OnHandleFireKeyPressEventToMb);

            base.InitMessenger();
            
        }

        #endregion

        #region OnHandle

        /// <summary>
        /// Passes the received bool through unchanged as the event argument.
        /// </summary>
        private void OnHandleShowWindow(bool show)
        {
            Dispatcher?.Invoke(() => OnShowWindow?.Invoke(this, show));
        }

        private void OnHandleFireMouseWheelEventToMb(FireMouseWheelEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireMouseWheelEventToMb?.Invoke(this, args));
            
        }

        private void OnHandleFireMouseEventToMb(FireMouseEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireMouseEventToMb?.Invoke(this, args));
        }

        private void OnHandleFireKeyUpEventToMb(FireKeyEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireKeyUpEventToMb?.Invoke(this, args));
        }

        private void OnHandleFireKeyDownEventToMb(FireKeyEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireKeyDownEventToMb?.Invoke(this, args));
        }

        private void OnHandleFireKeyPressEventToMb(FireKeyPressEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireKeyPressEventToMb?.Invoke(this, args));
        }

        #endregion

        #region T2M
        public void OnHandleWindowClosingEvent(WindowClosingEventArgs args)
        {

        }

        #endregion
    }
}
