/*
 * Sets up the program's logging and log upload. Impl.CreateInstance creates the single LogInfo and
 * then starts IPC logging. LogInfo takes log messages from the message bus into a shared queue,
 * and a background thread writes each one to a Logger for its module. Registration messages set
 * four session ids that go with uploads. Two upload requests and one network push each find a
 * dated entry under the log directory, zip it first if it is a folder, upload it, and delete the
 * temporary zip; the isRuning flag makes a new attempt give up while an upload is in progress.
 */
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus.CmdNet;
using System.IO;
using Wup.Jce;
using ZENTERIX;
using MsgBus;

namespace Zenterix.Log
{
    public class Impl
    {
        public static void CreateInstance()
        {
            // Any exception from creating the instance or starting IPC logging is swallowed, so
            // startup goes on without logging instead of failing.
            try {
                LogInfo.CreateInstance();
                InitializeIpcLog();
            }catch{}
        }

        static void InitializeIpcLog()
        {
            Zenterix.IPC.Log.Logging.Impl.Initialize(new Zenterix.IPC.Log.TafLogger());
        }


    }

    public class LogInfo
    {
        /// <summary>
        /// Only CreateInstance sets this field, so later calls through that path return the same
        /// object and the bus handlers and writer thread are set up once.
        /// </summary>
        static LogInfo _instance = null;
        public static LogInfo CreateInstance()
        {
            if (_instance == null)
            {
                _instance = new LogInfo();	
            }

            return _instance;
        }

        /// <summary>
        /// 调用主题id
        /// </summary>
        long lTid
        {
            get;
            set;
        }
        /// <summary>
        /// 调用子id
        /// </summary>
        long lSid
        {
            get;
            set;
        }
        /// <summary>
        /// 用户Uid
        /// </summary>
        long lUid
        {
            get;
            set;
        }
        /// <summary>
        /// 进程id
        /// </summary>
        long lPid
        {
            get;
            set;
        }

        /// <summary>
        /// Runs on the caller's thread through WriteLogAction and only appends to the queue under
        /// its lock, leaving file I/O to DoWriteLog; entries that are null or have empty text are
        /// dropped.
        /// </summary>
        void AddLog(TafLog pushCmd)
        {
            try
            {
                if(pushCmd == null || String.IsNullOrEmpty(pushCmd.context))
                {
                    return;
                }

                lock (vLogCache)
                {
                    vLogCache.Add(pushCmd);
                }
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Maps a module name to its Logger; entries are added lazily in writeLog under lock(this).
        /// </summary>
        Dictionary<String, Logger> loggerMgr = new Dictionary<string, Logger>();

        /// <summary>
        /// FIFO queue shared by AddLog, which produces, and DoWriteLog, which consumes; every
        /// access locks the list itself.
        /// </summary>
        List<TafLog> vLogCache = new List<TafLog>();

        public LogInfo()
        {
            // A plain assignment replaces any earlier action, so the most recently built LogInfo
            // receives the bus log writes.
            Zenterix.MessageBus.CommImpl.Impl.WriteLogAction  = AddLog;


            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(TafRegister), obj =>
            {
                 try {
                     TafRegister reg = obj as TafRegister;
                     if (reg != null)
                     {
                         // An unregister message zeroes all four ids, so later UploadLogReq
                         // uploads send "0" for each.
                         if (reg.bRegister == false)
                         {
                             lPid = 0;
                             lUid = 0;
                             lSid = 0;
                             lTid = 0;
                         }
                         else
                         {
                             lPid = reg.lPid;
                             lUid = reg.lUid;
                             lSid = reg.lSid;
                             lTid = reg.lTid;
                         }
                     }
                 }catch{}
            });


            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(UploadLogReq), obj =>
            {

                try
                {
                    UploadLogReq req = obj as UploadLogReq;
                    if(req == null)
                    {
                        return;
                    }
                    // While an upload runs, a second request returns at once; it is dropped, not
                    // queued or retried.
                    if (isRuning)
                    {
                        return;
                    }
                    // req.date is appended as a relative name under the log directory, such as a
                    // folder named in the yyyy_MM_dd form the cleanup uses.
                    string fileName = LogPathMgr.logDir();
                    fileName += "\\";
                    fileName += req.date;
                    // Rejects names such as "..\\x" that would point outside the log directory
                    // once the path is resolved to its full form.
                    if (!IsUnderLogDir(fileName))
                    {
                        return;
                    }

                    // 0 means not yet known, 2 a folder and 1 a single file; if neither exists the
                    // handler returns without uploading.
                    int fileType = 0;

                    int dirType = 2;
                    int fileMarkType = 1;
                    if (Directory.Exists(fileName))
                    {
                        fileType = dirType;
                    }
                    else if(System.IO.File.Exists(fileName))
                    {
                        fileType = fileMarkType;
                    }
                    else
                    {
                        return;
                    }

                    // The zip name is the target path with a yyyyMMddHHmmss stamp and ".zip"
                    // appended, so the archive sits beside the folder in the log directory, not
                    // inside it.
                    string zipName = fileName;
                    zipName += String.Format(@"{0}.zip", DateTime.Now.ToString("yyyyMMddHHmmss"));

                    // Only folders are zipped. A single file is uploaded as it is and no zip is
                    // created, which is why the delete below checks fileType.
                    if (fileType == dirType)
                    {
                        //如果是文件夹先打包
                        if (FileToolHelper.Compress(zipName, fileName) == false)
                        {
                            return;
                        }
                        fileName = zipName;
                    }
                    // The flag is set only around the upload call, so other handlers and the push
                    // handler skip while it runs.
                    isRuning = true;
                    uploadLogMgr.uploadLog(fileName, req.fbDetails, req.fbType, lUid.ToString(), lPid.ToString(), lTid.ToString(), lSid.ToString());
                    isRuning = false;
                    // Deletes only the temporary archive built above, never the source folder or a
                    // single uploaded file.
                    if (fileType == dirType && zipName != null && zipName.Length > 0)
                    {
                        File.Delete(zipName);
                    } 

                }
                catch (Exception)
                {

                }
            
            });

            // Same flow as UploadLogReq, except that it needs a non-empty feedBackId and uploads
            // through uploadFile with that id instead of the feedback details and session ids.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(UpLoadLogWithFeedBackIDReq), obj =>
            {
                try
                {
                    UpLoadLogWithFeedBackIDReq req = obj as UpLoadLogWithFeedBackIDReq;
                    if (req == null || req.feedBackId == null || req.feedBackId == "")
                    {
                        return;
                    }
                    if (isRuning)
                    {
                        return;
                    }
                    string fileName = LogPathMgr.logDir();
                    fileName += "\\";
                    fileName += req.date;
                    if (!IsUnderLogDir(fileName))
                    {
                        return;
                    }

                    int fileType = 0;

                    int dirType = 2;
                    int fileMarkType = 1;
                    if (Directory.Exists(fileName))
                    {
                        fileType = dirType;
                    }
                    else if (System.IO.File.Exists(fileName))
                    {
                        fileType = fileMarkType;
                    }
                    else
                    {
                        return;
                    }

                    string zipName = fileName;
                    zipName += String.Format(@"{0}.zip", DateTime.Now.ToString("yyyyMMddHHmmss"));

                    if (fileType == dirType)
                    {
                        //如果是文件夹先打包
                        if (FileToolHelper.Compress(zipName, fileName) == false)
                        {
                            return;
                        }
                        fileName = zipName;
                    }
                    isRuning = true;
                    uploadLogMgr.uploadFile(fileName, req.feedBackId);
                    isRuning = false;
                    if (fileType == dirType && zipName != null && zipName.Length > 0)
                    {
                        File.Delete(zipName);
                    }

                }
                catch (Exception)
                {

                }
            });



            // Only pushes with this URI are handled; their work goes to the thread pool, so
            // decoding, zipping and uploading do not run on the thread that raised the event.
            Zenterix.MessageBus.NetImpl.Impl.EventArgsPush += (s, e) =>
            {
                try
                {
                    if (e.lUri == 10220051L)
                    {
                        ThreadPool.QueueUserWorkItem(state =>
                        {
                            try
                            {
                                // Decodes the payload with Jce into a notification whose sMsg text
                                // holds the fbId, deviceType and logBeginTime attributes that
                                // GetArribute reads.
                                JceInputStream jp = new JceInputStream(e.vData.ToArray());
                                RalvaZaNotify notify = new RalvaZaNotify();
                                notify.ReadFrom(jp);
                                string fbId = uploadLogMgr.GetArribute(notify.sMsg, "fbId");
                                string deviceType = uploadLogMgr.GetArribute(notify.sMsg, "deviceType");
                                string date = uploadLogMgr.GetArribute(notify.sMsg, "logBeginTime");
                                // Posts a trace of the parsed attributes before any filtering.
                                TafLog log = new TafLog(String.Format("receive kSecPackTypeHYUDBNotify fbid:{0}, deviceType{1}, beginTime:{2}", fbId, deviceType, date), false);
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                                //只解析pc端的消息
                                if (deviceType == null || deviceType != "9")
                                {
                                    return;
                                }

                                if (isRuning)
                                {
                                    return;
                                }

                                string fileName;
                                // With no begin time, today's folder name in yyyy_MM_dd form is
                                // used.
                                if (date == null || date.Length == 0)
                                {
                                    date = DateTime.Now.ToString("yyyy_MM_dd");
                                }
                                else
                                {

                                    // Otherwise logBeginTime is read as milliseconds added to the
                                    // epoch taken in local time, then formatted like the folder
                                    // names; for example, 86400000 adds exactly one day. A value
                                    // that is not a number makes Int64.Parse throw, and the catch
                                    // below drops the push.
                                    DateTime dtUnix = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                                    Int64 time = Int64.Parse(date);
                                    dtUnix = dtUnix.AddMilliseconds((double)time);
                                    date = dtUnix.ToString("yyyy_MM_dd");
                                }

                                // Here date always comes from a DateTime format, so the name holds
                                // only digits and underscores.
                                fileName = LogPathMgr.logDir();
                                fileName += "\\";
                                fileName += date;

                                int fileType = 0;

                                int dirType = 2;
                                int fileMarkType = 1;
                                if (Directory.Exists(fileName))
                                {
                                    fileType = dirType;
                                }
                                else if (System.IO.File.Exists(fileName))
                                {
                                    fileType = fileMarkType;
                                }
                                else
                                {
                                    return;
                                }

                                string zipName = fileName;
                                zipName += String.Format(@"{0}.zip", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                if (fileType == dirType)
                                {
                                    //如果是文件夹先打包
                                    if (FileToolHelper.Compress(zipName, fileName) == false)
                                    {
                                        return;
                                    }
                                    fileName = zipName;
                                }
                                isRuning = true;
                                // Uploads with fixed feedback text, the current uid from
                                // CenterInfo, and "0" for the other three ids instead of the
                                // registered values.
                                uploadLogMgr.uploadLog(fileName, "主动上传日志", "主动上传日志", global::MsgBus.CenterInfo.Instance().lCurrentUid.ToString(), "0", "0", "0");
                                // Here the zip is deleted before the flag clears, so the next
                                // upload cannot start until the cleanup is done.
                                if (fileType == dirType && zipName != null && zipName.Length > 0)
                                {
                                    File.Delete(zipName);
                                } 
                                isRuning = false;
                            }
                            catch
                            {
                            }
                        }, null);
                    }
                }
                catch
                { }
            };
      

            // Starts the age-based cleanup on the pool, then the writer thread; IsBackground lets
            // the process exit while the endless loop is still running.
            CheckAndClearLogFile();

            Thread th = new Thread(() =>
            {
                DoWriteLog();
            });
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Takes the oldest entry under the lock and writes it outside the lock, so producers are
        /// not blocked by file I/O; when the queue is empty it sleeps 10 ms instead of spinning.
        /// </summary>
        void DoWriteLog()
        {
            try
            {
                while (true)
                {
                    TafLog log = null;
                    lock (vLogCache)
                    {
                        if (vLogCache.Count > 0)
                        {
                            log = vLogCache.First();
                            vLogCache.Remove(log);
                        }
                    }


                    if (log != null)
                    {
                        writeLog(log.context, log.module);
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }
                }
            }

            catch
            {
            }
        }

        private bool isRuning;

        /// <summary>
        /// Resolves both paths with Path.GetFullPath and compares prefixes without regard to case.
        /// baseDir always ends in a separator, so a sibling such as "logs2" does not match a base
        /// of "logs".
        /// </summary>
        private static bool IsUnderLogDir(string path)
        {
            string baseDir = Path.GetFullPath(LogPathMgr.logDir() + "\\");
            if (!baseDir.EndsWith("\\") && !baseDir.EndsWith("/"))
            {
                baseDir += "\\";
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Writes the text through the module's Logger, creating and caching one on first use;
        /// failures go to DebugView instead of being thrown.
        /// </summary>
        public  void writeLog(string log, String module)
        {
            try
            {
                lock (this)
                {
                    if (loggerMgr.ContainsKey(module))
                    {
                        loggerMgr[module].Info(log);
                    }
                    else
                    {
                        Logger logger = new Logger(module);
                        loggerMgr.Add(module, logger);
                        logger.Info(log);
                    }
                }
            }
            catch (Exception e)
            {
                DebugView.Debug(e.Message);
            }
        }

        /// <summary>
        /// On the thread pool, each subfolder of the log directory has its name read as yyyy_MM_dd
        /// and is deleted with its contents once it is old enough; files directly in the directory
        /// are not touched.
        /// </summary>
        void CheckAndClearLogFile()
        {
            ThreadPool.QueueUserWorkItem(obj =>
            {
                try
                {
                    DirectoryInfo info = new DirectoryInfo(LogPathMgr.logDir());
                    if (info.Exists)
                    {
                        DirectoryInfo[] dirInfos = info.GetDirectories();
                        DateTime now = DateTime.Now;
                        long nowTicks = now.Ticks;
                        foreach (var item in dirInfos)
                        {
                            try
                            {
                                DateTime temp;
                                DateTime.TryParseExact(item.Name, "yyyy_MM_dd",
                                System.Globalization.CultureInfo.InvariantCulture,
                                System.Globalization.DateTimeStyles.None, out temp);
                                // Age counts from midnight of the folder's date, so span.Days
                                // reaches 7 seven full days after that midnight; a folder 6.9 days
                                // old stays. A failure on one folder is caught for that item
                                // alone, so the rest are still checked.
                                TimeSpan span = new TimeSpan(nowTicks - temp.Ticks);
                                if(span.Days >= 7)
                                {
                                    item.Delete(true);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }
            }, null);
        }
    }
}
