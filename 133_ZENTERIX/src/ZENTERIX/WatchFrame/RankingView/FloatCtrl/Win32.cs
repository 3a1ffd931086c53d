/*
 * P/Invoke declarations for reading a screen device context's capabilities. FloatPanel and
 * FloatWebCtrl call GetDC, GetDeviceCaps and ReleaseDC in that order to work out their DPI scale.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    class Win32
    {
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc,int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
    };

}
