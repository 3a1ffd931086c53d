using System;
using System.Runtime.InteropServices;

namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// The user32 calls the page makes to place and raise its mini window.
    /// </summary>
    internal static class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromPoint(System.Drawing.Point pt, uint dwFlags);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
