using BelvaTra.Log;

namespace EvneVik.WebView
{
    /// <summary>
    /// Log of the pipe and rpc classes, in the "WebView" log as App's own Logging.
    /// </summary>
    public class Logging
    {
        public static void Exception(string Info, int iSatck = 3)
        {
            LogUtils.Error("WebView", Info, iSatck);
        }

        public static void Error(string Info, int iSatck = 3)
        {
            LogUtils.Error("WebView", Info, iSatck);
        }

        public static void Info(string Info, int iSatck = 3)
        {
            LogUtils.Log("WebView", Info, iSatck);
        }

        public static void Debug(string Info, int iSatck = 3)
        {
            LogUtils.Log("WebView", Info, iSatck);
        }
    }
}
