using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CP.IPC;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using CP.IPC.Protocol;
using CP.Game.Model;
using Log = BelvaTra.Log;
using Logging = BelvaTra.Logging;

namespace CP.Game
{
    internal class GameApplication : System.Windows.Application
    {
        internal const Int32 WS_CHILD = 0x40000000;
        internal const Int32 WS_VISIBLE = 0x10000000;
        internal const Int32 WM_DESTROY = 0x0002;
        internal const Int32 WM_CLOSE = 0x0010;
        internal const int LOGPIXELSX = 0x58;
        internal const int LOGPIXELSY = 0x5A;
        internal const double DefaultPixelsPerInch = 96.0;


        private static bool _setDpi = true;
        private static double _dpiScaleX = 1.0;
        private static double _dpiScaleY = 1.0;

        public static readonly Int32 HDC = GameHandleCollector.RegisterType("HDC", 100, 2);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int64 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int64 dwNewLong);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int64 GetWindowLong(IntPtr hWnd, Int32 nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetParent(IntPtr hChild, IntPtr hParent);

        [DllImport("User32.dll", EntryPoint = "GetDC", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static private extern IntPtr IntGetDC(HandleRef hWnd);

        [DllImport("User32.dll", EntryPoint = "ReleaseDC", ExactSpelling = true, CharSet = CharSet.Auto)]
        static private extern int IntReleaseDC(HandleRef hWnd, HandleRef hDC);

        [DllImport("Gdi32.dll", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetDeviceCaps(HandleRef hDC, int nIndex);

        public GameProcessArgs Args { get; set; }
        public EndPoint ep { get; protected set; }

        public LiveInfo li { get; set; }

        public static IntPtr GetDC(HandleRef hWnd)
        {
            var dc = IntGetDC(hWnd);
            
            if(dc == IntPtr.Zero)
            {
                throw new Win32Exception();
            }
            
            // Each DC is registered with the handle collector and must be released through
            // ReleaseDC so the count stays balanced.
            return GameHandleCollector.Add(dc, HDC);
        }

        public static int ReleaseDC(System.Runtime.InteropServices.HandleRef hWnd, System.Runtime.InteropServices.HandleRef hDC)
        {
            // Unregistered before the native release so the collector count drops even if the
            // release fails.
            GameHandleCollector.Remove((IntPtr)hDC, HDC);
            return IntReleaseDC(hWnd, hDC);
        }

        /// <summary>
        /// The delegates are kept in fields so they stay alive while native code holds them.
        /// </summary>
        private readonly PlayerWrapper.TSCallBackDelegate _tsEvent;
        private readonly PlayerWrapper.FPSUpdateDelegate _fpsEvent;
        private readonly PlayerWrapper.VideoSizeChanged _videoSizeChangedEvent;
        private readonly PlayerWrapper.AudioDataCallback _OnAudioDataEvent;
        private readonly PlayerWrapper.VideoRequireAnIFrame _requireIFrameEvent;
        public delegate void ProtocolEventDelegate(byte[] content);
        readonly ConcurrentDictionary<Int32, ProtocolEventDelegate> _events = new ConcurrentDictionary<int, ProtocolEventDelegate>();
        private HwndSource _playerWndSource;
        private Boolean _isShutdown;
        private Int32 _counter;
        private Boolean _isLiving;

        /// <summary>
        /// The DPI is read only once per process, on the first call; later monitor or DPI changes
        /// are not picked up.
        /// </summary>
        internal static DpiScale EnSureDpiScale()
        {
            if (_setDpi)
            {
                // Cleared before the query, so if it fails the scales stay at 1.0 and no retry is
                // made.
                _setDpi = false;
                // A null window handle gives the DC of the whole screen.
                var hWnd = new HandleRef(null, IntPtr.Zero);
                //获取活动窗体的设备上下文(DC)
                IntPtr hDC = GetDC(hWnd);
                if (hDC == IntPtr.Zero)
                {
                    throw new Win32Exception();
                }
                try
                {
                    Int32 dpiX = GetDeviceCaps(new HandleRef(null, hDC), LOGPIXELSX);
                    Int32 dpiY = GetDeviceCaps(new HandleRef(null, hDC), LOGPIXELSY);
                    // For example, 144 DPI divided by 96 gives a scale of 1.5.
                    _dpiScaleX = dpiX / DefaultPixelsPerInch;
                    _dpiScaleY = dpiY / DefaultPixelsPerInch;
                }
                catch(Exception ex)
                {
                    Log.Logging.Impl.Exception("get device caps failed==>" + ex.Message);
                }
                finally
                {
                    ReleaseDC(hWnd, new HandleRef(null, hDC));
                }
            }
            return new DpiScale(_dpiScaleX, _dpiScaleY);
        }

        public GameApplication()
        {
            DumpClient.Init();
            Startup += OnStartup;
            _tsEvent += OnTSEvent;
            _fpsEvent += OnUpdatFpsEvent;
            _videoSizeChangedEvent += OnVideoSizeChangedEvent;
            _OnAudioDataEvent += OnAudioDataEvent;
            _requireIFrameEvent += OnVideoRequireAnIFrame;
        }

        private void AddProtocolAction(ProtocolID id, ProtocolEventDelegate act)
        {
            // A second handler for the same id is chained onto the existing delegate, so each
            // reconnect adds another copy and a command then runs once per connect.
            _events.AddOrUpdate((Int32)id, act, (i, acts) => acts += act);
        }

        private void OnUpdateResolution(Byte[] content)
        {
            try
            {
                var packet = JceSerialize.FromBytes<UpdateResolutionType>(content);
                if (packet == null)
                {
                    Log.Logging.Impl.Error("packet is null");
                    return;
                }

                Log.Logging.Impl.Info($"type:{packet.type},ratio:{packet.ratio}");
                PlayerWrapper.PlayerWrapper_SetVideoRatio(packet.type, packet.ratio);
            }
            catch
            {
            }
        }
        private void OnDataArrived(object sender, PipeEventArgs e)
        {
            Log.Logging.Impl.Info("on pipe data read");
            try
            {
                var ins = new Wup.Jce.JceInputStream(e.Data);
                var packet = new ProtocolPacket();
                packet.ReadFrom(ins);

                // Begin and End are exclusive bounds; any command outside them is dropped before
                // dispatch.
                if (packet.cmd <= (Int32)ProtocolID.ePID_Begin || packet.cmd >= (Int32)ProtocolID.ePID_End)
                {
                    Log.Logging.Impl.Error("invalid ipc command.");
                    return;
                }

                // Empty payloads are dropped, so handlers never see an empty buffer.
                if (packet.streamPacket == null || packet.streamPacket.Length == 0)
                {
                    Log.Logging.Impl.Error("ipc packet is null or empty.");
                    return;
                }

                if (_events.ContainsKey(packet.cmd))
                    _events[packet.cmd]?.Invoke(packet.streamPacket);
            }
            catch
            {
            }
        }
        private void OnPipeConnected(object sender, PipeConnectedEventArgs e)
        {
            Log.Logging.Impl.Info("on pipe connected");
            try
            {
                AddProtocolAction(ProtocolID.ePID_UpdateResType, OnUpdateResolution);
                AddProtocolAction(ProtocolID.ePID_StartLiveStream, OnStartLiveStream);
                AddProtocolAction(ProtocolID.ePID_EndLiveStream, OnEndLiveStream);
                AddProtocolAction(ProtocolID.ePID_SetMicphoneStatus, OnSetMicphoneStatus);
                AddProtocolAction(ProtocolID.ePID_BitrateChanged, OnBitrateChanged);
            }
            catch
            {
            }
        }
        private void OnSetMicphoneStatus(byte[] content)
        {
            try
            {
                var packet = JceSerialize.FromBytes<SetMicphoneStatus>(content);
                if (packet == null)
                {
                    Log.Logging.Impl.Error("packet is null.");
                    return;
                }

                PlayerWrapper.PlayerWrapper_SetMicCapture(packet.bIsOpen);
            }
            catch
            {
            }

        }
        private void OnEndLiveStream(byte[] content)
        {
            try
            {
                // The flag is cleared first so that shutdown never stops the live broadcast a
                // second time.
                _isLiving = false;
                PlayerWrapper.PlayerWrapper_StopLive();

            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception(ex.Message);
            }

        }
        private void OnStartLiveStream(byte[] content)
        {
            var req = JceSerialize.FromBytes<StartLiveStreamReq>(content);
            if (req == null)
            {
                Log.Logging.Impl.Error("packet is null");
                return;
            }

            // All stream names are derived from the publish name; the mix-output name gets a tick
            // suffix so each start produces a new name.
            li = new LiveInfo
            {
                sPublishStreamName = req.sStreamName,
                sClientStreamName = $"{req.sStreamName}-src",
                sCloudStreamName = Args.RoomId,
                sMixOutStreamName = $"{req.sStreamName}-smooth-mix-{DateTime.Now.Ticks}"
            };

            // The mix and repub JSON both read li, so li has to be assigned before they are built.
            string mixJson = _getMixJson();
            string repubJson = _getRepubJson();
            string configJson = _getConfigJson();
            Log.Logging.Impl.Info($"Start Live stream: sPublishStreamName:{ li.sPublishStreamName }, lLiveId:{req.lLiveId}");
            Log.Logging.Impl.Info("sClientStreamName:" + li.sClientStreamName);
            Log.Logging.Impl.Info("sCloudStreamName:" + li.sCloudStreamName);
            Log.Logging.Impl.Info("sMixOutStreamName:" + li.sMixOutStreamName);
            PlayerWrapper.PlayerWrapper_StartLive(li.sClientStreamName, req.lLiveId, mixJson, repubJson, configJson);
            // Set only after StartLive returns; if anything earlier throws, the exception escapes
            // this handler and the flag stays false.
            _isLiving = true;
        }
        private void OnBitrateChanged(byte[] content)
        {
            var packet = JceSerialize.FromBytes<BitrateChanged>(content);
            if (packet == null)
            {
                Log.Logging.Impl.Error("packet is null");
                return;
            }
            PlayerWrapper.PlayerWrapper_ReportBitrateUpdated(packet.iBitrate);
        }
        private string _getConfigJson()
        {

            var config = new JsonConfig()
            {
                business_type = 65,
            };

            var json = System.Text.Json.JsonSerializer.Serialize(config);
            return json;
        }
        private string _getRepubJson()
        {
            var repub = new JsonRepubTask()
            {
                node_type = 107,
                output_stream = new Stream()
                {
                    stream_name = li.sPublishStreamName,
                },
                input_stream_list = new List<Stream>()
                {
                    new Stream()
                    {
                        stream_name = li.sMixOutStreamName,
                    }
                },



            };
            var json = System.Text.Json.JsonSerializer.Serialize(repub);
            return json;
        }
        private string _getMixJson()
        {

            var mix = new JsonMixTask()
            {
                uid = Args.userid,
                node_type = 108,
                out_stream = new Stream()
                {
                    stream_name = li.sMixOutStreamName,
                },
                timeout_internal = 180,
                input_stream_list = new List<MixStream>()
                {
                    new MixStream()
                    {
                        // The cloud game stream is input 0 and the client source stream is input
                        // 1; mix_type tells the two apart.
                        content = li.sCloudStreamName,
                        volume = 100,
                        mix_type = 0,
                        type = "av_stream"
                    },
                    new MixStream()
                    {
                        content = li.sClientStreamName,
                        mix_type = 1,
                        type = "av_stream",
                        volume = 100,
                        z_order = 0,
                        cover_mode = 0,
                    },
                }
            };

            var json = System.Text.Json.JsonSerializer.Serialize(mix);
            return json;
        }
        private void OnPipeClosed(object sender, EventArgs e)
        {
            Log.Logging.Impl.Info("on pipe close");
            try
            {
                if (!_isShutdown)
                {
                    // Shutdown is marshalled to the UI thread because the close event can arrive
                    // on another thread; the flag is checked again there.
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        if (!_isShutdown)
                        {
                            if(_isLiving)
                            {
                                PlayerWrapper.PlayerWrapper_StopLive();
                                _isLiving = false;

                            }
                            PlayerWrapper.PlayerWrapper_StopGame();
                            PlayerWrapper.PlayerWrapper_UnInit();
                            DumpClient.UnInit();
                            base.Shutdown(0);
                            // Set after Shutdown; both this path and WM_DESTROY check it, so the
                            // teardown runs at most once.
                            _isShutdown = true;
                        }
                    });
                }
            }
            catch
            {
            }
        }

        private void CreateIPCEndPoint()
        {
            try
            {
                ep = new EndPoint(Args.pipeName, false);
                ep.CloseEvent += OnPipeClosed;
                ep.ConnectedEvent += OnPipeConnected;
                ep.ReadDataEvent += OnDataArrived;
                ep.Start();
            }
            catch
            {
            }
        }

        private void SendProcessMessage(ProtocolID id, byte[] body)
        {
            try
            {
                var packet = new ProtocolPacket()
                {
                    cmd = (Int32)id,
                    streamPacket = body,
                };

                // While the pipe is disconnected, messages are dropped rather than queued.
                if (ep.IsConnected)
                {
                    ep.AsyncSend(JceSerialize.ToBytes(packet));
                }
            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception("send process message failed==>" + ex.Message);
            }
        }

        void OnTSEvent(IntPtr data, Int32 len)
        {
            try
            {
                if (data == IntPtr.Zero)
                    return;
                Log.Logging.Impl.Info("on ts event.");

                // len comes from native code and must not be negative; Marshal.Copy then copies
                // exactly that many bytes.
                var buffer = new Byte[len];
                Marshal.Copy(data, buffer, 0, len);
                SendProcessMessage(ProtocolID.ePID_SendTsEvent, buffer);
            }
            catch
            {
            }
        }

        void OnUpdatFpsEvent(UInt32 _fps)
        {
            try
            {
                Log.Logging.Impl.Info("on fps event.");
                var packet = new UpdateFPSPacket
                {
                    fps = _fps,
                };
                SendProcessMessage(ProtocolID.ePID_SendFPSEvent, JceSerialize.ToBytes(packet));
            }
            catch
            {
            }
        }

        void OnVideoSizeChangedEvent(UInt32 top_, UInt32 left_, UInt32 width_, UInt32 height_)
        {
            try
            {
                Log.Logging.Impl.Info("on video size changed event.");
                var packet = new VideoSizeChanged
                {
                    top = top_,
                    left = left_,
                    width = width_,
                    height = height_,
                };
                SendProcessMessage(ProtocolID.ePID_VideoSizeChanged, JceSerialize.ToBytes(packet));
            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception("send process message failed==>" + ex.Message);
            }
        }

        void OnAudioDataEvent(UInt64 streamId_)
        {
            try
            {
                // Only the first two audio-data events are forwarded; the counter never resets.
                if (Interlocked.Increment(ref _counter) <= 2)
                {
                    var packet = new AudioDataChanged
                    {
                        streamId = streamId_
                    };
                    SendProcessMessage(ProtocolID.ePID_AudioDataChanged, JceSerialize.ToBytes(packet));
                    Log.Logging.Impl.Info("on audio data event.");
                }
            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception("send process message failed==>" + ex.Message);
            }
        }

        void OnVideoRequireAnIFrame(UInt64 streamId_)
        {
            try
            {
                var packet = new VideoRequireAnIFrame
                {
                    StreamId = streamId_
                };
                SendProcessMessage(ProtocolID.ePID_VideoRequireAnIFrame, JceSerialize.ToBytes(packet));
                Log.Logging.Impl.Info("on video require an IFrame.");
            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception("send video require an IFrame failed==>" + ex.Message);
            }
        }

        IntPtr ApplicationMessageFilter(IntPtr hWnd, Int32 message, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            switch (message)
            {

                case WM_DESTROY:
                    // Destroying the player window triggers the same teardown as a pipe close.
                    if (!_isShutdown)
                    {
                        if (_isLiving)
                        {
                            PlayerWrapper.PlayerWrapper_StopLive();
                            _isLiving = false;

                        }
                        PlayerWrapper.PlayerWrapper_StopGame();
                        PlayerWrapper.PlayerWrapper_UnInit();
                        DumpClient.UnInit();
                        base.Shutdown(0);
                        _isShutdown = true;
                    }
                    break;
                case WM_CLOSE:
           
                    break;
            }


            return default(IntPtr);
        }

        private void CreateWindow(IntPtr parent, Int32 w, Int32 h)
        {
            try
            {
                var scale = EnSureDpiScale();
                // The requested size is in 96-DPI units and is scaled to physical pixels, so 800
                // at 1.5 becomes 1200.
                var rw = w * scale.DpiScaleX;
                var rh = h * scale.DpiScaleY;

                HwndSourceParameters sourceParams = new HwndSourceParameters("PlayerWnd")
                {
                    WindowStyle = (Int32)(WS_CHILD | WS_VISIBLE),
                    PositionX = 0,
                    PositionY = 0,
                    ParentWindow = parent,
                    Width = (Int32)rw,
                    Height = (Int32)rh,
                    AdjustSizingForNonClientArea = true,
                    HwndSourceHook = ApplicationMessageFilter,
                };

                _playerWndSource = new HwndSource(sourceParams)
                {
                    CompositionTarget =
                    {
                        BackgroundColor = System.Windows.Media.Brushes.OldLace.Color
                    }
                };

                {
                    // These handlers only log; a DPI change does not resize the window.
                    _playerWndSource.DpiChanged += (sender, args) =>
                    {
                        Log.Logging.Impl.Info("on dpi changed");
                    };

                    _playerWndSource.SizeToContentChanged += (sender, args) =>
                    {
                        Log.Logging.Impl.Info("on content changed");
                    };
                }

                {
                    TSDBReportHelper.GameLifeSpanStatusReport(Args.gameID, Args.reportSession, Args.TransferIp, Args.Recovery, (Int32)DbReport_LifeSpanStatus.Start, StartResult.Zenterix_StartGameRst_Success, Args.userid, Args.debugEnv, Args.RoomId, Args.ServerIp, "");
                    // Init has to precede the callback registrations and StartGame.
                    PlayerWrapper.PlayerWrapper_Init(_playerWndSource.Handle, _playerWndSource.Handle, false, Args.ua);
                    PlayerWrapper.PlayerWrapper_SetVideoRequireAnIFrameFun(_requireIFrameEvent);
                    PlayerWrapper.PlayerWrapper_SetTSCallBackFun(_tsEvent);
                    PlayerWrapper.PlayerWrapper_SetFPSUpdateEvent(_fpsEvent);
                    PlayerWrapper.PlayerWrapper_SetVideoSizeChanged(_videoSizeChangedEvent);
                    PlayerWrapper.PlayerWrapper_SetOnAudioDataFun(_OnAudioDataEvent);
                    PlayerWrapper.PlayerWrapper_StartGame(Args.userid, Args.SessionId, Args.RoomId, "", 0, 0, Args.appid, PlayerWrapper.YCMEDIA_C_LoginMode_ExtraLowlatency, Args.gameID, Args.gameType, Args.debugEnv, Args.iCodeRateType.ToString());
                    PlayerWrapper.PlayerWrapper_ReportBitrateUpdated(Args.bitrate);
                    PlayerWrapper.PlayerWrapper_SetVideoRatio(Args.ResType, Args.ratio);
                }
            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception(ex.Message);
            }
        }

        private void OnStartup(object sender, StartupEventArgs e)
        {
            try
            {
#if DEBUG
                MessageBox.Show("");
#endif
                Logging.LoggingImpl.Impl.UseLog4NetLogging("ZenterixCloudGame", "");
                // The whole process configuration comes from the first command-line argument; if
                // there are no arguments, the index throws and the catch below only logs it.
                var args = JceSerialize.FromString<GameProcessArgs>(e.Args[0]);
                if (args == null)
                {
                    // If the arguments cannot be parsed, the process exits before the pipe or
                    // window is created.
                    Shutdown(0);
                    return;
                }

                this.Args = args;
                // The pipe endpoint is started before the window, so commands may arrive before
                // the player is initialized.
                CreateIPCEndPoint();
                CreateWindow((IntPtr)this.Args.host, (Int32)this.Args.width, (Int32)this.Args.height);
            }
            catch (Exception ex)
            {
                Log.Logging.Impl.Exception("start game process failed==>" + ex.Message);
            }
        }
    }

}
