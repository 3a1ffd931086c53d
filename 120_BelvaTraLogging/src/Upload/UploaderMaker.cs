/*
 * Picks and prepares an uploader for one day's log, which sits under the log directory as a file
 * or folder named by the date. A directory gets LogDirUploader and a file gets LogFileUploader; a
 * missing path or a failed Prepare gives null.
 */
using System.IO;

namespace BelvaTra.Logging.Upload
{
    class UploaderMaker
    {
        public enum LogType
        {
            Unknown,
            File,
            Directory,
        }

        string _logDir;

        static LogType GetLogTypeByLogPath(string logPath)
        {
            // The directory test comes first; a path that matches neither gives Unknown.
            if (Directory.Exists(logPath))
            {
                return LogType.Directory;
            }
            else if (File.Exists(logPath))
            {
                return LogType.File;
            }
            return LogType.Unknown;
        }

        public ILogUploader GetLogUploader(System.DateTime logDateTime)
        {
            // The name is year, month and day joined by underscores with zero padding; _logDir
            // must have been set by Initialize.
            var logPath = System.IO.Path.Combine(_logDir, logDateTime.ToString("yyyy_MM_dd"));
            var logType = GetLogTypeByLogPath(logPath);
            if (logType == LogType.Unknown)
                return null;

            ILogUploader logUploader;
            switch (logType)
            {
                case LogType.Unknown:
                    logUploader = null;
                    break;
                case LogType.File:
                    logUploader = new LogFileUploader();
                    break;
                case LogType.Directory:
                    logUploader = new LogDirUploader();
                    break;
                default:
                    logUploader = null;
                    break;
            }

            if (logUploader == null)
                return null;

            logUploader.SetLogPath(logPath);
            // The uploader is returned only if Prepare succeeds.
            return logUploader.Prepare() ? logUploader : null;
        }

        public void Initialize(string repositoryName)
        {
            _logDir = Utils.LogFilePathHelper.DefaultLogDir(repositoryName);
        }
    }
}
