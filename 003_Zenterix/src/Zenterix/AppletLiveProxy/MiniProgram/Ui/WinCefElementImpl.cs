/*
 * Adapts a WebRpcSubWindow to the CefElementInterface contract. Most members forward to the view
 * and do nothing when it is null, and each event setter attaches the caller's handler to the
 * matching view event. The three-argument Navigate is debounced through DelayTaskHelp: every call
 * increments a counter and schedules a task at 250 carrying that count. A task navigates only if
 * no later call has changed the counter in the meantime.
 */
using System;
using System.Windows;
using BelvaTra.Tools;
using H = Zenterix.AppletLiveProxy;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class WinCefElementImpl : CefElementInterface
    {
        private WebRpcSubWindow _view;
        /// <summary>
        /// Sequence number of the newest debounced navigation request; delayed callbacks compare
        /// against it to skip superseded ones.
        /// </summary>
        private ulong _navigateTask = 0;

        public WinCefElementImpl(WebRpcSubWindow view)
        {
            _view = view;
        }

        public override void Navigate(string urls, bool useToken)
        {
            if (string.IsNullOrEmpty(urls))
            {
                return;
            }

            // Navigates immediately with an empty parameter string, outside the debounce, so it
            // neither cancels nor is cancelled by pending delayed navigations.
            _view?.Navigate(urls, "", useToken);
        }

        public override void Navigate(string urls, string param, bool useToken)
        {
            if (string.IsNullOrEmpty(urls))
            {
                return;
            }

            // Example: two calls in quick succession set the counter to 1 then 2. The first task
            // finds 1 != 2 and does nothing, so only the second navigates, with its own urls,
            // param and useToken.
            _navigateTask++;
            DelayTaskHelp.Instance.AddTask(250, (v) =>
            {
                // The cast relies on v being the counter value given as AddTask's last argument
                // when this task was scheduled.
                var curTask = (ulong)v;
                // The field is read when the task runs rather than captured, which is what lets a
                // newer call invalidate this task.
                if (curTask == _navigateTask)
                {
                    _view?.Navigate(urls, param, useToken);
                }
            }, _navigateTask);
        }

        public override void UpdataUrlParams(string param)
        {
            _view?.UpdataUrlParams(param);
        }

        public override void Refresh()
        {
            _view?.Refresh();
        }

        public override void Back()
        {
            _view?.Back();
        }

        public override void Forward()
        {
            _view?.Forward();
        }

        public override void CallH5Sdk(string funName, string param)
        {
            _view?.CallH5Sdk(funName, param);
        }

        public override void SetActivity()
        {
            _view?.SetActivity();
        }

        public override FrameworkElement GetFrameworkElement()
        {
            // The view itself is the WPF element to host; this is null when the object was
            // constructed with a null view.
            return _view;
        }

        public override void Destroy()
        {
            _view?.Destroy();
        }

        public override void SetOnload(Action<object> act)
        {
            if (_view != null)
            {
                // Each call adds one more handler and none are removed, so calling SetOnload twice
                // runs both. The routed event args become the object argument.
                _view.Loaded += (s, e) =>
                {
                    act?.Invoke(e);
                };
            }
        }

        public override void SetOnUnload(Action<object> act)
        {
            if (_view != null)
            {
                // Same accumulation as SetOnload, on the Unloaded event.
                _view.Unloaded += (s, e) =>
                {
                    act?.Invoke(e);
                };
            }
        }

        public override void ShowDevTools()
        {
            _view?.ShowDevTools();
        }

        public override string GetCurUrls()
        {
            if (_view != null)
            {
                return _view.GetCurUrls();
            }
            // An empty string, not null, signals that there is no view.
            return "";
        }

        public override void SetOnCrash(Action<int> act)
        {
            if (_view != null)
            {
                // Handlers accumulate through +=, and combining a null act leaves the event
                // unchanged.
                _view.ActOnCrash += act;
            }
        }

        public override void SetOnWebsiteActive(Action<int> act)
        {
            if (_view != null)
            {
                _view.ActWebsiteActive += act;
            }
        }

        public override void SetOnDocumentReady(Action<string> act)
        {
            if (_view != null)
            {
                _view.ActDocumentReady += act;
            }
        }

        public override void SetOnConsoleError(Action<string> act)
        {
        }

        public override void SetOnLoadStateChange(Action<bool> act)
        {
            if (_view != null)
            {
                _view.ActCefLoadState += act;
            }
        }

        public override void SetOnLoadingError(Action<string> act)
        {
            if (_view != null)
            {
                _view.ActLoadingError += act;
            }
        }

        public override void SetOnTitleChange(Action<string> act)
        {
            if (_view != null)
            {
                _view.ActTitleChanged += act;
            }
        }

        public override void SetOnUrlsChange(Action<string> act)
        {
            if (_view != null)
            {
                _view.ActUrlsChanged += act;
            }
        }

        public override void SetOnWebsiteCreated(Action<IntPtr> act)
        {
            if (_view != null)
            {
                _view.ActWebsiteCreated += act;
            }
        }

        public override void SetOnWebsiteNotice(Action<string, string> act)
        {
            if (_view != null)
            {
                _view.ActWebsiteNotice += act;
            }
        }

        public override void InvokeScript(string functionName, object[] parameters)
        {}

        public override void SendLeftButtonDown(Point p, uint flag)
        {}

        public override void SendLeftButtonUp(Point p, uint flag)
        {}

        public override void SendRightButtonDown(Point p, uint flag)
        {}

        public override void SendRightButtonUp(Point p, uint flag)
        {}

        public override void SendKeyDownEvent(int virtualKey, uint flags, bool systemKey)
        {
            // Key events go straight to the view without the debounce used for navigation.
            _view?.SendKeyDownEvent(virtualKey, flags, systemKey);
        }

        public override void SendKeyUpEvent(int virtualKey, uint flags, bool systemKey)
        {
            _view?.SendKeyUpEvent(virtualKey, flags, systemKey);
        }

        public override void SendResize(Size size)
        {}

        public override void SetOnPaintUpdated(Action<byte[], int, int, Rect> act)
        {}

        public override void SetOnPaintUpdatedEx(Action<IntPtr, int, int, Rect> act)
        {}

        public override void SendMouseEvent(uint message, int x, int y, uint flag)
        {}

        public override void SendMouseWheelEvent(int x, int y, int delta, uint flag)
        {}

        public override void SendPressEvent(string code, uint flags, bool systemKey)
        {}

        public override void SetOnCursorChanged(Action<int> act)
        {}

        public override void ExtendInterface(string functionName, object[] parameters)
        {}

        public override void SetOnDoSizeChange(Action<int, int> act)
        {}

        public override void SetOnDoCloseWebsite(Action<object> act)
        {}
    }
}
