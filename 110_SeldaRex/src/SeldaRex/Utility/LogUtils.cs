/*
 * Queues formatted log lines from any thread and writes them to per-model log files through a
 * single background consumer. Log and Error capture a timestamp, thread id and the calling method
 * from the stack, then add an entry to a blocking queue. UsingLog must run first: it creates
 * today's dated folder under the app-data log path and starts the thread that runs RunLogLogic.
 * That thread opens one FileLog per model name, inside that folder, on the model's first entry.
 * RunClearLogic prunes old dated folders, keeping the five newest.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Scheduler;

namespace SeldaRex.Utility
{
    public class LogUtils
    {
        /// <summary>
        /// One queued entry; sModel picks the target FileLog and sLog holds the fully formatted
        /// line.
        /// </summary>
        class LogItemStruct
        {
            internal string sModel = "";
            internal string sLog = "";
        }
        /// <summary>
        /// Shared instance that every static method reads and writes.
        /// </summary>
        static LogUtils g_instance = new LogUtils();

        /// <summary>
        /// Empty until UsingLog sets it; every FileLog created by the consumer is initialised with
        /// this folder.
        /// </summary>
        public string m_sDirPath = "";

        private string AppdataDir;
        private string AppBasePath;
        private string AppConfigPath;
        private string AppLogPath;
     
        /// <summary>
        /// Producer–consumer queue: Log and Error add from any thread and RunLogLogic removes
        /// entries in arrival order.
        /// </summary>
        BlockingCollection<LogItemStruct> m_vLogBlocks = new BlockingCollection<LogItemStruct>();
        /// <summary>
        /// Caches one FileLog per model name so each model keeps writing to the same log.
        /// </summary>
        Dictionary<string, FileLog> m_vLogMap = new Dictionary<string, FileLog>();

        public LogUtils()
        {
            AppdataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Ends with a backslash, so the Config and Log paths below are plain concatenations.
            AppBasePath = string.Format("{0}\\{1}\\", AppdataDir, "ZenterixPCLive");
            AppConfigPath = AppBasePath + "Config\\";
            AppLogPath = AppBasePath + "Log\\";
        }

        public static string GetLogDirPath()
        {
            return g_instance?.m_sDirPath;
        }

        public static async void UsingLog()
        {
            try
            {
                await Task.Factory.StartNew(() => {
                    try
                    {
                        // Log path plus a folder named for today's date in yyyy_MM_dd form, with
                        // an External subfolder.
                        g_instance.m_sDirPath = string.Format("{0}{1}\\External", g_instance.AppLogPath, DateTime.Now.ToString("yyyy_MM_dd"));
                        if (!Directory.Exists(g_instance.m_sDirPath))
                        {
                            Directory.CreateDirectory(g_instance.m_sDirPath);
                        }
                        // Each call starts another background consumer, which does not keep the
                        // process alive; entries queued before this point wait in the queue until
                        // then.
                        new Thread(() => { g_instance.RunLogLogic();}) { IsBackground = true }.Start();
                    }
                    catch
                    {
                        // ignored
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
            }
            catch
            {
                // ignored
            }
        }

        public static void Log(string sModel, string sLog, int iSatck = 2)
        {
            try
            {
                int threadId = Thread.CurrentThread.ManagedThreadId;
                string sTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                // Frame 0 is this method and frame 1 its caller, so the default 2 records the
                // caller's caller; a depth past the stack's end throws here and the entry is
                // dropped.
                StackFrame sa = new StackFrame(iSatck);
                MethodBase ft = sa.GetMethod();
                string sClassName = ft.DeclaringType.FullName;
                string sMethodName = ft.Name;
                string content = string.Format("{0}  [{1}]  [Info]  {2}::{3}  {4}", sTime, threadId, sClassName, sMethodName, sLog);
                LogItemStruct vLog = new LogItemStruct();
                vLog.sLog = content;
                vLog.sModel = sModel;
                // Only enqueues, so the caller never waits on file I/O.
                g_instance.m_vLogBlocks.Add(vLog);
            }
            catch
            {
                // ignored
            }
        }

        public static void Error(string sModel, string sLog, int iSatck = 2)
        {
            try
            {
                int threadId = Thread.CurrentThread.ManagedThreadId;
                string sTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                StackFrame sa = new StackFrame(iSatck);
                MethodBase ft = sa.GetMethod();
                string sClassName = ft.DeclaringType.FullName;
                string sMethodName = ft.Name;
                // Identical to Log apart from the [Error] tag.
                string content = string.Format("{0}  [{1}]  [Error]  {2}::{3}  {4}", sTime, threadId, sClassName, sMethodName, sLog);
                LogItemStruct vLog = new LogItemStruct();
                vLog.sLog = content;
                vLog.sModel = sModel;
                g_instance.m_vLogBlocks.Add(vLog);
            }
            catch
            {
                // ignored
            }
        }

        public static void PerformanceLog(string sLog, int iSatck = 1)
        {
            try
            {
                int threadId = Thread.CurrentThread.ManagedThreadId;
                string sTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss-fff");
                // Depth 1 names the direct caller, because frame 0 is this method.
                StackFrame sa = new StackFrame(iSatck);
                MethodBase ft = sa.GetMethod();
                string sClassName = ft.DeclaringType.FullName;
                string sMethodName = ft.Name;
                string content = string.Format("{0}  [{1}]  [Info]  {2}::{3}  {4}", sTime, threadId, sClassName, sMethodName, sLog);
           }
            catch
            {
                // ignored
            }
        }

        private void RunLogLogic()
        {
            try
            {
                LogItemStruct content = null;
                // A timeout of -1 waits indefinitely, so the thread blocks while the queue is
                // empty instead of spinning.
                while (m_vLogBlocks.TryTake(out content, -1))
                {
                    try
                    {
                        FileLog vLog = null;
                        // Guards the map because every UsingLog call starts another consumer
                        // thread.
                        lock (m_vLogMap)
                        {
                            if (m_vLogMap.ContainsKey(content.sModel))
                            {
                                vLog = m_vLogMap[content.sModel];
                            }
                            else
                            {
                                vLog = new FileLog();
                                vLog.Init(content.sModel, m_sDirPath);
                                m_vLogMap[content.sModel] = vLog;
                            }
                        }
                        vLog?.LogAsync(content.sLog);
                        // Pauses about a millisecond after each entry, so a burst drains at most
                        // roughly a thousand entries a second.
                        Thread.Sleep(1);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        private int CompareDirByName(DirectoryInfo x, DirectoryInfo y)
        {
            // An unparseable x always sorts first, even when y is unparseable too.
            if(!DateTime.TryParseExact(x.Name, "yyyy_MM_dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime xTime))
            {
                return -1;
            }
            if(!DateTime.TryParseExact(y.Name, "yyyy_MM_dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime yTime))
            {
                return 1;
            }
            // Reversed comparison sorts newest first: if x is two days later than y,
            // yTime.CompareTo(xTime) is negative, so x comes before y.
            return yTime.CompareTo(xTime);
        }

        private void RunClearLogic()
        {
            try
            {
                DirectoryInfo vDir = new DirectoryInfo(AppLogPath);
                if(vDir.Exists)
                {
                    var aFolders = vDir.GetDirectories();
                    // This count includes folders whose names are not dates, so five or fewer
                    // subfolders of any kind means nothing is pruned.
                    if(aFolders.Length <= 5)
                    {
                        return;
                    }
                    List<DirectoryInfo> vList = new List<DirectoryInfo>();
                    foreach (var sub in aFolders)
                    {
                        // Only folders named in yyyy_MM_dd form are candidates; other folders are
                        // never deleted.
                        if (DateTime.TryParseExact(sub.Name, "yyyy_MM_dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                        {
                            vList.Add(sub);
                        }
                    }
                    vList.Sort(CompareDirByName);
                    // After the newest-first sort the last element is the oldest. With eight dated
                    // folders, indices 7, 6 and 5 are deleted, leaving the five newest.
                    var index = vList.Count - 1;
                    while(vList.Count > 5)
                    {
                        vList[index].Delete(true);
                        vList.RemoveAt(index);
                        index--;
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are reported only to an attached debugger.
                System.Diagnostics.Debugger.Log(3, null, $"[[ZenterixLog] RunClearLogic error:{ex.Message}]");
            }
        }
    }
}
