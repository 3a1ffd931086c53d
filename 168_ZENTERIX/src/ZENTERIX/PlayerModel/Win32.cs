using System;
using System.Runtime.InteropServices;

namespace Zenterix.PlayerModel
{
    // The screen DC calls vodlisttoolwnd reads its DPI scale with.
    internal static class Win32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    }
}
