using BelvaTra.Log;
using System;
using System.Windows;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.MemoryMappedFiles;
using Zenterix.IPC.WebView.Rpc;
using Wup.Jce;

namespace BelvaTra.WebViewCtrl
{
    /// <summary>
    /// Off-screen variant: the renderer draws into shared memory and frames come back through
    /// OnPaintBitUpdated, on the thread that reads the memory.
    /// </summary>
    public class WebViewOsrProxy : WebViewBaseProxy
    {
        private MemoryMappedFileServer _mmfServer;

        public event EventHandler<int> OnCursorChanged;

        public event EventHandler<PaintBitUpdatedArgs> OnPaintBitUpdated;

        public WebViewOsrProxy()
        {
            _enableOffScreen = true;
        }

        public override bool Init(string startUrl, int width, int height, string useragent, string inspectorPath, Window window)
        {
            if (!base.Init(startUrl, width, height, useragent, inspectorPath, window))
            {
                return false;
            }
            // The renderer opens the same name, derived from the guid.
            _mmfServer = new MemoryMappedFileServer(_guid + "_WVOffScreenData", 26000000);
            _mmfServer.Start();
            _mmfServer.OnReceived += (sender, args) => OnPaintBitUpdated?.Invoke(this, args);
            return true;
        }

        public override void Uninit()
        {
            try
            {
                base.Uninit();
                _mmfServer?.Stop();
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Uninit exception : {ex.Message}");
            }
        }

        protected override void InitMessenger()
        {
            base.InitMessenger();

            _messenger.Handler.OnHandleSimple<int>(MessageType.CursorChanged,
                cursorType => Dispatcher?.BeginInvoke(new Action(() => OnCursorChanged?.Invoke(this, cursorType))));
        }

        public void FireKeyPressEvent(FireKeyPressEventToMbArgs args)
        {
            PostInput(MessageType.FireKeyPressEventToMb, args);
        }

        public void FireKeyDownEvent(FireKeyEventToMbArgs args)
        {
            PostInput(MessageType.FireKeyDownEventToMb, args);
        }

        public void FireKeyUpEvent(FireKeyEventToMbArgs args)
        {
            PostInput(MessageType.FireKeyUpEventToMb, args);
        }

        public void FireMouseEvent(FireMouseEventToMbArgs args)
        {
            PostInput(MessageType.FireMouseEventToMb, args);
        }

        public void FireMouseWheelEvent(FireMouseWheelEventToMbArgs args)
        {
            PostInput(MessageType.FireMouseWheelEventToMb, args);
        }

        /// <summary>
        /// Input sent while disconnected is dropped, not cached.
        /// </summary>
        private void PostInput(MessageType messageType, JceStruct args)
        {
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfMessage(messageType, args));
            }
        }
    }
}
