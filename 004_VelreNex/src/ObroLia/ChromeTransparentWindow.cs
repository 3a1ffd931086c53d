using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace ObroLia
{
    /// <summary>
    /// The borderless transparent window under SyncChromeWindow: the mouse may pass through it
    /// (WS_EX_TRANSPARENT) and it may refuse activation (WS_EX_NOACTIVATE).
    /// </summary>
    public class ChromeTransparentWindow : Window
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TRANSPARENT = 0x20;
        private const int WS_EX_NOACTIVATE = 0x08000000;

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        public ChromeTransparentWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ResizeMode = ResizeMode.NoResize;
        }

        protected void SetHitPenetrate()
        {
            SetExStyle(WS_EX_TRANSPARENT, true);
        }

        protected void SetHitNotPenetrate()
        {
            SetExStyle(WS_EX_TRANSPARENT, false);
        }

        protected void SetNoActivate()
        {
            SetExStyle(WS_EX_NOACTIVATE, true);
        }

        protected void SetCanActivate()
        {
            SetExStyle(WS_EX_NOACTIVATE, false);
        }

        private void SetExStyle(int style, bool set)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            if (hwnd == IntPtr.Zero)
            {
                return;
            }
            var exStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            SetWindowLong(hwnd, GWL_EXSTYLE, set ? exStyle | style : exStyle & ~style);
        }
    }
}
