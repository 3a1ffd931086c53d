/*
 * Hosts an external video player process inside a WPF control and drives it through one
 * ProcessManager bound to the QtClientPanel window handle. Play assembles a StreamInfo from the
 * home-page view model singleton, the login state and the chosen stream item, then hands it with
 * the current volume to DoBegin. Stop, Pause, volume changes and host resizes are passed straight
 * to the same manager. When the manager reports a disconnect, it is told to change video engine,
 * but only while the home page is loaded and its first-screen layout is visible.
 * VolumeInputCapture separately binds the Up and Down keys to volume callbacks between its Start
 * and Stop calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Zenterix.CommData;
using Zenterix.MsgBusLib.GlobalEventDef;
using Zenterix.RoomProtocal;
using Zenterix.Utils;
using Zenterix.Utils.SimpleUI.SubWindow;
using Zenterix.ViewFrame.HomePageEx.Model;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using QuaneRex;
using Action = System.Action;
using Zenterix.ViewFrame.HomePageEx.VideoFunc;
using Zenterix.PlayerModel.Input;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// VideoControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoControl
    {
        /// <summary>
        /// Created with the control, so every method below talks to this single instance.
        /// </summary>
        private ProcessManager processMgr = new ProcessManager();
        public VideoControl()
        {
            this.InitializeComponent();
            // The handle is read after InitializeComponent, because QtClientPanel only exists once
            // the XAML has been loaded.
            processMgr.hClientWnd = QtClientPanel.Handle;
            processMgr.EventDisConnected += new System.EventHandler(this.ProcessMgr_EventDisConnected);
            processMgr.EventVideoBuffer += new System.EventHandler(this.ProcessMgr_EventVideoBuffer);
        }

        void ProcessMgr_EventVideoBuffer(object sender, EventArgs e)
        {
        }

        void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                var vm = HomePageExViewModel.Instance();
                // Any other view-model state ignores the disconnect, and exceptions are swallowed
                // so a failing engine switch cannot escape the event handler.
                if (vm.bLoaded && vm.bFristScreenLayoutVisbile)
                {
                    this.processMgr.ChangeVideoEngine();
                }
            }
            catch (Exception)
            {//出现异常时吞掉
            }
        }

        public void Play(VideoStartInfo videoInfo, VideoStreamItem streamItem)
        {
            try
            {
                // Bad input returns before the process manager is touched, so nothing already
                // running is stopped or restarted.
                if (videoInfo == null || string.IsNullOrEmpty(videoInfo.flv_url) || streamItem == null)
                {
                    return;
                }
                var centerInfo = MsgBus.CenterInfo.Instance();
                // A logged-in user plays under their own uid; otherwise the anonymous login uid is
                // used.
                long lUid = centerInfo.bLogined ? centerInfo.UserId(false).lUid : centerInfo.lAnonymousLoginUid;
                StreamInfo playVideoInfo = new StreamInfo();
                playVideoInfo.lPid = HomePageExViewModel.Instance().lPid;
                playVideoInfo.lUid = lUid;
                playVideoInfo.lTid = HomePageExViewModel.Instance().lTid;
                playVideoInfo.lSid = HomePageExViewModel.Instance().lSid;
                playVideoInfo.sNick = HomePageExViewModel.Instance().sNick;
                playVideoInfo.sFlvUri = videoInfo.flv_url;
                playVideoInfo.sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix;
                playVideoInfo.sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode;
                playVideoInfo.iCurLine = streamItem.LineIndex;
                playVideoInfo.bIsH265 = videoInfo.is_h265;
                playVideoInfo.iCurRate = videoInfo.rate;
                playVideoInfo.iLiveRate = streamItem.LiveRate;
                playVideoInfo.sStreamName = streamItem.StreamInfo.sStreamName;
                //返回P2P播放地址
                playVideoInfo.iIsP2PSupport = streamItem.StreamInfo.iIsP2PSupport;
                playVideoInfo.sP2PUrl = streamItem.StreamInfo.sP2pUrl;
                playVideoInfo.sP2PUrlSuffix = streamItem.StreamInfo.sP2pUrlSuffix;
                playVideoInfo.sP2PAntiCode = streamItem.StreamInfo.sP2pAntiCode;
                playVideoInfo.lFreeFlag = streamItem.StreamInfo.lFreeFlag;
                playVideoInfo.iIsHEVCSupport = streamItem.StreamInfo.iIsHEVCSupport;
                playVideoInfo.sRspFlvAntiCode = videoInfo.rsp_flv_anticode;

                playVideoInfo.iHEVCBitRate = -1;

                // A non-positive pid is treated as invalid arguments. For example, with lPid = 0 a
                // log reading "Pid=0, Tid=…, Sid=…" is posted and DoBegin is never called.
                if (playVideoInfo.lPid <= 0)
                {
                    Zenterix.MessageBus.CmdLog.TafLog log = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Play Video Args Exception: Pid={0}, Tid={1}, Sid={2}",
                playVideoInfo.lPid,
                playVideoInfo.lTid,
                playVideoInfo.lSid), true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(log);
                    return;
                }

                // The starting volume comes from the view model, so a new stream opens at the
                // volume the page currently shows.
                int defaultVol = HomePageExViewModel.Instance().iVolumeValue;

                this.processMgr.DoBegin(defaultVol, playVideoInfo);
            }
            catch (Exception)
            {// 出现异常时吞掉
            }
        }

        public void Stop()
        {
            this.processMgr.Stop(2);
        }

        public void Pause()
        {
            this.processMgr.Pause();
        }

        public void NoticeVolume(int iVolume)
        {
            this.processMgr.Volume(iVolume);
        }


        /// <summary>
        /// Every size change of the host is forwarded to the manager as a window message.
        /// </summary>
        private void QtFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.processMgr.NoticeWindowMessage(5);
        }
    }

    /// <summary>
    /// Maps the Up and Down key gestures to the VolumeUp and VolumeDown callbacks while capture is
    /// active.
    /// </summary>
    internal class VolumeInputCapture
    {
        private readonly InputCapture _inputCapture = new InputCapture();
        /// <summary>
        /// Guards against double registration: calling Start twice adds the bindings once, and Stop
        /// without an active capture does nothing.
        /// </summary>
        private bool _isCaptured;


        public Action VolumeUp { get; set; }

        public Action VolumeDown { get; set; }


        public void Start()
        {
            // In minimized video mode no keys are bound and the flag stays false, so a later Stop
            // has nothing to clear.
            if (MsgBus.CenterInfo.Instance().bMinVideoMode)
            {
                return;
            }
            if (_isCaptured)
            {
                return;
            }

            _isCaptured = true;
            SetCapture();
        }


        public void Stop()
        {
            if (!_isCaptured)
            {
                return;
            }

            ClearCapture();
            _isCaptured = false;
        }


        private void SetCapture()
        {
            _inputCapture.AddCapture(new KeyBinding(new RelayCommand(OnVolumeUpCommand), new KeyGesture(Key.Up)));
            _inputCapture.AddCapture(new KeyBinding(new RelayCommand(OnVolumeDownCommand), new KeyGesture(Key.Down)));
        }


        private void OnVolumeDownCommand()
        {
            // If no callback is assigned, the key press is simply ignored.
            VolumeDown?.Invoke();
        }


        private void OnVolumeUpCommand()
        {
            VolumeUp?.Invoke();
        }


        private void ClearCapture()
        {
            // Removes every binding held by this private InputCapture, and only this class adds
            // bindings to it.
            _inputCapture.ClearAll();
        }
    }
}
