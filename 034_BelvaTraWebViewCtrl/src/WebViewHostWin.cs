/*
 * Wraps an existing native window handle as a WPF HwndHost child; BuildWindowCore returns that
 * handle instead of creating a window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace BelvaTra.WebViewCtrl
{
    internal class WebViewHostWin : HwndHost
    {
        private readonly IntPtr _mhWndTarget;
        public WebViewHostWin(IntPtr hWndTarget)

        {
            _mhWndTarget = hWndTarget;
        }

		protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            return new HandleRef(this, _mhWndTarget);
        }



        /// <summary>
        /// Left empty, so the wrapped window is not destroyed here.
        /// </summary>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {

        }

    }
}
