using System;
using System.Windows;

namespace SynoTec.MiniProgram.Layout
{
    internal partial class MiniProgramHostWnd
    {
        // The ad page's own load; the ad counts as ready only when its script calls onReady.
        private void OnAdDocumentReady(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            LogHelper.LogInfo("OnAdDocumentReady");
        }

        // The ad script's onReady: stops the 5-second timeout, tells the caller (0, as the failures are
        // -1 and -2) and hides the loading prompt; in compatibility mode the ad covers the page, which
        // DestroyAdCtrl shows again.
        private void OnAdReadyOnUI()
        {
            try
            {
                _adReady = true;
                _adCallCb?.Invoke(0, "");
                HidePromp();
                if (IsWin7CompatibilityMode())
                {
                    _cefSharpCtrl.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }
    }
}
