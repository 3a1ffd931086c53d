using System;
using System.Windows;
using System.Windows.Interop;
using BelvaTra;
using BelvaTra.Tools;

namespace Zenterix.ChatView.Module.GameWebSite
{
    public partial class WebsitePage
    {
        // Written from its caller (the browser's activate notice) after 096's page: the browser
        // window goes directly after the main window in z-order while the page is shown.
        private void HandleWebsiteActive()
        {
            try
            {
                Window mainWnd = FXService.Instance.GetMainWnd();
                IntPtr hwnd = new WindowInteropHelper(mainWnd).Handle;
                if (hwnd != IntPtr.Zero && _webViewWnd != IntPtr.Zero && mainWnd.WindowState != WindowState.Minimized && mainWnd.IsVisible && _webViewSyncCtrl.Visibility != Visibility.Hidden && _webViewSyncCtrl.IsVisible && _load)
                {
                    WinApi.SetWindowPos(_webViewWnd, hwnd, 0, 0, 0, 0, 83);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
