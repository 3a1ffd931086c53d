/*
 * Hosts an existing native window, given by handle, inside WPF content: BuildWindowCore returns
 * that handle rather than creating a window, and DestroyWindowCore does not destroy it.
 */
#region Header

using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

#endregion

namespace Zenterix.UiComponent.WebView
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

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
        }
    }
}
