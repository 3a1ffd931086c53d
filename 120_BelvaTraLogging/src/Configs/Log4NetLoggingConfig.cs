using System.Reflection;
using BelvaTra.Log;
using BelvaTra.Logging.Factory;
using BelvaTra.Logging.Manager;
using BelvaTra.Logging.Settings;
using BelvaTra.Logging.Upload;
using BelvaTra.Logging.Utils;
using log4net.Repository.Hierarchy;

namespace BelvaTra.Logging.Configs
{
    public interface ILoggingConfig
    {
        void Initialize(string repositoryName, string processModuleName);
        ILogger GetLogger();
        ILogSettings GetSettings();
        ILogUpload GetLogUploader();
        void UnInitialize();
    }

    /// <summary>
    /// Wires log4net into the facade: records are queued to one worker thread, named by
    /// AliasLoggerManager, and written by a per-name log4net logger under the repository's log
    /// folder, which the uploader reads.
    /// </summary>
    public class Log4NetLoggingConfig : ILoggingConfig
    {
        private Hierarchy _repository;
        private readonly AliasLoggerManager _loggerManager = new AliasLoggerManager();
        private readonly LogQueuedWorker _worker = new LogQueuedWorker();
        private readonly Log4NetSettings _settings = new Log4NetSettings();
        private readonly LogUploadManager _uploadManager = new LogUploadManager();

        public void Initialize(string repositoryName, string processModuleName)
        {
            string logDir = LogFilePathHelper.DefaultLogDir(repositoryName);
            _repository = (Hierarchy)log4net.LogManager.CreateRepository(repositoryName);
            _repository.Configured = true;
            _loggerManager.Initialize(new Log4NetLoggerFactory(_repository, logDir));
            // Lines of the program's own assembly go to the process's log.
            var entry = Assembly.GetEntryAssembly();
            if (!string.IsNullOrEmpty(processModuleName) && entry != null)
                _loggerManager.SetModuleAlias(entry.GetName().Name, processModuleName);
            _worker.Logger = new RoutingLogger(_loggerManager);
            _settings.LoggerManager = _loggerManager;
            _uploadManager.Initialize(repositoryName);
            BelvaTra.Log.Logging.Impl.LogDir = logDir;
        }

        public ILogger GetLogger()
        {
            return _worker;
        }

        public ILogSettings GetSettings()
        {
            return _settings;
        }

        public ILogUpload GetLogUploader()
        {
            return _uploadManager;
        }

        public void UnInitialize()
        {
            _repository?.Shutdown();
        }

        /// <summary>Sends each record to the logger its name resolves to.</summary>
        private class RoutingLogger : ILogger
        {
            private readonly ILoggerManager _manager;

            public RoutingLogger(ILoggerManager manager)
            {
                _manager = manager;
            }

            public void Debug(LogRecord logRecord) { _manager.GetLogger(logRecord)?.Debug(logRecord); }
            public void Info(LogRecord logRecord) { _manager.GetLogger(logRecord)?.Info(logRecord); }
            public void Warning(LogRecord logRecord) { _manager.GetLogger(logRecord)?.Warning(logRecord); }
            public void Error(LogRecord logRecord) { _manager.GetLogger(logRecord)?.Error(logRecord); }
            public void Exception(LogRecord logRecord) { _manager.GetLogger(logRecord)?.Exception(logRecord); }
            public void Fatal(LogRecord logRecord) { _manager.GetLogger(logRecord)?.Fatal(logRecord); }
        }
    }
}
