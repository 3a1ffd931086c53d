/*
 * Writes info and error messages to the Trace listeners with a fixed prefix, and swallows any
 * exception thrown by the tracing itself.
 */
using System.Diagnostics;

namespace BelroNo
{
    class LogHelper
    {
        public static void LogInfo(string sText)
        {
            try
            {
                Trace.WriteLine("[HYSkin] " + sText);
            }
            catch { }
        }

        public static void LogError(string sText)
        {
            try
            {
                Trace.WriteLine("[HYSkin] error " + sText);
            }
            catch { }
        }
    }
}
