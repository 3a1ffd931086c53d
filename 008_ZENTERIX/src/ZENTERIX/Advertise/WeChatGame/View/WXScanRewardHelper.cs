using System;

namespace Zenterix.Advertise.WeChatGame.View
{
    /// <summary>
    /// Tells whoever opened the scan-reward window that the user has logged in to WeChat.
    /// </summary>
    public class WXScanRewardHelper
    {
        public event Action WXLoginSuccess;

        public void OnWXLoginSuccess()
        {
            WXLoginSuccess?.Invoke();
        }
    }
}
