/*
 * Shows popups built by a caller-supplied factory and closes each one after a fixed interval.
 * Popup moves to the UI thread and asks ActCreatePopupWindow for a window, passing
 * OnShowPopupWindow as the callback. That callback closes any other current popup, shows the new
 * one, restarts the timeout timer and reports success to the error handler. When the timer fires,
 * the current popup is closed on the UI thread, and a Closed popup stops the timer.
 */
using System;
using System.Timers;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.MiniProgram.Api.Model;
using Zenterix.WatchFrame.MiniProgram.UI;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class PopupWindowManager
    {
        /// <summary>
        /// 需要调用方提供具体的窗口创建函数
        /// </summary>
        public Action<ApiProperty, Action<SynchronizedWindow>, IErrorHandler> ActCreatePopupWindow { get; set; }

        public PopupWindowManager(TimeSpan showInterval)
        {
            // A System.Timers.Timer takes its interval in milliseconds, so five seconds becomes
            // 5000; the timer stays stopped until the first popup is shown.
            _popupWindowTimeoutTimer = new Timer(showInterval.TotalMilliseconds);
            _popupWindowTimeoutTimer.Elapsed += OnHandlePopupTimeout;
        }

        private void OnHandlePopupTimeout(object sender, ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread pool thread, so closing the window is queued to the UI
            // thread that owns it.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                  {
                                                      try
                                                      {
                                                          lock (this)
                                                          {
                                                              // The timer repeats by default, so it is stopped
                                                              // before the window is closed.
                                                              _popupWindowTimeoutTimer.Stop();
                                                              _popupWindow?.Close();
                                                          }
                                                      }
                                                      catch (Exception ex)
                                                      {
                                                          // Failures go to the handler stored on the popup,
                                                          // which is the one from the Popup call that showed
                                                          // it.
                                                          _popupWindow?.ErrorHandle?.OnException("关闭窗口失败!", ex);
                                                      }
                                                  });
        }

        public bool IsPopupVisible()
        {
            lock (this)
            {
                // False when no popup has been shown yet.
                return _popupWindow?.IsVisible ?? false;
            }
        }

        public void Popup(ApiProperty apiProperty, IErrorHandler errorHandler)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                                  {
                                                      lock (this)
                                                      {
                                                          try
                                                          {
                                                              // If no factory is set, nothing happens and the
                                                              // error handler hears nothing; the callback runs
                                                              // under this lock only if the factory calls it
                                                              // before returning.
                                                              ActCreatePopupWindow?.Invoke(apiProperty, popupWindow =>
                                                                                                        {
                                                                                                            OnShowPopupWindow(popupWindow, errorHandler);
                                                                                                        }, errorHandler);
                                                          }
                                                          catch (Exception e)
                                                          {
                                                              errorHandler?.OnException("获取窗口失败!", e);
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
                    // A null window is ignored without telling the error handler.
                    return;
                }

                // Closes any earlier popup and drops its Closed subscription.
                if (_popupWindow != null && _popupWindow != popupWindow)
                {
                    _popupWindow.Closed -= OnHandlePopupClosed;
                    _popupWindow.Close();
                }
                _popupWindow              =  popupWindow;
                _popupWindow.Closed       += OnHandlePopupClosed;
                _popupWindow.ErrorHandle  =  errorHandler;

                _popupWindow.Show();

                // Stop then Start restarts the countdown, so a popup shown 3 s into a 5 s interval
                // still gets the full 5 s.
                _popupWindowTimeoutTimer.Stop();
                _popupWindowTimeoutTimer.Start();

                errorHandler?.OnSuccess();
            }
            catch (Exception e)
            {
                errorHandler?.OnException("显示窗口失败!", e);
            }
        }

        private void OnHandlePopupClosed(object sender, EventArgs e)
        {
            // Whether the popup was closed by the timer or some other way, stopping here keeps the
            // timer from firing again.
            _popupWindowTimeoutTimer.Stop();
        }

        private SynchronizedWindow _popupWindow;
        private readonly Timer     _popupWindowTimeoutTimer;
    }
}
