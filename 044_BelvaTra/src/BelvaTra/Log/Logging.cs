using System;
using System.Diagnostics;
using System.IO;

namespace BelvaTra.Log
{
    /// <summary>
    /// Process-wide logging facade. BelvaTra.Logging installs the log4net logger and the uploader;
    /// until then, or in processes that never install it, lines go to the file set by
    /// LogUtils.UsingLog / UsingLogEx, laid out as &lt;LogDir&gt;/yyyy_MM_dd/&lt;name&gt;.log like the
    /// uploader expects.
    /// </summary>
    public class Logging
    {
        public static readonly Logging Impl = new Logging();

        private ILogger _logger;
        private ILogSettings _settings;
        private ILogUpload _logUpload;
        private readonly object _fileLock = new object();

        /// <summary>Root folder holding the day folders.</summary>
        public string LogDir { get; set; }

        /// <summary>File name (without .log) used by the fallback writer.</summary>
        public string LogName { get; set; }

        /// <summary>Size limit of one log file in MB; 0 means none.</summary>
        public int LogFileLimitSizeMB { get; set; }

        public void Initialize(ILogger logger, ILogSettings settings)
        {
            _logger = logger;
            _settings = settings;
        }

        public void SetLogUpload(ILogUpload logUpload)
        {
            _logUpload = logUpload;
        }

        public void Debug(string log, string moduleName = null)
        {
            Write(LogLevel.Debug, log, moduleName);
        }

        public void Info(string log, string moduleName = null)
        {
            Write(LogLevel.Info, log, moduleName);
        }

        public void Warning(string log, string moduleName = null)
        {
            Write(LogLevel.Warning, log, moduleName);
        }

        public void Error(string log, string moduleName = null)
        {
            Write(LogLevel.Error, log, moduleName);
        }

        public void Exception(string log, string moduleName = null)
        {
            Write(LogLevel.Exception, log, moduleName);
        }

        public void Fatal(string log, string moduleName = null)
        {
            Write(LogLevel.Fatal, log, moduleName);
        }

        public void RedirectModuleLog(string newModuleName)
        {
            _settings?.RedirectModuleLog(new StackFrame(1, false), newModuleName);
        }

        public bool UploadAllLog(string feedbackId)
        {
            return _logUpload != null && _logUpload.UploadAllLog(feedbackId);
        }

        public bool UploadSpecificLog(string message)
        {
            return _logUpload != null && _logUpload.UploadSpecificLog(message);
        }

        public bool UploadLogFileOf(DateTime day, string feedbackId)
        {
            return _logUpload != null && _logUpload.UploadLogFileOf(day, feedbackId);
        }

        /// <summary>
        /// The day folder of the fallback writer, e.g. &lt;LogDir&gt;/2024_05_01.
        /// </summary>
        public string GetLogFilePath(DateTime day)
        {
            if (string.IsNullOrEmpty(LogDir))
                return null;
            string name = string.IsNullOrEmpty(LogName) ? Process.GetCurrentProcess().ProcessName : LogName;
            return Path.Combine(LogDir, day.ToString("yyyy_MM_dd"), name + ".log");
        }

        private void Write(LogLevel level, string log, string moduleName)
        {
            var record = new LogRecord { Log = log, LogLevel = level, StackFrame = CallerFrame(), ModuleName = moduleName };
            var logger = _logger;
            if (logger == null)
            {
                WriteFile(record);
                return;
            }

            switch (level)
            {
                case LogLevel.Debug: logger.Debug(record); break;
                case LogLevel.Info: logger.Info(record); break;
                case LogLevel.Warning: logger.Warning(record); break;
                case LogLevel.Error: logger.Error(record); break;
                case LogLevel.Exception: logger.Exception(record); break;
                case LogLevel.Fatal: logger.Fatal(record); break;
            }
        }

        /// <summary>
        /// The first frame outside the logging helpers, whose assembly names the log file.
        /// </summary>
        private static StackFrame CallerFrame()
        {
            var frames = new StackTrace(2, false).GetFrames();
            foreach (var frame in frames)
            {
                var type = frame.GetMethod()?.DeclaringType;
                if (type != null && type.Namespace != "BelvaTra.Log" && type != typeof(LogHelper))
                    return frame;
            }
            return frames.Length > 0 ? frames[0] : new StackFrame(0, false);
        }

        private void WriteFile(LogRecord record)
        {
            try
            {
                string path = GetLogFilePath(DateTime.Now);
                if (path == null)
                {
                    System.Diagnostics.Debug.WriteLine(record.Log);
                    return;
                }

                string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] [{2}] {3}{4}", DateTime.Now, record.LogLevel,
                    Environment.CurrentManagedThreadId, string.IsNullOrEmpty(record.ModuleName) ? "" : "[" + record.ModuleName + "] ", record.Log);
                lock (_fileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    var info = new FileInfo(path);
                    if (LogFileLimitSizeMB > 0 && info.Exists && info.Length > LogFileLimitSizeMB * 1024L * 1024L)
                        return;
                    File.AppendAllText(path, line + Environment.NewLine);
                }
            }
            catch
            {
                // a failing log write must not break the caller
            }
        }
    }
}
