/*
 * Plays a video stream inside this user control and keeps a separate VideoToolWindow lying over
 * the video area. A ProcessManager is tied to the handle of QtClientPanel in the constructor and
 * shared with HomePageVm. Play builds a StreamInfo from the view model, the login state and the
 * chosen stream and passes it to DoBegin, while Stop, Pause and NoticeVolume call straight through
 * to the same manager. The tool window is created the first time VideoGrid becomes visible. It is
 * moved when the host window moves or changes DPI, and resized to a centred 16:9 box when the grid
 * resizes.
 */
using System;
using Zenterix.HomePage.Model;
using Zenterix.HomePage.VideoFunc;
using QuaneRex;
using Zenterix.HomePage.ViewModel;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Report;
using static BelvaTra.Report.EntryRoomQuality;
using BelvaTra.UI.Wnd;

namespace Zenterix.HomePage
{
    public partial class VideoLayout : UserControl
    {
        /// <summary>
        /// Null until VideoGrid first becomes visible; after that the same window is shown and
        /// hidden again, and the size and position helpers check for null before using it.
        /// </summary>
        public VideoToolWindow videoToolWindow;
        /// <summary>
        /// One manager per control; the same instance is stored in HomePageVm, so the view model
        /// and this control drive one player.
        /// </summary>
        ProcessManager processMgr = new ProcessManager();
        /// <summary>
        /// Device pixels per DIP, starting at 1 until Loaded reads the real value; W_DpiChanged
        /// compares new values against it.
        /// </summary>
        private double _dpiScale = 1;

        public VideoLayout()
        {
            InitializeComponent();

            DataContext = HomePageVm.Instance;

            this.Loaded += VideoLayout_Loaded;
            this.Unloaded += VideoLayout_Unloaded;

            // The panel handle is given to the manager before any playback starts, so DoBegin
            // already has a target window.
            processMgr.hClientWnd = QtClientPanel.Handle;
            processMgr.EventDisConnected += ProcessMgr_EventDisConnected;
            processMgr.EventVideoBuffer += ProcessMgr_EventVideoBuffer;
            HomePageVm.Instance._processManager = processMgr;
            // The handler is attached to VideoGrid rather than the control, so the tool window
            // follows the grid's visibility.
            VideoGrid.IsVisibleChanged += VideoLayout_IsVisibleChanged;
            // Registers OnCallVoiceMuteNotice for signal 1200000, with a condition that is true
            // only while this control is visible.
            BelvaTra.Net.NetService.Instance.RegisterSignal(1200000, OnCallVoiceMuteNotice, () => IsVisible == true);
        }

        #region 界面回调
        private void VideoLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bVisible = (bool)e.NewValue;
                if (bVisible)
                {
                    HomePageVm.Instance.IsUiShow = true;

                    // The window is created only once, sized from the grid's current actual size;
                    // later shows reuse it.
                    if (videoToolWindow == null)
                    {
                        videoToolWindow = new VideoToolWindow
                        {
                            Width = VideoGrid.ActualWidth,
                            Height = VideoGrid.ActualHeight
                        };
                    }
                    // Reset to -1 in both the show and the hide branch.
                    HomePageVm.Instance.iAutoSwitchStreamAfterLogin = -1;

                    // Owner is set only when the control is in a window; a null result leaves the
                    // tool window without an owner.
                    Window relatedOwner = Window.GetWindow(this);
                    if (relatedOwner != null)
                        videoToolWindow.Owner = relatedOwner;
                    UpdateToolWindowPosition();
                    videoToolWindow.Show();
                }
                else
                {
                    HomePageVm.Instance.IsUiShow = false;
                    HomePageVm.Instance.iAutoSwitchStreamAfterLogin = -1;

                    // The play/pause command runs only when the view model reports a live room and
                    // the play button is not visible.
                    if (HomePageVm.Instance.IsLiving &&
                        !HomePageVm.Instance.bPlayBtnVisible)
                    {
                        HomePageVm.Instance.PlayAndPauseStreamCmd.Execute(null);
                    }

                    processMgr.ExitAllOrderBroadcastGroup();
                    processMgr.UnRegisterSensitiveMute();

                    if (videoToolWindow != null)
                    {
                        videoToolWindow.Hide();
                        // The owner is cleared after hiding and set again on the next show.
                        videoToolWindow.Owner = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // Runs even if the handler throws, so WaitUiCreate is signalled after every
                // visibility change, whether the grid is shown or hidden.
                HomePageVm.Instance.WaitUiCreate.Set();
            }
        }

        private void VideoLayout_Loaded(object sender, RoutedEventArgs e)
        {
            // Handlers go on the host window, not the control; if the control has no window yet,
            // nothing is attached.
            var window = Window.GetWindow(this);
            if (window is null)
                return;

            _dpiScale = DPIHelper.GetDpiFromVisual(this);
            window.LocationChanged += W_LocationChanged;
            window.DpiChanged += W_DpiChanged;
        }

        private void VideoLayout_Unloaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window is null)
                return;

            // Removes the same handlers added in Loaded, so the host window stops calling into
            // this control once it is unloaded.
            window.LocationChanged -= W_LocationChanged;
            window.DpiChanged -= W_DpiChanged;
        }

        private void W_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            // The 0.0001 tolerance ignores floating-point noise; a real change such as 1.0 to 1.5
            // updates the scale and moves the tool window.
            if (Math.Abs(e.NewDpi.PixelsPerDip - _dpiScale) > 0.0001)
            {
                _dpiScale = e.NewDpi.PixelsPerDip;
                UpdateToolWindowPosition();
            }
        }

        private void W_LocationChanged(object sender, EventArgs e)
        {
            UpdateToolWindowPosition();
        }

        private void QtFormsHost_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Every size change of the host sends message code 5 to the manager.
            processMgr.NoticeWindowMessage(5);
        }

        #endregion

        #region 视频引擎回调

        private void ProcessMgr_EventVideoBuffer(object sender, EventArgs e)
        {
            try
            {
                // The buffer result arrives as the sender; the EventArgs are not used.
                VideoBufferReq videoBuf = sender as VideoBufferReq;
                if (videoBuf is null)
                {
                    LogHelper.LogError($"sender is not VideoBufferReq");
                    return;
                }
                LogHelper.LogInfo($"ProcessMgr_EventVideoBuffer arrive, videoBuf.iRet = {videoBuf.iRet}");

                // ShowChangeLine becomes true only when iRet is exactly 1; any other value turns
                // it off.
                HomePageVm.Instance.ShowChangeLine = videoBuf.iRet == 1;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                // The engine is switched with code 4 only while the room is live and this control
                // is visible; exceptions are dropped here.
                if (HomePageVm.Instance.IsLiving && IsVisible)
                {
                    processMgr.ChangeVideoEngine(4);
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion

        public void Play(VideoStartInfo videoInfo, VideoStreamItem streamItem,
            string sContext, int iSituation)
        {
            try
            {
                // A missing URL, stream item or video info, or a hidden control, is reported with
                // step cStepInvalidUIArg and zero values, and nothing is sent to the manager.
                if (videoInfo == null ||
                    string.IsNullOrEmpty(videoInfo.flv_url) ||
                    streamItem == null || !IsVisible)
                {
                    EntryRoomToViewVideoStep step = EntryRoomToViewVideoStep.cStepInvalidUIArg;
                    EntryRoomQuality.HomepageViewVideoQuality(step, 0, sContext, "", 0, "pc.hypcexe.kiwi.entryroom.qs2");
                    return;
                }

                // Logged-in users play under their own uid; otherwise the anonymous uid is used.
                long lUid = FXService.Instance.bLogined ?
                    FXService.Instance.lUid :
                    FXService.Instance.lAnonymousUid;

                // Room ids and the user's bitrate choices come from the view model, the URL, codec
                // and rate from videoInfo, and the line data from streamItem; iIsUseZenterixStream
                // and iLoginMode are both 1 only when LineIndex is 4.
                StreamInfo streamInfo = new StreamInfo()
                {
                    lPid = HomePageVm.Instance.lPid,
                    lUid = lUid,
                    lTid = HomePageVm.Instance.lLastLivingTid,
                    lSid = HomePageVm.Instance.lLastLivingSid,
                    sNick = HomePageVm.Instance.sNick,

                    sFlvUri = videoInfo.flv_url,
                    sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix,
                    sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode,
                    iCurLine = streamItem.LineIndex,
                    bIsH265 = videoInfo.is_h265,
                    iCurRate = videoInfo.rate,
                    iLiveRate = streamItem.LiveRate,

                    vFlvIPList = streamItem.StreamInfo.vFlvIPList,
                    vP2pIPList = streamItem.StreamInfo.vP2pIPList,
                    sStreamName = streamItem.StreamInfo.sStreamName,
                    iIsP2PSupport = streamItem.StreamInfo.iIsP2PSupport,
                    sP2PUrl = streamItem.StreamInfo.sP2pUrl,
                    sP2PUrlSuffix = streamItem.StreamInfo.sP2pUrlSuffix,
                    sP2PAntiCode = streamItem.StreamInfo.sP2pAntiCode,
                    lFreeFlag = streamItem.StreamInfo.lFreeFlag,
                    iIsHEVCSupport = streamItem.StreamInfo.iIsHEVCSupport,

                    sRspFlvAntiCode = videoInfo.rsp_flv_anticode,

                    iHEVCBitRate = streamItem.MultiStreamInfo.iHEVCBitRate,
                    sContext = sContext,
                    iIsUseZenterixStream = streamItem.LineIndex == 4 ? 1 : 0,
                    iLoginMode = streamItem.LineIndex == 4 ? 1 : 0,
                    mpExtArgs = streamItem.StreamInfo.mpExtArgs,
                    iUserBehavior = HomePageVm.Instance.iUserBehavior,
                    iSituation = iSituation,
                    iScene = 1,
                    iCompatibleFlag = streamItem.MultiStreamInfo.iCompatibleFlag,
                    iLastUserSelectBitRate = HomePageVm.Instance._iLastUserSelectBitRate,
                    iDefaultBitRateFromServer = HomePageVm.Instance._iDefaultBitRateFromServer,
                };

                // The pid is checked only after the StreamInfo is built; a zero or negative pid is
                // logged with tid and sid, and playback is skipped.
                if (streamInfo.lPid <= 0)
                {
                    LogHelper.LogInfo($"Play Video Args Exception: Pid={streamInfo.lPid}, Tid={streamInfo.lTid}, Sid={streamInfo.lSid}");
                    return;
                }

                // The current UI volume is passed in, so playback starts at the level the user
                // last set.
                int iVolume = HomePageVm.Instance.iVolumeValue;

                processMgr.DoBegin(iVolume, streamInfo);
            }
            catch (Exception)
            {

            }
        }

        public void Stop()
        {
            // Stop always sends code 2.
            processMgr.Stop(2);
        }

        public void Pause()
        {
            processMgr.Pause();
        }

        public void NoticeVolume(int iVolume)
        {
            processMgr.Volume(iVolume);
        }

        private void VideoGrid_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateVideoToolWindowSize();
        }

        private void UpdateToolWindowPosition()
        {
            if (!VideoGrid.IsVisible || videoToolWindow == null)
            {
                LogHelper.LogError(
                    $"VideoGrid.IsVisible is {VideoGrid.IsVisible}, VideoToolWindow {videoToolWindow == null}");
                return;
            }

            try
            {
                System.Windows.Point location = new System.Windows.Point(0, 0);

                // This is the grid's top-left corner in screen coordinates; PointToScreen returns
                // device pixels, which are passed to UpdatePos unchanged.
                double x = this.VideoGrid.PointToScreen(location).X;
                double y = this.VideoGrid.PointToScreen(location).Y;

                videoToolWindow.UpdatePos(x, y);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 更新视频工具窗口大小
        /// </summary>
        public void UpdateVideoToolWindowSize()
        {
            if (videoToolWindow == null)
            {
                LogHelper.LogError("VideoToolWindow is null");
                return;
            }

            try
            {
                // The usable area reserves 60 units of height and 160 of width from MainGrid.
                double pageHeight = MainGrid.ActualHeight - 60;
                double pageWidth = MainGrid.ActualWidth - 160;

                double proporHeight = pageHeight * 16 / 9;
                double proporWidth = pageWidth * 9 / 16;
                double w;
                double h;
                // Picks the largest 16:9 box that fits. For a 1280x780 grid the page is 1120x720,
                // proporHeight is 1280 and 1120 < 1280, so the box is 1120x630. For 1600x780 the
                // page is 1440x720 and 1440 >= 1280, so the box is 1280x720.
                if (pageWidth < proporHeight)
                {
                    w = pageWidth;
                    h = proporWidth;
                }
                else
                {
                    w = proporHeight;
                    h = pageHeight;
                }

                // The margins centre the box. For 1280x780 with a 1120x630 box, this gives 80 on
                // each side and 75 at the top and bottom.
                double widthabs = (MainGrid.ActualWidth - w) / 2;
                double heightabs = (MainGrid.ActualHeight - h) / 2;
                VideoGrid.Margin = new Thickness(widthabs, heightabs, widthabs, heightabs);
                // The side buttons sit in the middle of the horizontal margin, using half of it on
                // each side.
                btnSwitchLiveLeft.Margin = new Thickness(widthabs / 2, 0, widthabs / 2, 0);
                btnSwitchLiveRight.Margin = new Thickness(widthabs / 2, 0, widthabs / 2, 0);
                videoToolWindow.UpdateSize(w, h);

                // The position is updated after the size because the new margin moves the grid's
                // origin on screen.
                UpdateToolWindowPosition();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
