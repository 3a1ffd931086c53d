/*
 * Resident variant of the Unity gift service that keeps the player process and its socket alive
 * between gifts. An _isPlaying flag follows the ready and error events. PlayGift runs on the
 * caller's thread and has three outcomes: it refuses while a scene plays, sends SceneStart over
 * the live connection when the player is running and connected, and otherwise launches a new
 * player. RunUnityExe checks its preconditions on the caller's thread and then posts window
 * creation and the process start to the UI thread. The notice reaches a newly launched player when
 * its connection is accepted.
 */
using SynoTec.MiniProgram.Layout;
using SynoTec.MiniProgram.Util;
using SynoTec.MsgBus;
using SynoTec.Win32Api;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Wup;
using VelreNex.Applet;
using Newtonsoft.Json;
using Wup.Jce;
namespace SynoTec.UnityGift
{
    public partial class UnityServiceResident
    {
        public long _curProcessId;
        public System.Diagnostics.Process? _unityProcess;
        public long _unityProcessId;
        bool _isConnected = false;
        /// <summary>
        /// Same derivation as the non-resident service: process id modulo 65535, advanced by
        /// StartListen until a bind succeeds.
        /// </summary>
        public int _listenProt;

        Socket? _serverSocket;
        /// <summary>
        /// Latest accepted connection. The receive loop compares against it so that an older socket
        /// closing does not clear the state of a newer one.
        /// </summary>
        Socket? _clientSocket;
        bool _isListening = false;
        bool _isReceiving = false;
        Thread? _listenThread;
        Thread? _recvThread;
        System.Windows.Window? _chatSyncWnd;
        SyncChromeWindow? _unityNewWindow;
        /// <summary>
        /// Set by the ready event and cleared by the error event, and also cleared by IsPlaying
        /// once the connection or the process is gone.
        /// </summary>
        bool _isPlaying = false;


        public Action<object?>? StartEvent { get; set; }
        public Action<object?>? FinishEvent { get; set; }
        public Action<object?>? ErrorEvent { get; set; }
        IntPtr _ownWindow = IntPtr.Zero;
        IntPtr _unityWindow = IntPtr.Zero;

        public string _unityGiftPath = "";
        List<UnityGiftNotice> _giftList = new List<UnityGiftNotice>();
        object _objConnectLock = new object();

        UnityGiftNotice _curGiftNotice = new UnityGiftNotice();

        /// <summary>
        /// Path selection matches the non-resident service: the existing debug gift path first,
        /// then Unity\UnityGift.exe under the app base path; otherwise empty.
        /// </summary>
        public UnityServiceResident() {

            try {
                if (MsgBus.CenterInfo.Instance.bDebugMode == true && !string.IsNullOrEmpty(MsgBus.CenterInfo.Instance.sDebugGiftPath) && File.Exists(MsgBus.CenterInfo.Instance.sDebugGiftPath)) {
                    _unityGiftPath = MsgBus.CenterInfo.Instance.sDebugGiftPath;
                }
                else {
                    var path = BelvaTra.FXService.Instance.AppBasePath + @"\Unity\UnityGift.exe";
                    if (System.IO.File.Exists(path)) {
                        _unityGiftPath = path;
                    }
                }

                var _curProcess = System.Diagnostics.Process.GetCurrentProcess();
                _curProcessId = _curProcess.Id;
                // Example: process id 131075 gives 131075 % 65535 = 5 as the first port tried.
                this._listenProt = (int)(_curProcessId % 65535);
            }
            catch {
            }
        }
        /// <summary>
        /// Kills the player on finalization; errors are ignored.
        /// </summary>
        ~UnityServiceResident() {
            try {
                _unityProcess?.Kill();
            }
            catch {
            }
        }
        public bool CanRunUnity() {

            if (!string.IsNullOrEmpty(_unityGiftPath) && File.Exists(_unityGiftPath)) {
                return true;
            }
            return false;
        }

        IntPtr _parentHandle = IntPtr.Zero;
        public IntPtr GetParentHandle() {
            if (_parentHandle == IntPtr.Zero) {
                _parentHandle = new System.Windows.Interop.WindowInteropHelper(_chatSyncWnd).Handle;
            }
            return _parentHandle;
        }

        /// <summary>
        /// True only when the socket is connected, the process is alive and a scene has reported
        /// ready. In any other case _isPlaying is reset, so a dead or disconnected player never
        /// leaves a stale playing state.
        /// </summary>
        public bool IsPlaying() {

            try {
                if (_isConnected && IsProcessRuning()) {
                    return _isPlaying;
                }
                else {
                    _isPlaying = false;
                }

            }
            catch {
            }
            return false;
        }

        /// <summary>
        /// Refresh is needed so that HasExited reflects the process's current state; an exception
        /// is treated as not running.
        /// </summary>
        public bool IsProcessRuning() {
            try {
                if (_unityProcess != null) {
                    _unityProcess.Refresh();
                    if (!_unityProcess.HasExited) {
                        return true;
                    }
                }
            }
            catch {
            }
            return false;
        }
        public bool IsRuning() {
            try {
                return _isListening;
            }
            catch {

            }
            return false;
        }
        /// <summary>
        /// Force is not read. After a successful kill the reference is cleared, so IsProcessRuning
        /// returns false until the next launch. A process that has already exited keeps its
        /// reference.
        /// </summary>
        public async void SuspendPlay(bool Force = false) {

            try {
                if (_unityProcess != null) {
                    _unityProcess.Refresh();
                    if (!_unityProcess.HasExited) {
                        _unityProcess.Kill();
                        _unityProcess = null;
                    }
                }
            }
            catch {
            }
        }
        /// <summary>
        /// Binds loopback, moving to the next port modulo 65535 on failure, so call this before
        /// RunUnityExe reads _listenProt. Every accepted connection, including a reconnect,
        /// immediately resends the current notice.
        /// </summary>
        internal void StartListen() {

            try {
                IPAddress address = IPAddress.Parse("127.0.0.1");
                _serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint point = new IPEndPoint(address, _listenProt);
                while (true) {
                    try {
                        _serverSocket.Bind(point);
                        break;
                    }
                    catch {
                        _listenProt = (_listenProt + 1) % 65535;
                        point.Port = _listenProt;
                    }
                }

                // Backlog of one for the single player connection.
                _serverSocket.Listen(1);

                _listenThread = new Thread(() => {
                    try {
                        _isListening = true;
                        while (_isListening) {
                            try {
                                _clientSocket = _serverSocket.Accept();
                                _isConnected = true;
                                _recvThread = new Thread(() => {
                                    OnServerMessage(_clientSocket);
                                });
                                _recvThread.Start();
                                _isReceiving = true;
                                if (_curGiftNotice != null) {
                                    SceneStart(_curGiftNotice);
                                }
                                Console.WriteLine("与客户端建立了socket连接");
                            }
                            catch (Exception ex) {
                                _isConnected = false;
                                LogHelper.LogError(ex.ToString());
                            }
                            Thread.Sleep(10);
                        }
                    }
                    catch {
                        _isConnected = false;
                    }

                });
                // Background thread, so the blocking accept loop does not hold the process open.
                _listenThread.IsBackground = true;
                _listenThread.Start();
            }
            catch (Exception ex) {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// Client socket first, then the listener; the cleared flags end both loops when they next
        /// check them.
        /// </summary>
        public void StopService() {

            if (_clientSocket != null) {
                _clientSocket.Close();
                _clientSocket.Dispose();
                _clientSocket = null;
            }

            if (_serverSocket != null) {
                _serverSocket.Close();
                _serverSocket.Dispose();
                _serverSocket = null;
            }

            _isConnected = false;
            _isListening = false;
        }
        /// <summary>
        /// Kills the player and then tears down the sockets.
        /// </summary>
        public void Stop() {
            SuspendPlay();
            StopService();
        }
        /// <summary>
        /// Returns false only when there is no sync window or the exe is missing; past those checks
        /// it returns true once the work is posted. A failure inside the posted UI work is
        /// swallowed there and does not reach the caller. The old player is killed before the new
        /// one is posted.
        /// </summary>
        private bool RunUnityExe() {

            try {
                if (_chatSyncWnd == null) {
                    _chatSyncWnd = SyncWindowManager.Instance.GetSyncWindowByKey(1);
                    if (_chatSyncWnd != null) {
                        // Attached only when the chat window is first found, so there is one
                        // resize handler.
                        _chatSyncWnd.SizeChanged += (s, e) => {
                            RefreshUnityWindow();
                        };
                    }
                    else {
                        return false;
                    }
                }

                SuspendPlay(true);
                if (!File.Exists(_unityGiftPath)) {
                    return false;
                }
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {

                    try {
                        if (_unityNewWindow == null) {
                            _unityNewWindow = new SyncChromeWindow();
                            // A WindowsFormsHost is set as the window's content before the first
                            // Show.
                            System.Windows.Forms.Integration.WindowsFormsHost cPart = new System.Windows.Forms.Integration.WindowsFormsHost();
                            //support hitfifter area
                            _unityNewWindow.SetDisplayContent(cPart);
                            _unityNewWindow.SetNoActivateOption(true);
                            _unityNewWindow.SetHitFifter(true);

                            _unityNewWindow.ShowActivated = false;
                            // Kept off-screen and non-activating, so it gets an HWND without being
                            // seen or taking focus.
                            _unityNewWindow.Left = -30000;
                            _unityNewWindow.Top = -30000;

                            _unityNewWindow.Width = 340;
                            _unityNewWindow.Height = 434;

                            _unityNewWindow.Show();
                        }
                        // Read after Show, so the HWND passed to the player is non-zero.
                        _unityWindow = new System.Windows.Interop.WindowInteropHelper(_unityNewWindow).Handle;
                        {
                            var debugInfo = String.Format("{0} {1} {2} {3} {4}", _listenProt, GetParentHandle().ToString(), Win32.GetForegroundWindow().ToString(), Win32.GetFocus().ToString(), BelvaTra.Tools.DelayTaskHelp.GetTickCount64());

                            var startInfo = new ProcessStartInfo {
                                FileName = _unityGiftPath,
                                Arguments = String.Format("-parentHWND {0} {1}", _unityWindow.ToString(), _listenProt),
                                CreateNoWindow = true,
                                UseShellExecute = false,
                            };
                            _unityProcess = Process.Start(startInfo);

                            if (CenterInfo.Instance.bSetUnity3dWindow) {
                                Win32.SetParent(_unityWindow, GetParentHandle());

                                var oldStyle = Win32.GetWindowLong(_unityWindow, Win32.GWL_EXSTYLE);
                                Win32.SetWindowLong(_unityWindow, Win32.GWL_EXSTYLE, oldStyle | Win32.WS_EX_LAYERED);
                                // The & masks are applied before the | bits, so two masks are
                                // cleared and then two bits are set.
                                var iRet = Win32.SetWindowLong(_unityWindow, Win32.GWL_STYLE, Win32.GetWindowLong(_unityWindow, Win32.GWL_STYLE) & ~0x00800000 & ~0x00C00000 | unchecked((int)0x80000000) | 0x40000000);
                                LogHelper.LogError("Unity设置子窗口成功");
                            }
                            LogHelper.LogInfo("启动Unity进程");
                        }
                        LogHelper.LogError("Unity设置子窗口成功");
                        ShowUnityWindow(false);
                    }
                    catch {
                        //启动失败
                    }
                });
            }
            catch {

            }
            return true;
        }
        public IntPtr GetUnityWindow() {
            return _unityWindow;
        }

        public bool IsSocketConnected(Socket s) {
            if (!s.Connected) return false;
            // Readable with no available bytes means the peer closed the connection.
            if (s.Available == 0 && s.Poll(1000, SelectMode.SelectRead)) return false;
            return true;
        }

        /// <summary>
        /// Each Receive is decoded as one complete PcCallInfo in a 40960-byte buffer. A ready event
        /// marks playing, and an error event ends playback while keeping the process and socket for
        /// the next gift.
        /// </summary>
        void OnServerMessage(Object? cliSocket) {
            try {
                Socket socket = (Socket)cliSocket!;
                while (_isConnected) {
                    try {

                        byte[] buffer = new byte[40960];
                        if (socket.Receive(buffer) > 0) {
                            var packet = WupHelper.ByteToResp<PcCallInfo>(buffer);

                            switch (packet.evtType) {
                                case (int)MsgEvtType.EvtSceneReady: {
                                        LogHelper.LogInfo("unity资源准备完毕");
                                        OnPlayBeing();

                                        break;
                                    }
                                case (int)MsgEvtType.ErrMsg: {
                                        OnPlayFinish();
                                    }
                                    break;
                            }
                        }
                        else {
                            // Only the current socket clears _isConnected. If an older
                            // connection's thread sees its peer close after a newer connection has
                            // been accepted, the new connection stays marked connected.
                            if (socket == _clientSocket) {
                                _isConnected = false;
                            }
                            break;
                        }

                    }
                    catch (Exception ex) {
                        LogHelper.LogError(ex.ToString() ?? "");
                        break;
                    }
                }
            }
            catch (Exception ex) {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }


        /// <summary>
        /// The flag is set before the window is shown, so a PlayGift arriving now is refused as
        /// already playing; StartEvent is raised on the receive thread.
        /// </summary>
        void OnPlayBeing() {
            _isPlaying = true;
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                ShowUnityWindow();
            });
            LogHelper.LogInfo("unity开始播放");
            StartEvent?.Invoke(null);
        }
        /// <summary>
        /// Clears playing and hides the window, leaving the player connected and ready for the next
        /// SceneStart.
        /// </summary>
        void OnPlayFinish() {
            try {
                _isPlaying = false;
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    HideUnityWindow();
                });
            }
            catch {
            }
        }

        /// <summary>
        /// Runs on the caller's thread. Example: if the process is alive, connected and idle, the
        /// notice is sent directly over the existing socket. If the process is alive but not
        /// connected, IsPlaying is false and the code falls through to RunUnityExe, which kills and
        /// relaunches the player.
        /// </summary>
        public void PlayGift(UnityGiftNotice notice) {

            try {
                var bRuning = IsProcessRuning();
                if (bRuning && IsPlaying()) {
                    ErrorEvent?.Invoke("正在播放中");
                    return;
                }
                if (bRuning && _isConnected) {
                    _curGiftNotice = notice;
                    SceneStart(_curGiftNotice);
                    return;
                }

                _curGiftNotice = notice;
                if (!RunUnityExe()) {
                    ErrorEvent?.Invoke("进程运行出错");
                }
            }
            catch {

            }
        }
        /// <summary>
        /// Builds the JSON scene request from the notice and sends it as an EvtSceneStart packet
        /// over the current client socket.
        /// </summary>
        void SceneStart(UnityGiftNotice notice) {

            var param = JsonConvert.SerializeObject(new UnitySceneResource {
                arResourceId = notice.arResourceId,
                spectrum2DResourceId = notice.spectrum2DResourceId,
                type = notice.type,
                userid = notice.userId,
                pid = notice.pid,
                configs = notice.configs
            });

            var packet = new PcCallInfo { evtType = (int)MsgEvtType.EvtSceneStart, param = param };
            var senBytes = WupHelper.RespToBytes(packet);
            SendSth(senBytes);
        }
        /// <summary>
        /// Sends an EvtDrawAR packet with an empty payload over the current connection.
        /// </summary>
        void QuickUnity() {
            var packet = new PcCallInfo { evtType = (int)MsgEvtType.EvtDrawAR, param = "" };
            var senBytes = WupHelper.RespToBytes(packet);
            SendSth(senBytes);
        }
        /// <summary>
        /// Sends synchronously on the calling thread. Errors propagate: PlayGift's catch swallows
        /// them and the listener thread logs them.
        /// </summary>
        public void SendSth(byte[] bytes) {
            if (!_isConnected && _clientSocket == null) {
                return;
            }
            _clientSocket!.Send(bytes);
        }

    }
}
