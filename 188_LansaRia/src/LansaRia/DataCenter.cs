/*
 * Holds the process-wide shared state for the audio client. init builds the media engine proxy,
 * the audio event handler, the hook manager, the business object and the pipe proxy with its two
 * event objects, then opens the pipe. Other code reaches these through read-only properties, while
 * flags such as bSdkInitOk, bPushStreamOk and the push-to-talk fields are plain public fields set
 * elsewhere. The static logMsg formats each line on the caller's thread and appends it to a dated
 * log file from a thread-pool work item, rotating the file above 5 MB.
 */
using DotNetProxy;
using LansaRia.Func;
using RalsaVel;
using System;
using System.Windows.Interop;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LansaRia
{
    public class DataCenter
    {
        /// <summary>
        /// Must run before any property below is read, because until then every backing field is
        /// null. The media event and business objects get their own init calls right after
        /// construction, and Connect on the pipe comes last, once both pipe event objects exist.
        /// </summary>
        public void init()
        {
            if(App.startArgs != null)
            {
                logMsg(string.Format("===================初始化开始 {0}==========================", App.startArgs.lUid));
            }
            else
            {
                logMsg("===================初始化开始==========================");
            }



            _hyMediaEngineProxy = new HYMediaEngineProxy();
            _mediaEngineEvent = new AudioEngineEvent();
            _mediaEngineEvent.init();
            _hkMgr = new hookMgr();
            _business = new BusinessAction();
            _business.init();

            _pipeProxy = new PipeProxy();
            _pipeBusinessEvent = new PipeBusinessEvent();
            _pipeServerPushEvent = new PipeServerPushEvent();
            pipeProxy.Connect();
            logMsg("===================初始化完成==========================");
        }

        public HwndSource hWndMain
        {
            get { return _hWndMain; }
            set
            {
                _hWndMain = value;
            }
        }


        public PipeProxy pipeProxy
        {
            get { return _pipeProxy; }
        }

        public PipeBusinessEvent pipeBusinessEvent
        {
            get { return _pipeBusinessEvent; }
        }
        public PipeServerPushEvent PipeServerPushEvent
        {
            get { return _pipeServerPushEvent; }

        }

        private object lockDataObj = new object();
        private InitAudioEvr _evrParam = new InitAudioEvr();
        private string _pushStreamName = "";
        public StreamInfo pushStreamInfo;
        public UsersMamager userMgr = new UsersMamager();

        /// <summary>
        /// Assigning a value also sets bHasInitEvr, so that flag records whether the setter has
        /// been called at least once; the default instance from the field initializer does not
        /// count.
        /// </summary>
        public InitAudioEvr EvrParam
        {
            get
            {
                return _evrParam;
            }
            set
            {
                _evrParam = value;
                bHasInitEvr = true;
            }
        }

        public HYMediaEngineProxy mediaEngineProxy
        {
            get { return _hyMediaEngineProxy; }
        }

        public bool bHasInitEvr { get; set; }
        private HwndSource _hWndMain;
        private PipeProxy _pipeProxy;
        private PipeBusinessEvent _pipeBusinessEvent;
        private PipeServerPushEvent _pipeServerPushEvent;


        private HYMediaEngineProxy _hyMediaEngineProxy;


        public BusinessAction business
        {
            get { return _business; }
        }

        public AudioEngineEvent mediaEngineEvent
        {
            get { return _mediaEngineEvent; }

        }




        private BusinessAction _business;
        private AudioEngineEvent _mediaEngineEvent;


        /// <summary>
        /// 是否按键按下，说话的状态
        /// </summary>
        public bool bPressKeyToSpeakingState;

        /// <summary>
        /// 按键说话的键
        /// </summary>
        public KeyBoardKeys keyToSpeaking;

        public bool bSdkInitOk;

        public bool bPushStreamOk;
        public bool bSDKReadToPush;
        /// <summary>
        /// 麦克风状态信息
        /// 当麦克风SDK断开再重连时，会根据此值回复推流。
        /// 
        /// 另外应用场景：
        ///  1.麦克风在推流过程中，SDK检测到麦克风已经断开，在切到默认麦克风时，会调用到此方法。
        /// </summary>
        public AudioOp audioParam
        {
            get;set;
        }

        public hookMgr hkMgr
        {
            get { return _hkMgr; }
        }
        private hookMgr _hkMgr;

        public string pushStreamName
        {
            get
            {
                return _pushStreamName;
            }
            set {
                _pushStreamName = value;

            }
        }

        static private object logFileLockObj = new object();
        static private string fileName = "";
        /// <summary>
        /// Builds the line synchronously (caller location, timestamp, process and thread ids) so
        /// those values describe the calling thread, and queues only the file write to the thread
        /// pool. format is passed to string.Format after the prefix is prepended, so a literal
        /// brace in it must be doubled. Any exception while building the line is swallowed and the
        /// message is dropped.
        /// </summary>
        public static void logMsg(string format, params object[] args)
        {
            try
            {
                StackTrace stackTrace = new StackTrace();
                StackFrame[] stackFrames = stackTrace.GetFrames();
                string from = "";
                if (stackFrames.Length >= 1)
                {
                    // A location is built only when more than one frame exists: the file name
                    // comes from frame 0, and the line number and method name come from frame 1.
                    from = stackFrames.Length > 1 ? stackFrames[0].GetFileName() + "(" + stackFrames[1].GetFileLineNumber().ToString() + ") :" + stackFrames[1].GetMethod().Name : "";
                }
                DateTime timeNow = DateTime.Now.ToLocalTime();
                // Fields are not zero-padded, so 9:05:03.007 is written as 9:5:3.7.
                string timeStr = timeNow.Year.ToString() + "-" + timeNow.Month.ToString() + "-" + timeNow.Day.ToString() + " " + timeNow.Hour.ToString() + ":" + timeNow.Minute.ToString() + ":" + timeNow.Second.ToString() + "." + timeNow.Millisecond.ToString();


                string showStr = timeStr + " TeamVoice: Pid=" + Process.GetCurrentProcess().Id.ToString() + " Tid =" + Thread.CurrentThread.ManagedThreadId.ToString() + ":" + from + "  ==>>> ";//加线程ID

                showStr += format;
                var msg = string.Format(showStr, args);

                var workItem = new WaitCallback(obj =>
                {
                    try
                    {
                        lock (logFileLockObj)
                        {
                            // The path is computed once per process from the date of the first
                            // message written and is then reused. It sits under the
                            // ApplicationData folder in a dated directory, and its name carries
                            // iHyAudioClientType when start arguments exist.
                            if (fileName.Length == 0)
                            {
                                fileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                                fileName = fileName + "\\ZenterixPc\\log\\" + timeNow.ToString("yyyy_MM_dd");

                                if (!Directory.Exists(fileName))
                                {
                                    Directory.CreateDirectory(fileName);
                                }
                                fileName = fileName + "\\LansaRia_";
                                if (App.startArgs != null)
                                {
                                    fileName = fileName + "-Type-" + App.startArgs.iHyAudioClientType + ".LOG";
                                }
                                else
                                {
                                    fileName = fileName + "-Type-defaul.LOG";
                                }
                            }

                            try
                            {
                                // When the file does not exist yet, reading Length throws and the
                                // outer catch skips rotation.
                                FileInfo fInfo = new FileInfo(fileName);
                                // Rotation happens above 5,242,880 bytes. With no .back file, the
                                // log is simply renamed to .back. Otherwise the old .back.back is
                                // deleted and File.Replace moves .back to .back.back and the
                                // current log to .back, keeping at most two old copies. Failures
                                // are ignored and the append below still runs.
                                if (fInfo != null && fInfo.Length > 1024 * 1024 * 5)
                                {
                                    try
                                    {
                                        if (File.Exists(string.Format("{0}.back", fileName)))
                                        {
                                            if (File.Exists(string.Format("{0}.back.back", fileName)))
                                            {
                                                File.Delete(string.Format("{0}.back.back", fileName));
                                            }
                                            File.Replace(fileName, string.Format("{0}.back", fileName), string.Format("{0}.back.back", fileName), true);
                                        }
                                        else
                                        {
                                            File.Move(fileName, string.Format("{0}.back", fileName));
                                        }
                                    }
                                    catch
                                    { }
                                }
                            }
                            catch
                            { }

                            // AppendText creates the file when it is missing, for example after
                            // rotation moved it away.
                            using (StreamWriter sw = File.AppendText(fileName))
                            {
                                sw.WriteLine(msg);
                                sw.Close();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                });

                ThreadPool.QueueUserWorkItem(workItem);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Produces a fresh name on every call. With sStreamName "room", the result is "room-"
        /// followed by the 32 hex digits of a GUID without hyphens. pushStreamInfo must already be
        /// assigned, or the dereference throws.
        /// </summary>
        public void createPushStreamName()
        {
            if(pushStreamName == null)
            {
                return;
            }
            _pushStreamName = pushStreamInfo.sStreamName + "-" + System.Guid.NewGuid().ToString("N");
            logMsg("生成流名称：{0}", _pushStreamName);
        }
        
    }


}
