/*
 * Bridges the IHyLCPLogger and IHyLCPReporter interfaces: info and error text goes to LogUtils
 * under the "HyLan" tag, and reported events are dropped.
 */
using SeldaRex.Utility;
using HyLanCore;

namespace SeldaRex
{
    class IHyLCLoggerImpl : IHyLCPLogger
    {
        public void LogInfo(string slog)
        {
            // Any exception from LogUtils is swallowed, so a logging failure never reaches the
            // caller.
            try
            {
                LogUtils.Log("HyLan", slog, 2);
            }
            catch
            {
                /*ignore*/
            }

        }

        public void LogError(string slog)
        {
            try
            {
                LogUtils.Error("HyLan", slog, 2);
            }
            catch
            {
                /*ignore*/
            }
        }
    }
    class IHyLCReporterImpl : IHyLCPReporter
    {
        public void ReportEvent(string sEvent, string sDesc)
        {

        }
    }
}
