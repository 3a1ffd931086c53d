/*
 * Writes info and error lines for this module under a fixed tag through LogUtils and copies them
 * to Trace. Any exception while logging is swallowed, so a caller never fails because of logging.
 */
using System.Diagnostics;
using BelvaTra.Log;

namespace Zenterix.AdvRoomProxy
{
    public class LogHelper
    {
        public static void LogInfo(string sLog)
        {
            try
            {
                LogUtils.Log("Zenterix.AdvRoomProxy", sLog);
                System.Diagnostics.Trace.WriteLine(sLog);
            }
            catch
            {
            }
        }

        public static void LogError(string sLog)
        {
            try
            {
                LogUtils.Error("Zenterix.AdvRoomProxy", sLog);
                System.Diagnostics.Trace.WriteLine(sLog);
            }
            catch
            {
            }
        }
    }
}
