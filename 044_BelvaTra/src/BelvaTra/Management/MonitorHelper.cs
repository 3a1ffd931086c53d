using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace BelvaTra.Management
{
    /// <summary>
    /// The monitors a window stands on: the rectangle of a window's monitor (in pixels) and how
    /// many monitors there are.
    /// </summary>
    public class MonitorHelper
    {
        private const int MONITOR_DEFAULTTONEAREST = 2;
        private const int SM_CMONITORS = 80;

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MONITORINFO
        {
            public int cbSize;
            public RECT rcMonitor;
            public RECT rcWork;
            public uint dwFlags;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int dwFlags);

        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr hMonitor, ref MONITORINFO lpmi);

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        public static MonitorHelper Instance { get; } = new MonitorHelper();

        public Rect GetMonitorRect(IntPtr hwnd)
        {
            var info = new MONITORINFO { cbSize = Marshal.SizeOf(typeof(MONITORINFO)) };
            if (!GetMonitorInfo(MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST), ref info))
            {
                return Rect.Empty;
            }
            return new Rect(info.rcMonitor.Left, info.rcMonitor.Top, info.rcMonitor.Right - info.rcMonitor.Left, info.rcMonitor.Bottom - info.rcMonitor.Top);
        }

        public int GetMoitorCount()
        {
            return GetSystemMetrics(SM_CMONITORS);
        }
    }
}
