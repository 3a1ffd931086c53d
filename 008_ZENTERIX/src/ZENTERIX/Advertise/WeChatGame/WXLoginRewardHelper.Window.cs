using System;
using System.Runtime.InteropServices;
using Zenterix.Advertise.WeChatGame.View;

namespace Zenterix.Advertise.WeChatGame
{
    partial class WXLoginRewardHelper
    {
        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Opens the login guide of the reward once; focus goes back to the window that had it when
        /// the guide closes.
        /// </summary>
        private void OpenLoginZenterixWnd()
        {
            try
            {
                if (loginZenterixWnd != null)
                {
                    loginZenterixWnd.Activate();
                    return;
                }

                loginZenterixWnd = new LoginZenterixAwardWnd
                {
                    helper = this,
                    appInfo = loginAppInfo,
                    hwndParent = GetForegroundWindow(),
                };
                loginZenterixWnd.Closed += LoginZenterixWnd_Closed;
                loginZenterixWnd.Show();
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[YYBSDK] OpenLoginZenterixWnd error :" + ex.Message);
            }
        }
    }
}
