/*
 * Wraps another ILogger so logging calls return at once and the record is written later by a task
 * on its own scheduler. Every public level method only queues; the level actually used is read
 * from logRecord.LogLevel when the task runs.
 */
using System;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using System.Threading;
using System.Threading.Tasks;

namespace BelvaTra.Logging.Manager
{
    class LogQueuedWorker : ILogger
    {
        /// <summary>
        /// Read when each task runs, so a change also affects records already queued but not yet
        /// handled.
        /// </summary>
        public ILogger Logger { get; set; }

        void OnHandleLogRecord(LogRecord logRecord)
        {
            // Levels outside these six cases are dropped without output.
            switch (logRecord.LogLevel)
            {
                case LogLevel.Debug:
                    Logger?.Debug(logRecord);
                    break;
                case LogLevel.Info:
                    Logger?.Info(logRecord);
                    break;
                case LogLevel.Warning:
                    Logger?.Warning(logRecord);
                    break;
                case LogLevel.Error:
                    Logger?.Error(logRecord);
                    break;
                case LogLevel.Exception:
                    Logger?.Exception(logRecord);
                    break;
                case LogLevel.Fatal:
                    Logger?.Fatal(logRecord);
                    break;
            }
        }

        /// <summary>
        /// Shared by all records from this worker; how many run at once and in what order is up to
        /// this scheduler.
        /// </summary>
        private readonly FxTaskScheduler _scheduler = new FxTaskScheduler(1, ThreadPriority.BelowNormal);
        void QueueLogRecord(LogRecord logRecord)
        {
            // The record is captured by reference, so changes the caller makes after logging can
            // show up in what is written.
            Task.Factory.StartNew(() => { OnHandleLogRecord(logRecord); }, CancellationToken.None, TaskCreationOptions.None, _scheduler);
        }

        public void Debug(LogRecord logRecord)
        {
            QueueLogRecord(logRecord);
        }

        public void Info(LogRecord logRecord)
        {
            QueueLogRecord(logRecord);
        }

        public void Warning(LogRecord logRecord)
        {
            QueueLogRecord(logRecord);
        }

        public void Error(LogRecord logRecord)
        {
            QueueLogRecord(logRecord);
        }

        public void Exception(LogRecord logRecord)
        {
            QueueLogRecord(logRecord);
        }

        public void Fatal(LogRecord logRecord)
        {
            QueueLogRecord(logRecord);
        }
    }
}
