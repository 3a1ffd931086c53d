/*
 * Writes log lines to per-area files through a queue drained by one background thread. Log formats
 * a line with level, time, process and thread IDs, and the calling file and method taken from the
 * stack, then only enqueues it. The constructor starts the writer thread, which appends each item
 * to a file named after its area with a .log extension in the configured directory. About once a
 * minute the writer deletes the current area's file if it has grown past 10 MB, and Exit cancels
 * the writer's wait, ending the thread.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using SuperDownload.Common;
using SuperDownload.Logging;

namespace SuperDownload
{
    internal class LogSinkImpl : ILogSink
    {
        private readonly LogLevel _logLevel;
        private readonly string _logDir;
        /// <summary>
        /// UTF-8 bytes of the platform newline, encoded once and appended after every line.
        /// </summary>
        private readonly ArraySegment<byte> _newLineSegment;

        /// <summary>
        /// Queue between callers of Log and the writer thread; Add does not block, so Log returns
        /// before the file write happens.
        /// </summary>
        private readonly BlockingCollection<LogItem> _logItems = new();
        /// <summary>
        /// Cancelled by Exit to break the writer thread's indefinite wait.
        /// </summary>
        private readonly CancellationTokenSource _cts = new();

        /// <summary>
        /// 创建日志接口的实例
        /// </summary>
        /// <param name="logDir">日志目录</param>
        /// <param name="logLevel">希望记录的日志等级</param>
        public LogSinkImpl(string logDir, LogLevel logLevel = LogLevel.Info)
        {
            // A null or empty directory throws; a missing one is created so the writer thread can
            // open files in it from the start.
            if (string.IsNullOrEmpty(logDir))
            {
                throw new ArgumentException("log directory error");
            }

            if (!Directory.Exists(logDir))
            {
                Directory.CreateDirectory(logDir);
            }

            _logDir = logDir;
            _logLevel = logLevel;
            _newLineSegment = new ArraySegment<byte>(Encoding.UTF8.GetBytes(Environment.NewLine));
            StartLog();
        }

        /// <summary>
        /// A level passes when it is at or above the level given to the constructor; the area
        /// argument is not considered.
        /// </summary>
        public bool IsEnabled(LogLevel level, string area) => level >= _logLevel;

        public void Log(LogLevel level, string area, string log)
        {
            try
            {
                var threadId = Environment.CurrentManagedThreadId;
                var pid = Process.GetCurrentProcess().Id;
                var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                // Skipping two frames drops Log itself and its direct caller, so frame 0 is the
                // code one step further out; without file information the file and method stay
                // "unknown".
                var st = new StackTrace(2, true);
                string sourceFile = "unknown";
                string callInfo = "unknown";
                StackFrame caller = st.GetFrame(0);
                if (caller != null)
                {
                    string originFile = caller.GetFileName();
                    if (!string.IsNullOrEmpty(originFile))
                    {
                        sourceFile = Path.GetFileName(originFile);
                    }

                    MethodBase method = caller.GetMethod();
                    if (method != null)
                    {
                        callInfo = method.Name;
                    }
                }
                var line = $"[{level}][{time}][{pid}][{threadId}][{sourceFile}:{callInfo}]{log}";
                var item = new LogItem(area, line);
                _logItems.Add(item);
            }
            catch (Exception e)
            {
                // Failures while building or queuing a line go to Trace only, so Log never throws
                // to its caller.
                Trace.WriteLine(e);
            }
        }

        public void Exit()
        {
            _cts.Cancel();
        }

        private void StartLog()
        {
            const string threadName = "log-thread";
            var thread = new Thread(() =>
            {
                try
                {
                    var utf8Encoder = new UTF8Encoding();
                    var checkTime = DateTime.Now;

                    while (true)
                    {
                        // Blocks until an item arrives; once Exit cancels the token the wait
                        // throws OperationCanceledException, which the outer catch takes, ending
                        // the thread. A false return also ends the loop.
                        if (!_logItems.TryTake(out var item, Timeout.Infinite, _cts.Token))
                        {
                            break;
                        }

                        var filePath = Path.Combine(_logDir, item.LogArea + ".log");
                        // The size check runs at most once a minute and only on the current item's
                        // file, so other areas' files are checked only when one of their own items
                        // lands on a check.
                        if (checkTime + TimeSpan.FromMinutes(1) < DateTime.Now)
                        {
                            checkTime = DateTime.Now;
                            DeleteLargeLog(filePath);
                        }

                        try
                        {
                            // Opened per item in append mode with ReadWrite sharing, so other
                            // handles may read or write the file meanwhile; it is closed at the
                            // end of each iteration.
                            using var fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write,
                                FileShare.ReadWrite, 4096);
                            // The buffer holds the encoded text plus the newline: "abc" with a
                            // two-byte newline needs 3 + 2 = 5 bytes, written in one call.
                            int byteCount = utf8Encoder.GetByteCount(item.Log.AsSpan());
                            using var p = new PooledBytes(byteCount + _newLineSegment.Count);
                            utf8Encoder.GetBytes(item.Log.AsSpan(), p.BufferSegment.Slice(0, byteCount));
                            _newLineSegment.CopyTo(p.BufferSegment.Slice(byteCount, _newLineSegment.Count));
                            fileStream.Write(p.BufferSegment);
                        }
                        catch (IOException e)
                        {
                            // A write failure for one item is traced and the loop goes on to the
                            // next item.
                            Trace.WriteLine(e.Message);
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);
                }
            })
            {
                // Background so this thread does not keep the process alive, and below normal
                // priority so writing yields to other work.
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal,
                Name = threadName,
            };
            thread.Start();
        }

        /// <summary>
        /// Deletes the whole file rather than trimming it once it exceeds 10 * 1024 * 1024 =
        /// 10,485,760 bytes; errors are logged, not thrown.
        /// </summary>
        private void DeleteLargeLog(string filePath)
        {
            // 删除10M以上的日志
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if (fileInfo.Exists && fileInfo.Length > 10 * 1024 * 1024)
                {
                    File.Delete(filePath);
                    Logger.TryGet(LogLevel.Info, Program.LogTag)?.Log($"DeleteLargeLog: " + filePath);
                }
            }
            catch (Exception e)
            {
                Logger.TryGet(LogLevel.Error, Program.LogTag)?.Log(e.Message);
            }
        }

        /// <summary>
        /// Pairs the formatted line with its area, which picks the target file.
        /// </summary>
        private class LogItem
        {
            public LogItem(string logArea, string log)
            {
                LogArea = logArea;
                Log = log;
            }
            public string Log { get; }

            public string LogArea { get; }
        }
    }
}
