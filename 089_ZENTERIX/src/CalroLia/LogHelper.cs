/*
 * Writes each info or error line twice: to the debug trace with a [CalroLia] prefix, and to the
 * shared log under the CalroLia tag.
 */
using System.Diagnostics;

namespace CalroLia
{
    internal class LogHelper
    {
        public static void LogInfo(string log)
        {
            Trace.WriteLine("[CalroLia]" + log);
            BelvaTra.Log.LogUtils.Log("CalroLia", log, 2);
        }

        public static void LogError(string log)
        {
            Trace.WriteLine("[CalroLia]" + log);
            BelvaTra.Log.LogUtils.Error("CalroLia", log, 2);
        }
    }
}
