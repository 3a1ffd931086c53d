using BelvaTra.Log;
using ZENROLIX.Wrapper.Interface;
using System;

namespace Zenterix.IMEx
{
    /// <summary>
    /// Writes the messaging module's log lines under the "Zenterix.IMEx" tag, and a failure to log
    /// never reaches the caller.
    /// </summary>
    class IMLoggerImpl: IIMLogger
    {
        public void LogInfo(string slog)
        {
            try
            {
                LogUtils.Log("Zenterix.IMEx", slog);
            }
            catch (Exception)
            {
            }

        }

        public void LogError(string slog)
        {
            try
            {
                LogUtils.Error("Zenterix.IMEx", slog);
            }
            catch (Exception)
            {
            }
        }

    }
}
