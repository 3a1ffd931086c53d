/*
 * Declares three Win32 calls from user32 and gdi32; a device context from GetDC is read with
 * GetDeviceCaps and should be given back with ReleaseDC.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.WatchFrame.InteractiveView.FloatCtrl
{
    class Win32
    {
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        [DllImport("user32.dll", EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
    }
}
