/*
 * Shows at most one synchronized popup window at a time and closes it after a fixed interval.
 * Popup runs on the UI dispatcher and asks ActCreatePopupWindow for a window. When the window is
 * delivered, any previous one is closed, the new one is shown and the timeout timer restarts. The
 * timer's tick closes the current window on the UI thread, and a window's Closed event stops the
 * timer.
 */
using System;
using System.Timers;
using System.Windows;
using Zenterix.MiniProgram.Api.Model;
using Zenterix.MiniProgram.UI;
using BelvaTra.Dispatcher;

namespace Zenterix.MiniProgram.Util
{
    class PopupWindowManager
    {
        /// <summary>
        /// A System.Timers timer raises Elapsed on a pool thread, which is why the tick posts its
        /// work back to the dispatcher.
        /// </summary>
        private readonly Timer _popupWindowTimeoutTimer;

        private SynchronizedWindow _popupWindow;

        /// <summary>
        /// Called with the API property, a callback that shows the delivered window, and the error
        /// handler.
        /// </summary>
        public Action<ApiProperty, Action<SynchronizedWindow>, IErrorHandler> ActCreatePopupWindow { get; set; }

        public PopupWindowManager(TimeSpan showInterval)
        {
            _popupWindowTimeoutTimer = new Timer(showInterval.TotalMilliseconds);
            _popupWindowTimeoutTimer.Elapsed += OnHandlePopupTimeout;
        }

        private void OnHandlePopupTimeout(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    lock (this)
                    {
                        _popupWindowTimeoutTimer.Stop();
                        if (_popupWindow != null)
                        {
                            _popupWindow.Close();
                        }
                    }
                }
                catch (Exception exception)
                {
                    _popupWindow?.ErrorHandle?.OnException(@"关闭窗口失败!", exception);
                }
            });
        }

        public bool IsPopupVisible()
        {
            lock (this)
            {
                // IsVisible is false for a closed window as well as a hidden one, so a window that
                // has already closed counts as not visible.
                return _popupWindow?.IsVisible ?? false;
            }
        }

        public void Popup(ApiProperty apiProperty, IErrorHandler errorHandler)
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                lock (this)
                {
                    try
                    {
                        // The creator may call back at once or later; a later callback runs
                        // OnShowPopupWindow outside this lock.
                        ActCreatePopupWindow?.Invoke(apiProperty, popupWindow => OnShowPopupWindow(popupWindow, errorHandler), errorHandler);
                    }
                    catch (Exception exception)
                    {
                        errorHandler?.OnException(@"获取窗口失败!", exception);
                    }
                }
            });
        }

        private void OnShowPopupWindow(SynchronizedWindow popupWindow, IErrorHandler errorHandler)
        {
            try
            {
                if (popupWindow == null)
                {
                    return;
                }

                // The old window's handler is detached before it closes, so the replaced window's
                // Closed event no longer touches the timer now shared with the new one.
                if (_popupWindow != null && _popupWindow != popupWindow)
                {
                    _popupWindow.Closed -= OnHandlePopupClosed;
                    _popupWindow.Close();
                }
                _popupWindow = popupWindow;
                _popupWindow.Closed += OnHandlePopupClosed;
                _popupWindow.ErrorHandle = errorHandler;

                _popupWindow.Show();

                // Stop then Start restarts the full interval. With an interval of 5 s, a popup
                // shown 3 s after the previous one still stays 5 s from its own show.
                _popupWindowTimeoutTimer.Stop();
                _popupWindowTimeoutTimer.Start();

                if (errorHandler != null)
                {
                    errorHandler.OnSuccess();
                }
            }
            catch (Exception e)
            {
                if (errorHandler != null)
                {
                    errorHandler.OnException(@"显示窗口失败!", e);
                }
            }
        }

        /// <summary>
        /// Also runs when the window closes early for any other reason, so no later tick fires for
        /// it.
        /// </summary>
        private void OnHandlePopupClosed(object sender, EventArgs e)
        {
            _popupWindowTimeoutTimer.Stop();
        }
    }
}
