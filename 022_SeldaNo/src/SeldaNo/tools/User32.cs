using System;
using System.Runtime.InteropServices;

namespace SeldaNo.tools.Win32
{
    /// <summary>
    /// The user32 calls the treasure box window makes to keep itself over the live room's video.
    /// </summary>
    public static class User32
    {
        [Flags]
        public enum SetWindowPosFlags : uint
        {
            IgnoreResize = 0x0001,
            IgnoreZOrder = 0x0004,
            DoNotActivate = 0x0010,
            DoNotChangeOwnerZOrder = 0x0200,
        }

        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOPMOST = 0x00000008;

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        public static bool IsTopmost(IntPtr hWnd)
        {
            return (GetWindowLong(hWnd, GWL_EXSTYLE) & WS_EX_TOPMOST) != 0;
        }
    }
}
