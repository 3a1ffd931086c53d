/*
 * Sends info and error lines to the shared BelvaTra logger under one fixed module name, always
 * passing 2 as the third argument.
 */
using BelvaTra.Log;

namespace Zenterix.GameAcceleratorProxy.Helpers
{
    class LogHelper
    {
        private const string ModelName = "Zenterix.GameAcceleratorProxy";

        public static void LogInfo(string log)
        {
            LogUtils.Log(ModelName, log, 2);
        }

        public static void LogError(string log)
        {
            LogUtils.Error(ModelName, log, 2);
        }
    }
}
