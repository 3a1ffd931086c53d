/*
 * Off-screen variant that does not own the shared memory. Init runs the base launch, then raises
 * OnInitMmf with the instance guid; Uninit raises OnUninitMMF with it. Creating and releasing the
 * shared memory is left to whoever handles those events. Subscribers must attach before Init,
 * since OnInitMmf fires inside it and is not raised again. Cursor changes are raised directly on
 * the delivering thread, unlike in the other off-screen proxy, which dispatches them. Key and
 * mouse input is posted to the renderer only while connected.
 */
using BelvaTra.WebViewProxy.Enum;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using EvneVik.WebView.MemoryMappedFiles;
using EvneVik.WebView.Rpc;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;

namespace BelvaTra.WebViewProxy
{
    public class WebViewOsrRpcProxy : WebViewBaseProxy
    {
        #region events

        public event EventHandler<int> OnCursorChanged;

        public event EventHandler<string> OnInitMmf;

        public event EventHandler<string> OnUninitMMF;

        public event EventHandler<PaintBitUpdatedArgs> OnPaintBitUpdated;

        #endregion events

        public WebViewOsrRpcProxy()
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
                // Because of the short-circuit, OnInitMmf fires only after a successful launch;
                // InitMMF returns true whether or not anyone handled the event.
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
                // Base teardown first; if it throws, OnUninitMMF is not raised.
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
            // 在主进程中被托管.net dll memoryMapFile而导致的文件共享内存创建和关闭频繁在主进程和启动进程中要被改为显示的API调用。
            OnInitMmf?.Invoke(this, _guid);
            return true;
        }

        /// <summary>
        /// 释放共享内存
        /// </summary>
        private void UnintMMF()
        {
            // An exception thrown by an OnUninitMMF subscriber is caught here, logged and
            // swallowed, so Uninit still returns normally.
            try
            {
                // 在主进程中被托管.net dll memoryMapFile而导致的文件共享内存创建和关闭频繁在主进程和启动进程中要被改为显示的API调用。
                OnUninitMMF?.Invoke(this, _guid);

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

        /// <summary>
        /// Not dispatched: subscribers run on the thread that delivered the CursorChanged message.
        /// </summary>
        private void OnHandleCursorChanged(int cursorType)
        {
            OnCursorChanged?.Invoke(this, cursorType);
        }
        
        private void OnHandlePaintBitUpdated(object sender, PaintBitUpdatedArgs args)
        {
            OnPaintBitUpdated?.Invoke(this, args);
        }
        #endregion IPC相关回调

        #region 相关事件

        /// <summary>
        /// Input is dropped, not cached, while disconnected; posting failures are logged and
        /// swallowed.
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
