/*
 * Plays Unity gift effects by running an external player executable that connects back to a
 * loopback TCP listener and exchanges PcCallInfo messages. StartService binds a port derived from
 * the process id and accepts connections on a background thread. Each accepted connection gets its
 * own receive thread and is immediately sent the current gift as event 57. PlayGift sends the
 * scene straight to a live, connected player, and otherwise launches a new player whose window is
 * hosted in an off-screen SyncChromeWindow. Event 22 from the player marks playback as started and
 * raises StartEvent; event 47 clears the playing flag and detaches the host window from the gift
 * bar.
 */
using Zenterix.Eagle.Common.MessageBase;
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
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using Timer = System.Timers.Timer;

namespace SynoTec.Gift.Effect.UnityGift
{
    public partial class UnityServiceResident : UnityServiceInterface
    {
        public long _curProcessId = 0;
        public Process _unityProcess;
        public Int64 _unityProcessId = 0;
        IntPtr _ownWindow = IntPtr.Zero;
        IntPtr _unityWindow = IntPtr.Zero;

        bool _isConnected = false;
        /// <summary>
        /// Set by event 22 and cleared by event 47, or by IsPlaying when it finds the player
        /// disconnected or exited.
        /// </summary>
        bool _isPlaying = false;
        Object _objConnectLock = new Object();

        /// <summary>
        /// Loopback port for the listener. It is first set from the process id, advanced by
        /// StartService until Bind succeeds, and passed to the player on its command line.
        /// </summary>
        public int _listenProt = 0;
        Socket _serverSocket;
        Socket _clientSocket;
        bool _isListening = false;
        Thread _listenThread;

        Thread _recvThread;
        /// <summary>
        /// Set by RefreshUnityInfo; the version stays "custom" when no configured path is found or
        /// when the debug path wins.
        /// </summary>
        public string _unityGiftPath = "";
        public string _unityGiftVersion = "custom";
        List<UnityGiftNotice> _giftList = new List<UnityGiftNotice>();
        /// <summary>
        /// The gift sent as event 57 whenever a player connects; PlayGift replaces it before
        /// sending or launching.
        /// </summary>
        UnityGiftNotice _curGiftNotice = new UnityGiftNotice();


        public Action<Object> StartEvent { get; set; }
        public Action<Object> FinishEvent { get; set; }
        public Action<string> ErrorEvent { get; set; }
        /// <summary>
        /// The gift bar sync window, looked up once by RunUnityExe; its handle is the parent for
        /// the player's host window.
        /// </summary>
        Window _chatSyncWnd = null;
        /// <summary>
        /// Off-screen host window, created once on the UI thread and reused across launches; its
        /// native handle is passed to the player as -parentHWND.
        /// </summary>
        MiniProgram.Layout.SyncChromeWindow _unityNewWindow = null;

        IntPtr _parentHandle = IntPtr.Zero;
        public UnityServiceResident()
        {
            try
            {
                _curProcessId = Process.GetCurrentProcess().Id;
                // The starting port comes from the process id, e.g. id 70000 gives 70000 % 65535 =
                // 4465; StartService moves upward from there if that port is taken.
                _listenProt = (int)(_curProcessId % 65535);
                RefreshUnityInfo();
            }
            catch { }
        }
        /// <summary>
        /// Kills any player still referenced when this object is finalized, ignoring errors such as
        /// the process having already exited.
        /// </summary>
        ~UnityServiceResident()
        {
            if (null != _unityProcess)
            {
                try
                {
                    _unityProcess.Kill();
                }
                catch { }
            }
        }
        /// <summary>
        /// In debug mode an existing debug executable wins and the version is "custom"; otherwise
        /// an existing configured path replaces the current one together with its configured
        /// version. If neither file exists, the previous values stay.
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
            catch { }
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
        /// <summary>
        /// The file is checked on disk at each call, so an executable removed after
        /// RefreshUnityInfo makes this false.
        /// </summary>
        public bool CanRunUnity()
        {
            return !string.IsNullOrEmpty(_unityGiftPath) && File.Exists(_unityGiftPath);
        }
        /// <summary>
        /// Caches the gift bar window's handle on first use; _chatSyncWnd has to be set by
        /// RunUnityExe before this is called.
        /// </summary>
        public IntPtr GetParentHandle()
        {
            if (_parentHandle == null || _parentHandle == IntPtr.Zero)
            {
                _parentHandle = new System.Windows.Interop.WindowInteropHelper(_chatSyncWnd).Handle;
            }
            return _parentHandle;
        }
        /// <summary>
        /// Reports playback only while the socket is marked connected and the process is alive;
        /// otherwise it also clears _isPlaying.
        /// </summary>
        public bool IsPlaying()
        {
            try
            {
                if (_isConnected && IsProcessRuning())
                {
                    return _isPlaying;
                }
                else
                {
                    _isPlaying = false;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Refreshes the cached process state before reading HasExited; returns false when no
        /// process was started or the check throws.
        /// </summary>
        public bool IsProcessRuning()
        {
            try
            {
                if (null != _unityProcess)
                {
                    _unityProcess.Refresh();
                    if (!_unityProcess.HasExited)
                    {
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Mirrors the listen loop's flag, which becomes true once the listen thread starts and
        /// false after StopSocket.
        /// </summary>
        public bool IsRuning()
        {
            try
            {
                return _isListening;
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Kills the player if it is still running and drops the reference; if the process has
        /// already exited, the reference is kept.
        /// </summary>
        public async void SuspendPlay(bool Force = false)
        {
            try
            {
                if (_unityProcess != null)
                {
                    _unityProcess.Refresh();
                    if (!_unityProcess.HasExited)
                    {
                        _unityProcess.Kill();
                        _unityProcess = null;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Tries Bind on successive ports until one succeeds, wrapping to 0 after 65534. The chosen
        /// port stays in _listenProt for the player's command line, so the service should be
        /// started before RunUnityExe launches a player.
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
                // Only one pending connection is queued.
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
                                // Blocks until a player connects; each new connection replaces
                                // _clientSocket, so SendSth always writes to the most recent
                                // player.
                                _clientSocket = _serverSocket.Accept();
                                _isConnected = true;
                                this._recvThread = new Thread(() =>
                                {
                                    OnServerMessage(_clientSocket);
                                });
                                _recvThread.Start();

                                // A newly launched player receives its scene here as soon as it
                                // connects, without PlayGift sending again.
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
                            // The loop exits once StopSocket clears _isListening; while the flag
                            // holds, Accept failures are logged and the loop continues.
                            Thread.Sleep(10);
                        }
                    }
                    catch {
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
        /// Closes the client socket and then the server socket, then clears both flags so the
        /// listen loop and the receive loop stop at their next check.
        /// </summary>
        public void StopSocket()
        {
            if (null != _clientSocket)
            {
                _clientSocket.Close();
                _clientSocket.Dispose();
                _clientSocket = null;
            }
            if (null != _serverSocket)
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
            SuspendPlay();
            StopSocket();
        }
        /// <summary>
        /// Returns false only when the gift bar window can't be found or the executable is missing.
        /// Window setup and the process start are queued on the UI thread, so their outcome is not
        /// part of the result.
        /// </summary>
        bool RunUnityExe()
        {
            try
            {
                if (null == _chatSyncWnd)
                {
                    // The SizeChanged handler is attached only on the first successful lookup,
                    // because the window is cached afterwards.
                    _chatSyncWnd = SyncWindowManager.Instance.GetSyncWindowByKey((int)(int)EnumRoomType.ERT_GiftBar);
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
                // Kills any previous player before a new one is launched.
                SuspendPlay(true);

                if (!File.Exists(_unityGiftPath))
                {
                    return false;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The host window is created once and reused; the -30000 offsets keep it
                        // off screen, and 340 by 434 is its size in WPF device-independent units.
                        if (null == _unityNewWindow)
                        {
                            _unityNewWindow = new MiniProgram.Layout.SyncChromeWindow();
                            System.Windows.Forms.Integration.WindowsFormsHost form = new System.Windows.Forms.Integration.WindowsFormsHost();
                            _unityNewWindow.SetDisplayContent(form);
                            _unityNewWindow.SetNoActivateOption(true);
                            _unityNewWindow.SetHitFifter(true);
                            _unityNewWindow.ShowActivated = false;
                            _unityNewWindow.Left = -30000;
                            _unityNewWindow.Top = -30000;
                            _unityNewWindow.Width = 340;
                            _unityNewWindow.Height = 434;
                            _unityNewWindow.Show();
                        }
                        // The host window's native handle becomes the player's -parentHWND
                        // argument, followed by the listen port.
                        _unityWindow = new System.Windows.Interop.WindowInteropHelper(_unityNewWindow).Handle;

                        LogHelper.LogDebug($"{_listenProt} {GetParentHandle()} {Win32.GetForegroundWindow()} {Win32.GetFocus()} {DelayTaskHelp.GetTickCount64()}");
                        ProcessStartInfo startInfo = new ProcessStartInfo
                        {
                            FileName = _unityGiftPath,
                            Arguments = $"-parentHWND {_unityWindow} {_listenProt}",
                            CreateNoWindow = true,
                            UseShellExecute = false
                        };
                        _unityProcess = Process.Start(startInfo);
                        
                        // When the setting is on, the host window is reparented under the gift bar
                        // and restyled: at -20 (GWL_EXSTYLE) WS_EX_LAYERED is added, and at -16
                        // (GWL_STYLE) WS_BORDER and WS_CAPTION are removed and WS_POPUP and
                        // WS_CHILD are added.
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
                    }
                    catch { }
                });
            }
            catch { }
            return true;
        }
        public IntPtr GetUnityWindow()
        {
            return _unityWindow;
        }
        /// <summary>
        /// A connected socket with no buffered data that still polls readable within 1000
        /// microseconds has been closed by the peer, so it counts as disconnected.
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
        /// Runs on the receive thread. Each Receive of up to 40960 bytes is decoded as one
        /// PcCallInfo and dispatched by event code. The loop stops when the peer closes (Receive
        /// returns 0), when a receive or decode throws, or when _isConnected is found cleared at
        /// the top of the loop.
        /// </summary>
        private void OnServerMessage(Object cliSocket)
        {
            try
            {
                Socket socket = (Socket)cliSocket;
                while (_isConnected)
                {
                    try
                    {
                        byte[] recvBytes = new byte[40960];
                        int recvLen = socket.Receive(recvBytes);
                        if (recvLen == 0)
                        {
                            break;
                        }

                        if (recvLen > 0)
                        {
                            PcCallInfo callInfo = Wup.WupHelper.ByteToResp<PcCallInfo>(recvBytes);
                            switch (callInfo.evtType)
                            {
                                // Event 22 means the player has its resources ready, so playback
                                // is marked as started.
                                case 22:
                                    LogHelper.LogInfo("unity资源准备完毕");
                                    OnPlayBeing();
                                    break;
                                // Event 47 ends playback; codes other than 22 and 47 are ignored.
                                case 47:
                                    OnPlayFinish();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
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
        /// Sets _isPlaying, which PlayGift consults to refuse a second gift, then raises StartEvent
        /// with a null argument.
        /// </summary>
        private void OnPlayBeing()
        {
            _isPlaying = true;
            Helper.InvokeOnUIAsync(() =>
            {
            });
            LogHelper.LogInfo("unity开始播放");
            StartEvent?.Invoke(null);
        }
        /// <summary>
        /// Clears _isPlaying and, on the UI thread, removes the host window from the gift bar's
        /// sync windows; the player process and socket stay open for the next gift.
        /// </summary>
        private void OnPlayFinish()
        {
            try
            {
                _isPlaying = false;
                Helper.InvokeOnUIAsync(() =>
                {
                    BelvaTra.UI.Wnd.MiniWindow win = MiniProgram.Util.SyncWindowManager.Instance.GetSyncWindowByKey((int)(int)EnumRoomType.ERT_GiftBar) as BelvaTra.UI.Wnd.MiniWindow;
                    {
                        win.RemoveSyncWnd(_unityNewWindow);
                    }
                });
            }
            catch { }
        }
        /// <summary>
        /// There are three cases. A running and playing player rejects the gift with an error. A
        /// running, connected player gets the scene at once as event 57. Otherwise the notice is
        /// stored and a new player is launched, which receives the scene when it connects to the
        /// listener.
        /// </summary>
        public void PlayGift(UnityGiftNotice notice)
        {
            try
            {
                bool bRuning = IsProcessRuning();
                if (bRuning && IsPlaying())
                {
                    ErrorEvent?.Invoke("正在播放中");
                    return;
                }

                if (bRuning && _isConnected)
                {
                    _curGiftNotice = notice;
                    SceneStart(_curGiftNotice);
                }
                else
                {
                    _curGiftNotice = notice;

                    if (!RunUnityExe())
                    {
                        ErrorEvent?.Invoke("进程运行出错");
                    }
                }
            }
            catch { }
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
        /// <summary>
        /// Sends event 58 with an empty payload.
        /// </summary>
        void QuickUnity()
        {
            PcCallInfo tInfo = new PcCallInfo { evtType = 58, param = "" };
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
        public string UnityPath()
        {
            return _unityGiftPath;
        }
        public string UnityVersion()
        {
            return _unityGiftVersion;
        }
    }
}
