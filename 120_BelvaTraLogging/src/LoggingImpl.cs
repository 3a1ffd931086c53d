/*
 * Sets up log4net-based logging once and wires its logger, settings and uploader into the shared
 * Log.Logging.Impl, keeping the config so StopLogging can tear it down.
 */
using BelvaTra.Log;
using BelvaTra.Logging.Configs;
using BelvaTra.Logging.Settings;

namespace BelvaTra.Logging
{
    public class LoggingImpl
    {
        public void UseLog4NetLogging(string repositoryName, string processModuleName = "")
        {
            // Any call after the first successful one returns here, even after StopLogging,
            // because this class never clears the field.
            if (_currentLoggingConfig != null)
                return;

            var log4NetLoggingConfig = new Log4NetLoggingConfig();
            log4NetLoggingConfig.Initialize(repositoryName, processModuleName);

            Log.Logging.Impl.Initialize(log4NetLoggingConfig.GetLogger(), log4NetLoggingConfig.GetSettings());
            Log.Logging.Impl.SetLogUpload(log4NetLoggingConfig.GetLogUploader());
            // Stored last, so if any step above throws, a later call tries the setup again.
            _currentLoggingConfig = log4NetLoggingConfig;
        }

        public void StopLogging()
        {
            _currentLoggingConfig?.UnInitialize();
        }

        public static LoggingImpl Impl = new LoggingImpl();

        private ILoggingConfig _currentLoggingConfig;
    }
}
