using System;

namespace Zenterix.Advertise.WeChatGame.Model
{
    public partial class JSSDKWrapper
    {
        /// <summary>
        /// WeChat is logged in when its main window is open; before login only its login window is.
        /// </summary>
        public static bool HasLoginWeChat()
        {
            return FindWeChat4MainWnd() != IntPtr.Zero;
        }
    }
}
