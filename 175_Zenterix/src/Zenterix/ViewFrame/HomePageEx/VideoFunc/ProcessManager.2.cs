/*
 * Runs an external player process and talks to it over a pair of named pipes. DoBegin either
 * launches the player with Base64-encoded start arguments that include a fresh pipe name, or, once
 * the read pipe is connected, pushes the new stream and volume over the existing pipe. Commands
 * for stop, pause, volume and window messages go out through the write pipe. Frames from the
 * player arrive on pool threads through OnEventReadEvent, which handles some locally and forwards
 * network requests to the server, sending the answers back. The connection flag, set by the pipe
 * events, decides which path DoBegin takes.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using Wup;
using QuaneRex;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using System.Threading;
using Zenterix.MessageBus.CmdReport;
using System.IO;
using Zenterix.ViewFrame.HomePageEx.ViewModel;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    class ProcessManager
    {

        /// <summary>
        /// Window handle passed to the player as an Int64 in StartArgs; set it before the first
        /// launch, because it is read only in Start.
        /// </summary>
        public IntPtr hClientWnd { get; set; }

        private Process _process = null;


        /// <summary>
        /// Set true when the current read pipe accepts the player's connection, and false on a
        /// relaunch or on an error from the current pipe. Stop, Pause and Volume send nothing while
        /// it is false.
        /// </summary>
        public bool bPipeConnected { get; set; }

        /// <summary>
        /// Base name shared by both pipes; the read pipe appends "1" and the write pipe "2". Error
        /// events are compared against it.
        /// </summary>
        private string sPipeName = null;

        ReadPipeServer _readPipe = null;
        WritePipeServer _writePipe = null;

        /// <summary>
        /// Last stream given to DoBegin; a stream-info request from the player refreshes its
        /// address and resends it.
        /// </summary>
        private StreamInfo curStreamInfo = null;

        /// <summary>
        /// Must be set before the player asks for stream info, because _DoStreamInfoReq calls it to
        /// get the address.
        /// </summary>
        public Func<string> GetFlvAction { get; set; }  //缺失播放地址  委托请求

        private int iNowVolume = 100;

        /// <summary>
        /// Raised with null args when the current read pipe reports an error, for example when the
        /// player closes its end.
        /// </summary>
        public event EventHandler EventDisConnected = null;

        /// <summary>
        /// Whether playback should be running; Pause reads it to choose between stopping and
        /// replaying.
        /// </summary>
        private bool IsLiving = false;

        /// <summary>
        /// Raised with the decoded VideoBufferReq as the sender and null event args, so subscribers
        /// must cast the sender.
        /// </summary>
        public event EventHandler EventVideoBuffer = null;


        /// <summary>
        /// Full path of the player executable, filled by the constructor; it stays empty if the
        /// lookup fails.
        /// </summary>
        private string sPlayerPath = "";

        public ProcessManager()
        {
            try
            {
                #region 使用相对路径寻找播放器
                var o_ProjectAbsoultPath = Assembly.GetEntryAssembly().Location;
                var i_findPos = o_ProjectAbsoultPath.LastIndexOf('\\');

                // LastIndexOf gives -1 when the path has no backslash, and the path is then left
                // empty.
                if (i_findPos > 0)
                {
                    // Example: for D:\App\Debug\Z.exe the last backslash is at index 12, so
                    // Substring(0, 7) gives D:\App\ and the player is looked for under
                    // D:\App\Player. The five characters cut off are the name of the final folder.
                    var o_ProjectPath = o_ProjectAbsoultPath.Substring(0, i_findPos - 5);
                    var o_PlayerPath = Path.Combine(o_ProjectPath, @"Player\huyaplayerMini.exe");

                    sPlayerPath = o_PlayerPath;
                }
                #endregion
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Only drops the reference to the player process; the pipes and the process itself are
        /// left as they are.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_process != null)
                {
                    _process = null;
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Entry point for playing a stream. With a connected pipe, the running player gets the new
        /// stream and volume directly; otherwise a new player is launched with them in its start
        /// arguments.
        /// </summary>
        internal void DoBegin(int volume, StreamInfo streamInfo)
        {
            try
            {
                curStreamInfo = streamInfo;

                this.IsLiving = true;   //初始化状态

                // A player that has just been launched has not connected yet, so a second call in
                // that window runs Start again, and Start kills the earlier process.
                if (bPipeConnected)
                {
                    NoticeStream(streamInfo);
                    Volume(volume);
                }
                else
                {
                    this.Start(sPlayerPath, streamInfo, volume);
                }

            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Sends the message number from a pool thread. iMsg travels as the work item's state and
        /// is parsed back from its string form; Send drops it if the write pipe has no client yet.
        /// </summary>
        public void NoticeWindowMessage(int iMsg)
        {
            try
            {
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        WindowNotice obj = new WindowNotice();
                        obj.lMsg = int.Parse(state.ToString());
                        _writePipe?.SendToCPlusProtocal(obj);
                    }
                    catch (Exception e)
                    {
                    }
                }, iMsg);
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Sends even when bPipeConnected is false; Send itself discards the message until the
        /// write pipe has a client.
        /// </summary>
        public void NoticeStream(StreamInfo streamInfo)
        {
            try
            {
                _writePipe?.SendToCPlusProtocal(streamInfo);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Clears IsLiving even when disconnected, but sends the StopNotice, with iRet 2 unless
        /// another value is given, only over a connected pipe.
        /// </summary>
        internal void Stop(int iRet = 2)
        {
            try
            {
                IsLiving = false;
                if (bPipeConnected)
                {
                    StopNotice obj = new StopNotice();
                    obj.iRet = iRet;
                    _writePipe?.SendToCPlusProtocal(obj);
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// On a connected pipe, a running player gets a StopNotice with iRet 1. A stopped one is
        /// not sent a command here; instead the home page view model is asked to replay the video.
        /// When disconnected, nothing happens.
        /// </summary>
        internal void Pause() //播放  暂停
        {
            try
            {
                if (bPipeConnected)
                {
                    if(IsLiving)
                    {
                        IsLiving = false;   //暂停
                        StopNotice obj = new StopNotice();
                        obj.iRet = 1;
                        _writePipe?.SendToCPlusProtocal(obj); 
                    }
                    else
                    {
                        IsLiving = true;    //播放  
                        HomePageExViewModel.Instance().ReplayVideo();                        
                    }
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// The stored volume changes only when the command can actually be sent.
        /// </summary>
        internal void Volume(int iVolume)
        {
            try
            {
                if (bPipeConnected)
                {
                    this.iNowVolume = iVolume;
                    VolumeNotice obj = new VolumeNotice();
                    obj.iValue = iVolume;
                    _writePipe?.SendToCPlusProtocal(obj);
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// The pipe pair is created before the arguments are built, because the new base name goes
        /// into them; the player receives only the base name, not the suffixed pipe names.
        /// </summary>
        private void Start(string sExePath, StreamInfo streamInfo, int volume)
        {
            try
            {
                _initPipe();

                this.iNowVolume = volume;
                //参数传递
                StartArgs args = new StartArgs();
                args.hWnd = hClientWnd.ToInt64();
                args.iVolume = volume;
                args.sPipeName = sPipeName;
                args.streamInfo = streamInfo;
                args.bIntelDecode = true;
                args.sLogPath = GetLogPathForDecoder();

                // The Jce-encoded arguments become one Base64 token, which has no spaces and so
                // reaches the player as a single command-line argument.
                string arg = ProtocalConverter.ConvertToBase64(args);

                //启动子进程
                bPipeConnected = false;
                // Any earlier player still running is killed before the new one starts; errors
                // from the kill are ignored.
                if (_process != null)
                {
                    try { if (!_process.HasExited) _process.Kill(); } catch { }
                    _process.Dispose();
                }
                _process = Process.Start(sExePath, arg);
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Builds a fresh base name from the current tick count and a random number, then creates
        /// both pipe servers under it, each waiting for the player on its own pool thread. The read
        /// pipe's events go to this object's handlers, which check the sender or the name so that
        /// events from an earlier pair are ignored.
        /// </summary>
        private void _initPipe()
        {
            try
            {
                Random rand = new Random((int)(DateTime.Now.Ticks % 10000));
                sPipeName = DateTime.Now.Ticks + "_" + rand.Next();  //可能会重复
                _readPipe = new ReadPipeServer();
                _readPipe.CreatePipe(sPipeName);
                _readPipe.EventReadEvent += new EventHandler<PipeReadEventArgs>(OnEventReadEvent);
                _readPipe.EventConnected += new EventHandler(OnPipeEventConnected);
                _readPipe.EventError += new EventHandler<PipeErrorEventArgs>(OnPipeEventError);


                _writePipe = new WritePipeServer();
                _writePipe.CreatePipe(sPipeName);

            }
            catch (Exception e)
            {
            }
        }


        /// <summary>
        /// Only errors that carry the current base name count, so a pipe from an earlier launch
        /// that fails later does not mark the new connection as lost.
        /// </summary>
        private void OnPipeEventError(object sender, PipeErrorEventArgs e)
        {
            try
            {
                if (sPipeName == e.sPipeName)
                {
                    this.bPipeConnected = false;

                    EventDisConnected?.Invoke(this, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The sender check ignores a connection made on a read pipe from an earlier launch.
        /// </summary>
        private void OnPipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                if (sender == _readPipe)
                {
                    bPipeConnected = true;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Runs on a pool thread for each frame. The body is decoded as a UniPacket and then as a
        /// PipeProtocol. iUri 1 carries a message for local handling, iUri 2 a network request to
        /// forward; other values and failed decodes are dropped.
        /// </summary>
        private void OnEventReadEvent(object sender, PipeReadEventArgs e)
        {
            try
            {
                if (sender != this._readPipe)
                {
                    return;
                }
                UniPacket packet = new UniPacket();
                packet.Decode(e.byteBuf, 0);

                var rsp = WupHelper.PacketToResp<PipeProtocol>(packet);
                if (rsp == null)
                {
                    return;
                }

                if (rsp.iUri == 1)
                {
                    //pipe  level相同的
                    this._DoProcessToServer(rsp);
                }
                else if (rsp.iUri == 2)
                {
                    this._DoTafReq(rsp);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Forwards a request from the player to the server and relays the answer. The decoded
        /// request is stored as TempObj, so the callback gets it back as objAct and can copy its
        /// id, mode and function name into the TafRsp. The answer is sent back over the write pipe
        /// as a response message.
        /// </summary>
        private void _DoTafReq(PipeProtocol obj)
        {
            try
            {
                var req = WupHelper.ByteToResp<QuaneRex.TafReq>(obj.vData.ToArray());
                if (req == null)
                {
                    return;
                }

                Zenterix.MessageBus.CmdNet.TafReq reqObj = new Zenterix.MessageBus.CmdNet.TafReq();
                reqObj.Pack = WupHelper.MakeupPacket(req.vData.ToArray());
                reqObj.TempObj = req;
                reqObj.act2 = (UniPacket pack, object objAct) => {

                    try
                    {
                        var objReq = objAct as QuaneRex.TafReq;
                        if (objReq == null)
                        {
                            return;
                        }

                        TafRsp rsp = new TafRsp();
                        rsp.iReqId = objReq.iReqId;
                        rsp.iReqMode = objReq.iReqMode;
                        rsp.sFuncName = objReq.sFuncName;
                        // Stamps the packet with the player's request id before encoding, so the
                        // id inside the encoded bytes matches rsp.iReqId.
                        pack.RequestId = objReq.iReqId;
                        rsp.vData = pack.Encode().ToList();
                        this._writePipe?.SendToPipeProtocal(rsp);

                        TafLog log = new TafLog(string.Format("back req to huyaplayer: reqid={0},funcname={1}, server={2}",pack.RequestId,pack.FuncName,pack.ServantName), false);
                        Impl.PostMessage(log);
                    }
                    catch (Exception e)
                    {

                    }
                };
                reqObj.eReqMode = (Zenterix.MessageBus.CmdNet.TafReq.ReqModeTag)req.iReqMode;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(reqObj);

                TafLog log2 = new TafLog("huyaplayer req is sended to server", false);
                Impl.PostMessage(log2);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Decodes the inner ProcessToServer message and dispatches on its own iUri; values not
        /// listed here are ignored.
        /// </summary>
        private void _DoProcessToServer(PipeProtocol obj)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<ProcessToServer>(obj.vData.ToArray());
                switch ((kProcessToServer)rsp.iUri)
                {
                    case kProcessToServer.kSecPackTypeStreamInfoReq:
                        _DoStreamInfoReq(rsp);
                        break;

                    case kProcessToServer.kSecPackTypeCreateDirectXReq:
                        _DoCreateDirectXReq(rsp);
                        break;

                    case kProcessToServer.kSecPackTypeIntelVPPReq:
                        this._DoIntelVPPReq(rsp);
                        break;

                    case kProcessToServer.kSecPackTypeVideoBufferReq:
                        this._DoVideoBufferReq(rsp);
                        break;
                }

            }
            catch (Exception e)
            {
            }
        }

        private void _DoVideoBufferReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var req = WupHelper.ByteToResp<VideoBufferReq>(rsp.vData.ToArray());
                if (req == null)
                {
                    return;
                }

                this.EventVideoBuffer?.Invoke(req, null);
            }
            catch (Exception e)
            {

            }
        }

        private void _DoIntelVPPReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var req = WupHelper.ByteToResp<IntelVPPReq>(rsp.vData.ToArray());
                if (req == null)
                {
                    return;
                }

                if (req.iRet == 1)
                {
                    //成功，上报
                    ReportEvent re = new ReportEvent();
                    re.sEventKey = "InterVPP";
                    Impl.PostMessage(re);
                }

            }
            catch (Exception e)
            {
            }
        }

        private void _DoCreateDirectXReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var req = WupHelper.ByteToResp<CreateDirectXReq>(rsp.vData.ToArray());
                if (req == null)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                TafLog log = new TafLog(e.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Answers the player's request for stream info. The address comes from GetFlvAction and is
        /// written into the current stream, which is created if DoBegin never set one; the whole
        /// stream is then sent back. Any exception, including one thrown by the delegate, is
        /// logged.
        /// </summary>
        private void _DoStreamInfoReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var req = WupHelper.ByteToResp<StreamInfoReq>(rsp.vData.ToArray());
                if (req == null)
                {
                    return;
                }

                var sFLV = GetFlvAction();

                if (this.curStreamInfo != null)
                {
                    this.curStreamInfo.sFlvUri = sFLV;
                }
                else
                {
                    this.curStreamInfo = new StreamInfo();
                    this.curStreamInfo.sFlvUri = sFLV;
                }

                this._writePipe?.SendToCPlusProtocal(this.curStreamInfo);
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(ex.Message, true);
                Impl.PostMessage(log);
            }
        }

        /// <summary>
        /// Passed to the player in StartArgs as its log folder. It is computed on each launch, so a
        /// launch on a new day gets a new folder.
        /// </summary>
        private string GetLogPathForDecoder()
        {
            try
            {
                // Uses one folder per day under AppData\ZenterixPc\log, named yyyy_MM_dd and
                // created if missing. Any failure returns "".
                var sAllFileDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                sAllFileDir += "\\ZenterixPc\\log";

                var sFileDir = string.Format("{0}\\{1}", sAllFileDir, DateTime.Now.ToString("yyyy_MM_dd"));

                if (!Directory.Exists(sFileDir))
                {
                    Directory.CreateDirectory(sFileDir);
                }
                return sFileDir;
            }
            catch
            {
            }
            return "";
        }
    }
}
