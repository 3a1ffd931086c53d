using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using BelvaTra.Dispatcher;

namespace BelvaTra.UI
{
    /// <summary>
    /// The UI-thread calls of DispatcherHelper under the names the views use, plus priorities.
    /// Without an application (no dispatcher), work runs on the calling thread.
    /// </summary>
    public static class Helper
    {
        public static bool CheckMainAccess()
        {
            var dispatcher = DispatcherHelper.UIDispatcher;
            return dispatcher == null || dispatcher.CheckAccess();
        }

        public static void InvokeOnUI(Action action)
        {
            DispatcherHelper.InvokeOnUI(action);
        }

        public static void InvokeOnUIPriority(Action action, DispatcherPriority priority)
        {
            if (CheckMainAccess())
            {
                action();
            }
            else
            {
                DispatcherHelper.UIDispatcher.Invoke(action, priority);
            }
        }

        /// <summary>
        /// Always queues, even on the UI thread, so the caller goes on before the action runs.
        /// </summary>
        public static Task InvokeOnUIAsync(Action action)
        {
            return DispatcherHelper.InvokeOnUIAsync(action);
        }

        /// <summary>
        /// Runs at once when already on the UI thread, else queues; the task ends when the action
        /// has run.
        /// </summary>
        public static Task InvokeOnUIAsync2(Action action)
        {
            if (CheckMainAccess())
            {
                action();
                return Task.CompletedTask;
            }
            return DispatcherHelper.UIDispatcher.InvokeAsync(action).Task;
        }

        public static Task InvokeOnUIAsyncPriority(Action action, DispatcherPriority priority)
        {
            var dispatcher = DispatcherHelper.UIDispatcher;
            if (dispatcher == null)
            {
                action();
                return Task.CompletedTask;
            }
            return dispatcher.InvokeAsync(action, priority).Task;
        }

        public static void BeginInvokeOnPriority(Action action, DispatcherPriority priority)
        {
            InvokeOnUIAsyncPriority(action, priority);
        }

        /// <summary>
        /// Runs at once when already on the UI thread, else queues.
        /// </summary>
        public static void FastInvokeOnUIAsync(Action action)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(action);
        }

        public static long WindowToLong(Window window)
        {
            return window == null ? 0 : WindowToLong(new WindowInteropHelper(window).Handle);
        }

        public static long WindowToLong(IntPtr hwnd)
        {
            return hwnd.ToInt64();
        }

        public static IntPtr LongToWindow(long hwnd)
        {
            return new IntPtr(hwnd);
        }
    }
}
