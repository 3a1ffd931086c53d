/*
 * Plays each Unity gift in a freshly launched player process that connects back to a loopback TCP
 * listener and exchanges PcCallInfo messages. PlayGift runs on the UI thread, refuses a gift while
 * a player process is alive, and otherwise stores the notice and calls RunUnityExe. RunUnityExe
 * kills any previous player, sizes an off-screen host window by DPI, and starts the player with
 * the host handle, listen port and DPI. On connection the listen thread sends the gift as event
 * 57, and a receive thread handles events 22, 47 and 59 and watches for the process exiting.
 * _needSendFinishState and a two-minute one-shot timer track whether a finish is still owed, so
 * that an exit, socket error or timeout can report one.
 */
using SynoTec.MiniProgram.Util;
using SynoTec.Win32Api;
using BelvaTra.ZenterixProto;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.Applet;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using Timer = System.Timers.Timer;

namespace SynoTec.Gift.Effect.UnityGift
{
    public partial class UnityServiceSing : UnityServiceInterface
    {
        public long _curProcessId = 0;
        public Process _unityProcess;
        public Int64 _unityProcessId = 0;
        bool _isConnected = false;

        public int _listenProt = 0;
        Socket _serverSocket;
        Socket _clientSocket;
        bool _isListening = false;
        Thread _listenThread;
        Thread _recvThread;
        public string _unityGiftPath = "";
        public string _unityGiftVersion = "custom";
        List<UnityGiftNotice> _giftList = new List<UnityGiftNotice>();
        UnityGiftNotice _curGiftNotice = new UnityGiftNotice();
        /// <summary>
        /// 0 when nothing is owed, 1 after a launch until event 22, 2 after event 22 until event
        /// 47. On a process exit, state 1 is reported through OnPlayError and state 2 through
        /// OnPlayFinish.
        /// </summary>
        int _needSendFinishState = 0;

        public Action<Object> StartEvent { get; set; }
        public Action<Object> FinishEvent { get; set; }
        public Action<string> ErrorEvent { get; set; }
        Window _chatSyncWnd = null;
        MiniProgram.Layout.SyncChromeWindow _unityNewWindow = null;
        IntPtr _ownWindow = IntPtr.Zero;
        IntPtr _unityWindow = IntPtr.Zero;
        object _objConnectLock = new Object();

        IntPtr _parentHandle = IntPtr.Zero;
        Timer _timer;
        /// <summary>
        /// Tick count of the last RunUnityExe call that passed the 1000 ms spacing check.
        /// </summary>
        ulong _lastTick = 0;

        public UnityServiceSing()
        {
            _curProcessId = Process.GetCurrentProcess().Id;
            _listenProt = (int)(_curProcessId % 65535);
            RefreshUnityInfo();

            // One-shot 120000 ms (two-minute) timer. RunUnityExe arms it after a launch and
            // SuspendPlay stops it; when it fires it kills a player that is still running.
            _timer = new Timer(120000);
            _timer.Elapsed += OnTimeOut;
            _timer.AutoReset = false;
            _timer.Enabled = false;
        }
        /// <summary>
        /// Runs on a timer thread once the two minutes pass. It kills a live player, reports a
        /// timeout through OnPlayError only if a finish was still owed, then clears the state.
        /// Nothing happens when no process is referenced.
        /// </summary>
        void OnTimeOut(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (_unityProcess != null)
            {
                _unityProcess.Refresh();
                if (!_unityProcess.HasExited)
                {
                    _unityProcess.Kill();
                }

                if (_needSendFinishState != 0)
                {
                    OnPlayError("播放超时");
                }
                _needSendFinishState = 0;
            }
        }
        /// <summary>
        /// Kills and releases any player still referenced when this object is finalized, ignoring
        /// kill errors.
        /// </summary>
        ~UnityServiceSing()
        {
            if (_unityProcess != null)
            {
                try
                {
                    _unityProcess.Kill();
                }
                catch { }
                _unityProcess = null;
            }
        }
        /// <summary>
        /// An existing debug path wins in debug mode; otherwise an existing configured path and its
        /// version are used. Exceptions are logged, and the previous values stay.
        /// </summary>
        public void RefreshUnityInfo()
        {
            try
            {
                if (MsgBus.CenterInfo.Instance.bDebugMode && !string.IsNullOrEmpty(MsgBus.CenterInfo.Instance.sDebugUnityGiftPath) && File.Exists(MsgBus.CenterInfo.Instance.sDebugUnityGiftPath))
                {
                    _unityGiftPath = MsgBus.CenterInfo.Instance.sDebugUnityGiftPath;
                    _unityGiftVersion = "custom";
                    return;
                }

                if (!string.IsNullOrEmpty(MsgBus.CenterInfo.Instance.sRdmUnityGiftPath) && File.Exists(MsgBus.CenterInfo.Instance.sRdmUnityGiftPath))
                {
                    _unityGiftPath = MsgBus.CenterInfo.Instance.sRdmUnityGiftPath;
                    _unityGiftVersion = MsgBus.CenterInfo.Instance.sRdmUnityVersion;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.ToString());
            }
        }
        public void AddFinishEvent(Action<Object> act)
        {
            FinishEvent += act;
        }
        public void AddStartEvent(Action<Object> act)
        {
            StartEvent += act;
        }
        public void AddErrorEvent(Action<string> act)
        {
            ErrorEvent += act;
        }
        public bool CanRunUnity()
        {
            return !string.IsNullOrEmpty(_unityGiftPath) && File.Exists(_unityGiftPath);
        }
        public IntPtr GetParentHandle()
        {
            if (_parentHandle == null || _parentHandle == IntPtr.Zero)
            {
                _parentHandle = new System.Windows.Interop.WindowInteropHelper(_chatSyncWnd).Handle;
            }
            return _parentHandle;
        }
        /// <summary>
        /// Playing here means only that the player process is alive, so a launched player counts as
        /// playing before event 22 and until it exits.
        /// </summary>
        public bool IsPlaying()
        {
            try
            {
                if (null != _unityProcess)
                {
                    _unityProcess.Refresh();
                    return !_unityProcess.HasExited;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.ToString());
            }
            return false;
        }
        public bool IsRuning()
        {
            return _isListening;
        }
        /// <summary>
        /// Stops the timeout timer, kills a live player, discards any owed finish without reporting
        /// it, drops the reference, and hides the host window on the UI thread. RunUnityExe calls
        /// this before each launch, so a previous gift is cut off silently.
        /// </summary>
        public void SuspendPlay(bool Force = false)
        {
            try
            {
                ResetTimerOut(false);                
                if (_unityProcess != null)
                {
                    _unityProcess.Refresh();

                    if (!_unityProcess.HasExited)
                    {
                        LogHelper.LogInfo("强杀unity进程");
                        _unityProcess.Kill();
                    }

                    _needSendFinishState = 0;
                    _unityProcess = null;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    ShowUnityWindow(false);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.ToString());
            }
        }
        /// <summary>
        /// Binds the first free loopback port from _listenProt upward, wrapping after 65534, and
        /// accepts players on a background thread; each accepted connection gets its own receive
        /// thread and the current notice as event 57.
        /// </summary>
        public void StartService()
        {
            try
            {
                System.Net.IPAddress ip = System.Net.IPAddress.Parse("127.0.0.1");
                _serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                System.Net.IPEndPoint point = new System.Net.IPEndPoint(ip, _listenProt);
                while (true)
                {
                    try
                    {
                        _serverSocket.Bind(point);
                        break;
                    }
                    catch
                    {
                        _listenProt = (_listenProt + 1) % 65535;
                        point.Port = _listenProt;
                    }
                }
                _serverSocket.Listen(1);

                _listenThread = new Thread(() =>
                {
                    try
                    {
                        _isListening = true;
                        while (_isListening)
                        {
                            try
                            {
                                // A reconnecting player replaces _clientSocket, which SendSth
                                // writes to.
                                _clientSocket = _serverSocket.Accept();
                                _isConnected = true;
                                _recvThread = new Thread(() =>
                                {
                                    OnServerMessage(_clientSocket);
                                });
                                _recvThread.Start();

                                if (null != _curGiftNotice)
                                {
                                    SceneStart(_curGiftNotice);
                                }
                                Console.WriteLine("与客户端建立了socket连接");
                            }
                            catch (Exception _e)
                            {
                                _isConnected = false;
                                LogHelper.LogError(_e.ToString());
                            }
                            Thread.Sleep(10);
                        }
                    }
                    catch
                    {
                        _isConnected = false;
                    }
                });
                _listenThread.IsBackground = true;
                _listenThread.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }
        /// <summary>
        /// Closing the sockets and clearing both flags lets the listen loop and the receive loop
        /// stop at their next check.
        /// </summary>
        void StopSocket()
        {
            if (null != _clientSocket)
            {
                _clientSocket.Close();
                _clientSocket.Dispose();
                _clientSocket = null;
            }
            if (_serverSocket != null)
            {
                _serverSocket.Close();
                _serverSocket.Dispose();
                _serverSocket = null;
            }
            _isConnected = false;
            _isListening = false;
        }
        public void StopService()
        {
            SuspendPlay(false);
            StopSocket();
        }
        /// <summary>
        /// Refuses launches within 1000 ms of the previous accepted call. For example, a call at
        /// tick 5400 after one at 5000 gives 400 &lt; 1000 and returns false, which PlayGift
        /// reports as an error. The tick is recorded before any other check, so a launch that fails
        /// later still blocks calls for the next second.
        /// </summary>
        bool RunUnityExe()
        {
            ulong nowTick = DelayTaskHelp.GetTickCount64();
            if (nowTick - _lastTick < 1000)
            {
                return false;
            }
            _lastTick = nowTick;
            double dDpi = 1;
            // Kills any previous player before the new launch, which also stops the timer and
            // discards an owed finish.
            SuspendPlay(false);
            try
            {
                if (null == _chatSyncWnd)
                {
                    _chatSyncWnd = SyncWindowManager.Instance.GetSyncWindowByKey((int)EnumRoomType.ERT_GiftBar);
                    if (null != _chatSyncWnd)
                    {
                        _chatSyncWnd.SizeChanged += (s, e) =>
                        {
                            RefreshUnityWindow();
                        };
                    }
                    else
                    {
                        return false;
                    }
                }
                // DPI is read on every launch from the looked-up window.
                dDpi = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(_chatSyncWnd);

                // Created once, sized 340 by 434 scaled by DPI (1.5 gives 510 by 651), and placed
                // far off screen; it is not resized on later launches even if the DPI changes.
                if (null == _unityNewWindow)
                {
                    _unityNewWindow = new MiniProgram.Layout.SyncChromeWindow();
                    _unityNewWindow.SetNoActivateOption(true);
                    _unityNewWindow.SetHitFifter(true);
                    _unityNewWindow.ShowActivated = false;
                    _unityNewWindow.Left = -30000;
                    _unityNewWindow.Top = -30000;
                    _unityNewWindow.Width = 340 * dDpi;
                    _unityNewWindow.Height = 434 * dDpi;
                    _unityNewWindow.Show();
                }
                _unityWindow = new System.Windows.Interop.WindowInteropHelper(_unityNewWindow).Handle;

                if (!File.Exists(_unityGiftPath))
                {
                    return false;
                }


                LogHelper.LogDebug($"{_listenProt} {GetParentHandle()} {Win32.GetForegroundWindow()} {Win32.GetFocus()} {DelayTaskHelp.GetTickCount64()}");
                // The player receives the host handle, the listen port and the DPI as arguments.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = _unityGiftPath,
                    Arguments = $"-parentHWND {_unityWindow} {_listenProt} {dDpi}",
                    CreateNoWindow = true,
                    UseShellExecute = false
                };
                _unityProcess = Process.Start(startInfo);
                // A finish is now owed; state 1 holds until the player reports ready with event
                // 22.
                _needSendFinishState = 1;

                // Same reparenting as the resident service: at -20 (GWL_EXSTYLE) WS_EX_LAYERED is
                // added, and at -16 (GWL_STYLE) WS_BORDER and WS_CAPTION are removed and WS_POPUP
                // and WS_CHILD are added.
                if (MsgBus.CenterInfo.Instance.bSetUnity3dWindow)
                {
                    Win32.SetParent(_unityWindow, GetParentHandle());
                    int styleEX = Win32.GetWindowLong(_unityWindow, -20);
                    Win32.SetWindowLong(_unityWindow, -20, styleEX | 0x00080000);
                    Win32.SetWindowLong(_unityWindow, -16, (Win32.GetWindowLong(_unityWindow, -16) & ~0x00800000 & ~0x00C00000) | unchecked((int)0x80000000) | 0x40000000);
                    LogHelper.LogError("Unity设置子窗口成功");
                }
                LogHelper.LogInfo("启动Unity进程");
                LogHelper.LogError("Unity设置子窗口成功");
                ShowUnityWindow(false);
                // Arms the two-minute timeout only after the process has started.
                ResetTimerOut(true);
                RefreshUnityWindow();
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.ToString());
            }
            return false;
        }
        public IntPtr GetUnityWindow()
        {
            return _unityWindow;
        }
        /// <summary>
        /// A connected socket with no buffered data that still polls readable within 1000
        /// microseconds has been closed by the peer.
        /// </summary>
        public bool IsSocketConnected(Socket s)
        {
            if (!s.Connected)
                return false;
            if (s.Available == 0 && s.Poll(1000, SelectMode.SelectRead))
                return false;
            return true;
        }
       
        /// <summary>
        /// Before each Receive the loop checks the player process. Once the process is gone, the
        /// socket is closed and the owed state decides the report: 1 (never ready) goes to
        /// OnPlayError as "UnityCrash", and 2 (ready but no event 47) goes to OnPlayFinish. Because
        /// Receive blocks, an exit is noticed only after a Receive returns or throws.
        /// </summary>
        void OnServerMessage(Object cliSocket)
        {
            try
            {
                Socket socket = (Socket)cliSocket;
                while (_isConnected)
                {
                    try
                    {
                        _unityProcess?.Refresh();
                        if (_unityProcess == null || _unityProcess.HasExited)
                        {
                            socket?.Close();
                            socket?.Dispose();
                            _clientSocket = null;
                            _isConnected = false;
                            if (_needSendFinishState == 1)
                            {
                                OnPlayError("UnityCrash");
                                _needSendFinishState = 0;
                                LogHelper.LogInfoEx("非正常退出");
                            }
                            else if (_needSendFinishState == 2)
                            {
                                LogHelper.LogInfo("unity没有发送完成事件");
                                OnPlayFinish();
                                _needSendFinishState = 0;
                            }
                            _unityProcess = null;
                            break;
                        }

                        byte[] recvBytes = new byte[40960];
                        // Each Receive of up to 40960 bytes is decoded as one message; a return of
                        // 0 skips decoding and loops back to the process check.
                        if (socket.Receive(recvBytes) > 0)
                        {
                            PcCallInfo callInfo = Wup.WupHelper.ByteToResp<PcCallInfo>(recvBytes);
                            switch (callInfo.evtType)
                            {
                                // Raises the start and moves the state to 2, so an exit from here
                                // on is reported as a finish rather than an error.
                                case 22:
                                    LogHelper.LogInfo("unity资源准备完毕");
                                    OnPlayBeing();
                                    _needSendFinishState = 2;
                                    break;
                                case 47:
                                    LogHelper.LogInfo("unity播放结束");
                                    OnPlayFinish();
                                    _needSendFinishState = 0;
                                    break;
                                // Event 59 carries an error text in param, which is passed to
                                // OnPlayError; like event 47, it clears the owed state.
                                case 59:
                                    OnPlayError(callInfo.param);
                                    LogHelper.LogInfo(callInfo.param);
                                    _needSendFinishState = 0;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A socket error ends the session. The player is killed, and a finish is
                        // raised if any state was still pending.
                        int pendingState = _needSendFinishState;
                        // The state was copied above because SuspendPlay, called next, zeroes
                        // _needSendFinishState whenever a process object exists.
                        socket.Close();
                        socket.Dispose();
                        SuspendPlay(false);
                        _clientSocket = null;
                        _isConnected = false;

                        if (pendingState == 2)
                        {
                            LogHelper.LogInfo("unity没有发送完成事件");
                            OnPlayFinish();
                            _needSendFinishState = 0;
                        }
                        else if (pendingState != 0)
                        {
                            OnPlayFinish();
                            _needSendFinishState = 0;
                        }
                        LogHelper.LogError(e.ToString() ?? "");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }
        /// <summary>
        /// Stops the timer if it is running and, when reStar is true, starts it again so a full
        /// 120000 ms count begins now.
        /// </summary>
        void ResetTimerOut(bool reStar = false)
        {
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
            if (reStar)
            {
                _timer.Start();
            }
        }
        /// <summary>
        /// Calls ShowUnityWindow(false) through the UI thread helper, then raises StartEvent with a
        /// null argument.
        /// </summary>
        private void OnPlayBeing()
        {
            Helper.InvokeOnUI(() => {
                ShowUnityWindow(false);
            });
            LogHelper.LogInfo("unity开始播放");
            StartEvent?.Invoke(null);
        }
        /// <summary>
        /// Everything runs on the UI thread. A live player process rejects the gift through
        /// OnPlayError; otherwise the notice becomes current before RunUnityExe, so the listen
        /// thread sends it once the new player connects.
        /// </summary>
        public void PlayGift(UnityGiftNotice notice)
        {
            try
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    if (IsPlaying())
                    {
                        OnPlayError("正在播放中");
                        return;
                    }
                    _curGiftNotice = notice; 
                    if (!RunUnityExe())
                    {
                        OnPlayError("进程运行出错");
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogInfo(ex.ToString());
            }
        }
        /// <summary>
        /// Copies the notice's scene fields into UnitySceneResource, serializes them to JSON and
        /// sends the result as the payload of event 57.
        /// </summary>
        void SceneStart(UnityGiftNotice notice)
        {
            UnitySceneResource data = new UnitySceneResource { arResourceId = notice.arResourceId, spectrum2DResourceId = notice.spectrum2DResourceId, type = notice.type, userid = notice.userId, pid = notice.pid, configs = notice.configs };
            string send = JsonConvert.SerializeObject(data);
            PcCallInfo tInfo = new PcCallInfo { evtType = 57, param = send };

            byte[] bytes = Wup.WupHelper.RespToBytes(tInfo);
            SendSth(bytes);
        }
        public void SendSth(byte[] bytes)
        {
            if (!_isConnected && _clientSocket == null)
            {
                return;
            }
            _clientSocket.Send(bytes);
        }
        /// <summary>
        /// Calls SetWindowPos with -2 (HWND_NOTOPMOST) and flags 0x0053 (SWP_NOSIZE, SWP_NOMOVE,
        /// SWP_NOACTIVATE and SWP_SHOWWINDOW). The host window is shown and placed behind topmost
        /// windows without being moved, resized or activated.
        /// </summary>
        public void ShowComboWindow()
        {
            IntPtr handle = GetParentHandle();
            IntPtr insert = new IntPtr(-2);
            Win32.SetWindowPos(_unityWindow, insert, 0, 0, 0, 0, 0x0053);
        }
        public string UnityPath()
        {
            return _unityGiftPath;
        }
        public string UnityVersion()
        {
            return _unityGiftVersion;
        }
        /// <summary>
        /// Both helpers only call ShowUnityWindow(false).
        /// </summary>
        void ShowUnityWindowAsync()
        {
            ShowUnityWindow(false);
        }
        void ShowUnityWindowNull()
        {
            ShowUnityWindow(false);
        }
    }
}
