using System.IO;
using BelvaTra.Log;
using BelvaTra.Logging.Formatter;
using BelvaTra.Logging.Logger;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace BelvaTra.Logging.Factory
{
    /// <summary>
    /// One log4net logger per name, writing &lt;logDir&gt;/yyyy_MM_dd/&lt;name&gt;.log, the day folders the
    /// uploader collects.
    /// </summary>
    class Log4NetLoggerFactory : ILoggerFactory
    {
        private readonly Hierarchy _repository;
        private readonly string _logDir;
        private readonly ILogFormatter _formatter = new DefaultLogFormatter();

        public Log4NetLoggerFactory(Hierarchy repository, string logDir)
        {
            _repository = repository;
            _logDir = logDir;
        }

        public ILogger GenerateLogger(string loggerName)
        {
            var layout = new PatternLayout("%message%newline");
            layout.ActivateOptions();
            var appender = new RollingFileAppender
            {
                Name = loggerName,
                File = _logDir + Path.DirectorySeparatorChar,
                AppendToFile = true,
                StaticLogFileName = false,
                RollingStyle = RollingFileAppender.RollingMode.Date,
                DatePattern = "yyyy_MM_dd'" + Path.DirectorySeparatorChar + loggerName + ".log'",
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout,
            };
            appender.ActivateOptions();

            var logger = (log4net.Repository.Hierarchy.Logger)_repository.GetLogger(loggerName);
            logger.Additivity = false;
            logger.AddAppender(appender);
            logger.Level = log4net.Core.Level.All;
            return new Log4NetLogger(new log4net.Core.LogImpl(logger), _formatter);
        }
    }
}
