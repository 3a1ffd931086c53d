using System;
using System.Windows;
using System.Windows.Interop;

namespace Zenterix.OrderModule
{
    /// <summary>
    /// Window handles of the order dialogs, and the WPF windows behind the handles their owners
    /// pass in.
    /// </summary>
    internal static class Win32
    {
        public static IntPtr GetNativeHandle(Window window)
        {
            return window == null ? IntPtr.Zero : new WindowInteropHelper(window).EnsureHandle();
        }

        /// <summary>
        /// The WPF window of the handle, or null when the handle is not one of this process's
        /// windows; sInfo says who asked, for the log.
        /// </summary>
        public static Window FromHwndLongToWindowForTab(long hwnd, string sInfo)
        {
            var window = new IntPtr(hwnd).ToWindow();
            if (window == null)
            {
                LogHelper.LogInfo("FromHwndLongToWindowForTab no window: " + sInfo);
            }
            return window;
        }

        public static Window ToWindow(this IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero)
            {
                return null;
            }
            return HwndSource.FromHwnd(hwnd)?.RootVisual as Window;
        }
    }
}
