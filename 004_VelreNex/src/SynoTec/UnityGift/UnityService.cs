/*
 * Starts an external Unity gift player process, hosts its window, and drives it over a loopback
 * TCP socket using Jce-encoded PcCallInfo packets. StartListen binds the socket and runs a
 * listener thread. PlayGift marshals onto the UI thread, refuses while the player process is
 * alive, stores the notice and calls RunUnityExe, which kills any previous player and launches the
 * exe with the host window handle and the listening port. When the player connects, the listener
 * thread starts a receive thread and immediately sends the stored notice through SceneStart. The
 * receive thread shows the window on a ready event and hides it on an error event. The listener
 * thread, the receive thread and the UI thread all share _clientSocket, _isConnected and
 * _curGiftNotice.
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
using System.Threading;
using BelvaTra.UI;
using System.Windows.Interop;
using BelvaTra.Tools;
using Wup;
using System.Text;
using Wup.Jce;
using VelreNex.Applet;
using Newtonsoft.Json;

namespace SynoTec.UnityGift
{
    /// <summary>
    /// Jce message exchanged with the player: tag 0 carries the event type and tag 1 an optional
    /// string payload, and ReadFrom, WriteTo and Display must keep the same tag numbers.
    /// </summary>
    public sealed class PcCallInfo : JceStruct
    {
        public int evtType;
        public string? param;
        /// <summary>
        /// The false flag reads both tags as optional, so a packet lacking a tag does not fail to
        /// decode here.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            evtType = _is.Read(evtType, 0, false);
            param = _is.Read(param, 1, false);
        }
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(evtType, 0);
            _os.Write(param, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(evtType, "lUid");
            _ds.Display(param, "param");
        }
        public PcCallInfo() {
        }
    }
    /// <summary>
    /// JSON body of the scene start request; Newtonsoft serializes these public fields under their
    /// own names, so renaming a field changes the key the player receives.
    /// </summary>
    public class UnitySceneResource
    {
        public int arResourceId;
        public int spectrum2DResourceId;
        public int type;
        public string userid;
        public long pid;
        public Dictionary<string, string> configs;
    }

    public partial class UnityService
    {
        public long _curProcessId;
        public System.Diagnostics.Process? _unityProcess;
        public long _unityProcessId;
        bool _isConnected = false;
        /// <summary>
        /// Starts as this process id modulo 65535 and is advanced by StartListen until a bind
        /// succeeds; the resulting value is the port passed to the player on its command line.
        /// </summary>
        public int _listenProt;

        Socket? _serverSocket;
        /// <summary>
        /// Holds the most recently accepted connection; each Accept replaces it, and SendSth always
        /// writes to whatever it holds at that moment.
        /// </summary>
        Socket? _clientSocket;
        bool _isListening = false;
        bool _isReceiving = false;
        Thread? _listenThread;
        Thread? _recvThread;

        System.Windows.Window? _chatSyncWnd;
        SyncChromeWindow? _unityNewWindow;

        public Action<object?>? StartEvent { get; set; }
        public Action<object?>? FinishEvent { get; set; }
        public Action<object?>? ErrorEvent { get; set; }

        IntPtr _ownWindow = IntPtr.Zero;
        IntPtr _unityWindow = IntPtr.Zero;

        public string _unityGiftPath = "";
        List<UnityGiftNotice> _giftList = new List<UnityGiftNotice>();
        object _objConnectLock = new object();

        /// <summary>
        /// Never null at start, so a connection accepted before any PlayGift still triggers
        /// SceneStart, using a default notice.
        /// </summary>
        UnityGiftNotice _curGiftNotice = new UnityGiftNotice();

        /// <summary>
        /// Uses the debug gift path only when debug mode is on and that file exists; otherwise it
        /// falls back to Unity\UnityGift.exe under the app base path. If neither file exists the
        /// path stays empty and CanRunUnity returns false. Exceptions are swallowed.
        /// </summary>
        public UnityService() {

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
                // Example: process id 70000 gives 70000 % 65535 = 4465 as the first port tried.
                this._listenProt = (int)(_curProcessId % 65535);
            }
            catch {
            }
        }
        /// <summary>
        /// Kills the player when the service is finalized, so the child does not outlive this
        /// object; failures are ignored.
        /// </summary>
        ~UnityService() {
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
        /// <summary>
        /// Caches the chat window's HWND on first non-zero result; a zero result, such as one taken
        /// before the window has a handle, is retried on the next call.
        /// </summary>
        public IntPtr GetParentHandle() {
            if (_parentHandle == IntPtr.Zero) {
                _parentHandle = new System.Windows.Interop.WindowInteropHelper(_chatSyncWnd).Handle;
            }
            return _parentHandle;
        }

        /// <summary>
        /// Refresh is required before HasExited so the cached process state is current. Only
        /// process liveness is checked, and any exception counts as not playing.
        /// </summary>
        public bool IsPlaying() {

            try {
                if (_unityProcess != null) {
                    _unityProcess.Refresh();
                    return !_unityProcess.HasExited;
                }
            }
            catch {
            }
            return false;
        }
        public bool IsRuning() {
            return _isListening;
        }
        /// <summary>
        /// Kills the player but keeps the Process reference, so IsPlaying keeps returning false
        /// through HasExited.
        /// </summary>
        public void SuspendPlay() {
            //先杀掉进程吧

            try {
                if (_unityProcess != null) {
                    _unityProcess.Refresh();
                    if (!_unityProcess.HasExited) {
                        _unityProcess.Kill();
                    }
                }
            }
            catch {
            }
        }
        /// <summary>
        /// Run this before RunUnityExe, because the launch passes _listenProt and binding here may
        /// change it.
        /// </summary>
        internal void StartListen() {

            //tcp 绑定本地连接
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
                        // Example: if port 4465 is taken, the next attempt binds 4466; the loop
                        // ends only when a bind succeeds.
                        _listenProt = (_listenProt + 1) % 65535;
                        point.Port = _listenProt;
                    }
                }

                // A backlog of one is enough because a single player process connects.
                _serverSocket.Listen(1);

                _listenThread = new Thread(() => {
                    try {
                        _isListening = true;
                        // Each pass accepts one connection and starts a dedicated receive thread
                        // for it. The stored notice is then sent so that the player's first
                        // instruction is the scene to play.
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
                // Background, so the blocking Accept loop does not keep the application alive at
                // exit.
                _listenThread.IsBackground = true;
                _listenThread.Start();
            }
            catch (Exception ex) {
                LogHelper.LogError(ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// Closes the client before the server. The cleared flags stop the receive loop and the
        /// accept loop the next time each one checks them.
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
        public void Stop() {
            SuspendPlay();
            StopService();
        }
        /// <summary>
        /// Order matters here. The old player is killed, the host chat window is resolved once, and
        /// the child window is created so its HWND exists before the exe starts. The player is then
        /// launched with that HWND and the port. Returns false if there is no sync window, the exe
        /// is missing, or anything throws.
        /// </summary>
        private bool RunUnityExe() {

            SuspendPlay();

            try {
                if (_chatSyncWnd == null) {
                    _chatSyncWnd = SyncWindowManager.Instance.GetSyncWindowByKey(1);
                    if (_chatSyncWnd != null) {
                        // Subscribed only when the chat window is first resolved, so the resize
                        // handler is attached once.
                        _chatSyncWnd.SizeChanged += (s, e) => {
                            RefreshUnityWindow();
                        };
                    }
                    else {
                        return false;
                    }
                }

                if (_unityNewWindow == null) {
                    _unityNewWindow = new SyncChromeWindow();
                    //support hitfifter area
                    _unityNewWindow.SetNoActivateOption(true);
                    _unityNewWindow.SetHitFifter(true);

                    _unityNewWindow.ShowActivated = false;
                    // Shown far off-screen and without activation, so it gets a real HWND without
                    // appearing or stealing focus.
                    _unityNewWindow.Left = -30000;
                    _unityNewWindow.Top = -30000;

                    _unityNewWindow.Width = 340;
                    _unityNewWindow.Height = 434;

                    _unityNewWindow.Show();
                }
                // Taken after Show, so the handle is non-zero.
                _unityWindow = new System.Windows.Interop.WindowInteropHelper(_unityNewWindow).Handle;

                if (!File.Exists(_unityGiftPath)) {
                    return false;
                }
                {
                    var debugInfo = String.Format("{0} {1} {2} {3} {4}", _listenProt, GetParentHandle().ToString(), Win32.GetForegroundWindow().ToString(), Win32.GetFocus().ToString(), DelayTaskHelp.GetTickCount64());

                    var startInfo = new ProcessStartInfo {
                        FileName = _unityGiftPath,
                        Arguments = String.Format("-parentHWND {0} {1}", _unityWindow.ToString(), _listenProt),
                        CreateNoWindow = true,
                        UseShellExecute = false,
                    };
                    _unityProcess = System.Diagnostics.Process.Start(startInfo);

                    // Only when the center flag is set: the window is reparented under the chat
                    // window, the layered extended style is added, and the style bits are
                    // rewritten. Because & binds tighter than |, the expression clears two masks
                    // first and then sets two bits.
                    if (CenterInfo.Instance.bSetUnity3dWindow) {
                        Win32.SetParent(_unityWindow, GetParentHandle());

                        var oldStyle = Win32.GetWindowLong(_unityWindow, Win32.GWL_EXSTYLE);
                        Win32.SetWindowLong(_unityWindow, Win32.GWL_EXSTYLE, oldStyle | Win32.WS_EX_LAYERED);
                        var iRet = Win32.SetWindowLong(_unityWindow, Win32.GWL_STYLE, Win32.GetWindowLong(_unityWindow, Win32.GWL_STYLE) & ~0x00800000 & ~0x00C00000 | unchecked((int)0x80000000) | 0x40000000);
                        LogHelper.LogError("Unity设置子窗口成功");
                    }
                    LogHelper.LogInfo("启动Unity进程");
                }

                LogHelper.LogError("Unity设置子窗口成功");
                ShowUnityWindow(false);
                return true;
            }
            catch {
                //启动失败
            }
            return false;
        }
        public IntPtr GetUnityWindow() {
            return _unityWindow;
        }
        #region SocketComm

        /// <summary>
        /// Poll reporting readable while Available is zero means the peer has closed, so that case
        /// counts as disconnected; the wait is 1000 microseconds.
        /// </summary>
        public bool IsSocketConnected(Socket s) {
            if (!s.Connected) return false;
            if (s.Available == 0 && s.Poll(1000, SelectMode.SelectRead)) return false;
            return true;
        }


        /// <summary>
        /// Treats each Receive result as one whole Jce packet in a 40960-byte buffer. A ready event
        /// starts display and an error event ends it; other event types are ignored. A zero-byte
        /// read (peer closed) or any exception ends this thread.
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
        #endregion


        /// <summary>
        /// Runs on the receive thread, so StartEvent is raised there while showing the window is
        /// handed to the UI thread.
        /// </summary>
        void OnPlayBeing() {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                ShowUnityWindow();
            });
            LogHelper.LogInfo("unity开始播放");
            StartEvent?.Invoke(null);
        }
        /// <summary>
        /// Only hides the window and leaves the player process running.
        /// </summary>
        void OnPlayFinish() {
            try {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                    HideUnityWindow();
                });
            }
            catch {
            }
        }

        /// <summary>
        /// The whole body runs on the UI thread because RunUnityExe creates a WPF window;
        /// ErrorEvent is therefore raised on the UI thread too. The notice is stored before launch
        /// and is sent when the new player connects.
        /// </summary>
        public void PlayGift(UnityGiftNotice notice) {

            try {

                BelvaTra.UI.Helper.InvokeOnUIAsync(() => {

                    if (IsPlaying()) {
                        ErrorEvent?.Invoke("正在播放中");
                        return;
                    }

                    _curGiftNotice = notice;
                    if (!RunUnityExe()) {
                        ErrorEvent?.Invoke("进程运行出错");
                    }
                });
            }
            catch {

            }
        }
        /// <summary>
        /// Copies the notice into UnitySceneResource, serializes it to JSON, and sends it as the
        /// param of an EvtSceneStart packet.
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
        /// Sends synchronously on the caller's thread. A socket error propagates to the caller: the
        /// listener thread catches and logs it, and PlayGift's catch swallows it.
        /// </summary>
        public void SendSth(byte[] bytes) {
            if (!_isConnected && _clientSocket == null) {
                return;
            }
            _clientSocket!.Send(bytes);
        }

    }
}
