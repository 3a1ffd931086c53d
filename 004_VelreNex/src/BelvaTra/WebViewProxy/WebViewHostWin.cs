/*
 * Hosts an existing native window in WPF by returning its handle from BuildWindowCore.
 * DestroyWindowCore does nothing, so the window's lifetime stays with its creator.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace BelvaTra.WebViewProxy
{
    class WebViewHostWin : HwndHost
    {
        private readonly IntPtr _mhWndTarget;
        public WebViewHostWin(IntPtr hWndTarget)
        {
            this._mhWndTarget = hWndTarget;
        }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            return new HandleRef(this, _mhWndTarget);
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        { }
    }
}
