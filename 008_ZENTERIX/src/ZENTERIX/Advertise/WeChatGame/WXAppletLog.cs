using BelvaTra.Log;

namespace Zenterix.Advertise.WeChatGame
{
    /// <summary>
    /// Logging failures are swallowed so that a broken logger never breaks the ad flow calling it.
    /// </summary>
    static class WXAppletLog
    {
        /// <summary>
        /// info log
        /// </summary>
        /// <param name="s"></param>
        public static void LogInfo(string s)
        {
            try
            {
                // All messages go to the "Advertise_Sdk" log category. The 2 is passed through to
                // LogUtils the same way LogError passes iStack.
                LogUtils.Log("Advertise_Sdk", s, 2);
            }
            catch { }
        }
        /// <summary>
        /// error log
        /// </summary>
        /// <param name="s"></param>
        /// <param name="iStack"></param>
        public static void LogError(string s, int iStack = 2)
        {
            try
            {
                LogUtils.Error("Advertise_Sdk", s, iStack);
            }
            catch { }
        }
    }

}
