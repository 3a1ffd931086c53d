/*
 * Wraps one process-wide Serilog logger reached through Instance. Init must run first, because
 * until then every logging method returns without output. Init sends each event to the console
 * and, through a background writer, to a daily rolling file. Both outputs use one template
 * carrying a timestamp with offset, process id, thread id and a three-letter level. Dispose
 * releases the Serilog logger, which flushes queued file writes.
 */
using Serilog;
using Serilog.Events;
using System;

namespace TeldaVio.Common
{
    class Logger : IDisposable
    {
        private Logger() { }
        private static readonly Logger instance = new Logger();
        public static Logger Instance
        {
            get
            {
                return instance;

            }
        }
        private ILogger _logger;

        readonly private string sOutputTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [ProcessId:{ProcessId}] [ThreadId:{ThreadId}] [{Level:u3}] {Message:lj}{NewLine}{Exception}";
        public void Init(string logFilePath)
        {
            // The overall minimum of Information overrides the console's Verbose restriction, so
            // Debug messages appear nowhere. The file limit is 1073741824 bytes (1024 cubed, 1
            // GiB). With rolling on size off, Serilog stops writing to the current file at that
            // size until the next daily file, and keeps 31 files.
            _logger = new LoggerConfiguration()
                    .MinimumLevel.Information()
                    .Enrich.FromLogContext()
                    .Enrich.WithProcessId()
                    .Enrich.WithThreadId()
                    .WriteTo.Console(restrictedToMinimumLevel: LogEventLevel.Verbose, outputTemplate: sOutputTemplate)
                    .WriteTo.Async(configure =>
                        configure.File(logFilePath,
                            fileSizeLimitBytes : (long)1073741824,
                            restrictedToMinimumLevel: LogEventLevel.Information,
                            outputTemplate: sOutputTemplate,
                            shared: false,
                            buffered: false,
                            flushToDiskInterval: null,
                            rollingInterval: RollingInterval.Day,
                            rollOnFileSizeLimit: false,
                            retainedFileCountLimit : 31
                        )
                    )
                    .CreateLogger();
        }
        /// <summary>
        /// Messages sent before Init are discarded silently by the early return, here and in the
        /// other level methods.
        /// </summary>
        public void Debug(string message)
        {
            if (null == _logger)
                return;
            _logger?.Debug(message);
        }
        public void Information(string message)
        {
            if (null == _logger)
                return;
            _logger?.Information(message);
        }
        //warning等级
        public void Warning(string message)
        {
            if (null == _logger)
                return;

            _logger?.Warning(message);
        }
        public void Error(string message)
        {
            if (null == _logger)
                return;

            _logger?.Error(message);
        }
        #region IDisposable Support
        private bool disposedValue = false; // 要检测冗余调用

        /// <summary>
        /// disposedValue makes repeated calls no-ops. The cast is needed because ILogger itself
        /// does not implement IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    (_logger as IDisposable)?.Dispose();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }



        #endregion

    }
}
