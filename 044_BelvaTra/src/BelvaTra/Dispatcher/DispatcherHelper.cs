using System;
using System.Threading.Tasks;
using System.Windows;

namespace BelvaTra.Dispatcher
{
    /// <summary>
    /// Runs code on the UI thread of the application.
    /// </summary>
    public static class DispatcherHelper
    {
        private static System.Windows.Threading.Dispatcher _uiDispatcher;

        /// <summary>
        /// The application's dispatcher, taken on first use; null when no WPF application runs.
        /// </summary>
        public static System.Windows.Threading.Dispatcher UIDispatcher
        {
            get
            {
                if (_uiDispatcher == null)
                    _uiDispatcher = Application.Current?.Dispatcher;
                return _uiDispatcher;
            }
        }

        /// <summary>
        /// Runs at once when already on the UI thread (or with no UI), else queues it there.
        /// </summary>
        public static void CheckBeginInvokeOnUI(Action action)
        {
            if (action == null)
                return;
            var dispatcher = UIDispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Runs on the UI thread and waits for it.
        /// </summary>
        public static void InvokeOnUI(Action action)
        {
            if (action == null)
                return;
            var dispatcher = UIDispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.Invoke(action);
        }

        public static Task InvokeOnUIAsync(Action action)
        {
            if (action == null)
                return Task.CompletedTask;
            var dispatcher = UIDispatcher;
            if (dispatcher == null)
            {
                action();
                return Task.CompletedTask;
            }
            return dispatcher.InvokeAsync(action).Task;
        }
    }
}
