/*
 * Off-screen variant of the proxy: the renderer is launched with EnableOffScreen set, and paint
 * updates arrive through a memory-mapped file server rather than over the pipe. Init runs the base
 * launch first and only then creates and starts that server, named from the same guid, so a failed
 * launch creates no server. Paint updates are raised straight from the server's callback, while
 * cursor changes go through the dispatcher. Key and mouse input is posted to the renderer as pipe
 * messages and is dropped while disconnected.
 */
using BelvaTra.WebViewProxy.Enum;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using Zenterix.IPC.WebView.MemoryMappedFiles;
using PaintBitUpdatedArgs = Zenterix.IPC.WebView.Args.PaintBitUpdatedArgs;
using EvneVik.WebView.Rpc;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;

namespace BelvaTra.WebViewProxy
{
    public class WebViewOsrProxy : WebViewBaseProxy
    {
        private MemoryMappedFileServer _mmfServer;

        #region events

        public event EventHandler<int> OnCursorChanged;

        public event EventHandler<PaintBitUpdatedArgs> OnPaintBitUpdated;

        #endregion events

        public WebViewOsrProxy()
        {
            // Read by the base launch and sent to the renderer as EnableOffScreen.
            _enableOffScreen = true;
        }

        /// <summary>
        /// 初始化，创建进程及IPC连接
        /// </summary>
        /// <param name="startUrl"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public override bool Init(string startUrl, int width, int height, string useragent, string inspectorPath, Window window, int webViewType)
        {
            Logging.Info("Enter");

            try
            {
                bool bSuccess = false;
                // The && short-circuits, so InitMMF runs only after a successful launch; InitMMF
                // always returns true, so the result equals the launch result unless something
                // throws.
                if (base.Init(startUrl, width, height, useragent, inspectorPath, window, webViewType) && InitMMF())
                {
                    bSuccess = true;
                }

                return bSuccess;
            }
            catch (Exception ex)
            {
                Logging.Exception($"Init exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewProxyOsr Init：" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 释放相关资源
        /// </summary>
        public override void Uninit()
        {
            try
            {
                // Base teardown runs first; if it throws, the catch skips UnintMMF, so the memory
                // server is stopped only after the pipe side has been shut down.
                base.Uninit();
                UnintMMF();
            }
            catch (Exception ex)
            {
                Logging.Exception($"Uninit exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewProxyOsr Uninit：" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// 初始化编号，必须与渲染进程初始化命名方式保持一致
        /// </summary>
        protected override void InitMessenger()
        {
            base.InitMessenger();

            // Adds the cursor binding to the handler set the base call has just registered.
            _messenger.Handler.OnHandleSimple<int>(MessageType.CursorChanged, OnHandleCursorChanged);
        }

        #region 共享内存

        /// <summary>
        /// 初始化共享内存
        /// </summary>
        /// <returns></returns>
        private bool InitMMF()
        {
            // The name is the instance guid plus a fixed suffix, the same guid the renderer
            // receives as LaunchGuid; the size argument is passed as given.
            _mmfServer = new MemoryMappedFileServer(_guid + "_WVOffScreenData", 26000000);
            _mmfServer.Start();
            // Whatever the server receives is forwarded unchanged as OnPaintBitUpdated.
            _mmfServer.OnReceived += OnHandlePaintBitUpdated;
            return true;
        }

        /// <summary>
        /// 释放共享内存
        /// </summary>
        private void UnintMMF()
        {
            try
            {
                // Null when Init failed before creating the server, so Uninit after a failed
                // launch leaves it alone.
                if (_mmfServer != null)
                {
                    _mmfServer.Stop();
                }
            }
            catch (Exception ex)
            {
                Logging.Exception($"UnintMMF exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewProxyOsr UnintMMF：" + ex.Message);
                return;
            }
        }

        #endregion 共享内存

        #region IPC相关回调

        private void OnHandleCursorChanged(int cursorType)
        {
            // Posted to the dispatcher, so cursor subscribers run on the UI thread.
            Dispatcher?.BeginInvoke(new Action(() => { OnCursorChanged?.Invoke(this, cursorType); }));
        }
        
        /// <summary>
        /// Not dispatched: subscribers run on whatever thread the server raises OnReceived on and
        /// must marshal to the UI themselves.
        /// </summary>
        private void OnHandlePaintBitUpdated(object sender, PaintBitUpdatedArgs args)
        {
            OnPaintBitUpdated?.Invoke(this, args);
        }
        #endregion IPC相关回调

        #region 相关事件

        /// <summary>
        /// Unlike resize in the base class, input is never cached while disconnected, only dropped;
        /// posting failures are logged and swallowed.
        /// </summary>
        public void FireKeyPressEvent(FireKeyPressEventToMbArgs args)
        {
            try
            {
                if (_messenger.IsConnected)
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.FireKeyPressEventToMb, args));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Lmh] FireKeyPressEvent exception : " + ex.Message);
                Logging.Exception($"Exception: {ex.Message}");
            }
        }

        public void FireKeyDownEvent(FireKeyEventToMbArgs args)
        {
            try
            {
                if (_messenger.IsConnected)
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.FireKeyDownEventToMb, args));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Lmh] FireKeyDownEvent exception : " + ex.Message);
                Logging.Exception($"Exception: {ex.Message}");
            }
        }

        public void FireKeyUpEvent(FireKeyEventToMbArgs args)
        {
            try
            {
                if (_messenger.IsConnected)
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.FireKeyUpEventToMb, args));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Lmh] FireKeyUpEvent exception : " + ex.Message);
                Logging.Exception($"Exception: {ex.Message}");
            }
        }

        public void FireMouseEvent(FireMouseEventToMbArgs args)
        {
            try
            {
                if (_messenger.IsConnected)
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.FireMouseEventToMb, args));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Lmh] FireMouseEvent exception : " + ex.Message);
                Logging.Exception($"Exception: {ex.Message}");
            }
        }

        public void FireMouseWheelEvent(FireMouseWheelEventToMbArgs args)
        {
            try
            {
                if (_messenger.IsConnected)
                {
                    _messenger.PostMessage(EventMessage.OfMessage(MessageType.FireMouseWheelEventToMb, args));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Lmh] FireMouseWheelEvent exception : " + ex.Message);
                Logging.Exception($"Exception: {ex.Message}");
            }
        }

        #endregion 相关事件
    }
}
