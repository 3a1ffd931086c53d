using System;
using System.Runtime.InteropServices;

namespace Zenterix.Teammate
{
    // The screen DC TeammateWindow reads its DPI scale with.
    internal static class Win32
    {
        public enum DeviceCap
        {
            LOGPIXELSX = 88,
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    }
}
