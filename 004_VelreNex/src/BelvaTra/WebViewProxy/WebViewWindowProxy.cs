/*
 * Windowed variant: the renderer is launched with off-screen rendering off and the host window's
 * handle as its parent, and no shared memory is set up. Init and Uninit only wrap the base steps,
 * so exceptions are logged and turned into false or a plain return. ShowBrowserWindow and the
 * input forwarding methods each post one message to the renderer and do nothing while the pipe is
 * not connected.
 */
using BelvaTra.WebViewProxy;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using EvneVik.WebView.Rpc;
using System;
using System.Diagnostics;
using System.Windows;

namespace BelvaTra.WebViewProxy
{
    public class WebViewWindowProxy : WebViewBaseProxy
    {
        public WebViewWindowProxy()
        {
            // Read by the base launch and sent to the renderer as EnableOffScreen.
            _enableOffScreen = false;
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
            try
            {
                bool bSuccess = false;
                // The result is exactly the base result; this wrapper only adds logging for
                // exceptions that escape it.
                if (base.Init(startUrl, width, height, useragent, inspectorPath, window, webViewType))
                {
                    bSuccess = true;
                }

                return bSuccess;
            }
            catch (Exception ex)
            {
                Logging.Exception($"Init exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewWindowProxy Init：" + ex.Message);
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
                // With nothing of its own to release, teardown is only the base steps.
                base.Uninit();
            }
            catch (Exception ex)
            {
                Logging.Exception($"Uninit exception : {ex.Message}");
                Trace.WriteLine("[Lmh] WebViewWindowProxy Uninit：" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Posts a simple message carrying the bool; calls made before the renderer connects are
        /// dropped and not replayed after creation.
        /// </summary>
        public void ShowBrowserWindow(bool bWindowVisible)
        {
            if (_messenger.IsConnected)
            {
                _messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.ShowWindow, bWindowVisible));
            }
        }

        #region 相关事件

        /// <summary>
        /// Input is dropped, not cached, while disconnected; posting failures are logged and
        /// swallowed rather than thrown back to the caller.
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
