using Zenterix.HomePage.Model;
using Zenterix.HomePage.VideoFunc;
using Zenterix.HomePage.ViewModel;
using BelvaTra.FXClasses.Jce;
using BelvaTra.FXClasses.UIServices.UIElements;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Thread;
using Wup.Jce;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePage
{
    public partial class VideoLayout : UserControl
    {
        #region Fields

        /// <summary>
        /// The external player draws into the embedded panel, whose handle is given to the manager
        /// before any playback begins.
        /// </summary>
        private ProcessManager processMgr = new ProcessManager();

        public VideoToolWindow videoToolWindow;

        private double _dpiScale = 0.0f;  
        #endregion Fields

        #region Constructors

        public VideoLayout()
        {
            InitializeComponent();
            DataContext = HomePageVm.Instance;

            this.Loaded += VideoLayout_Loaded;
            this.Unloaded += VideoLayout_Unloaded;

            videoToolWindow = new VideoToolWindow();

            //纳入管理进程
            processMgr.hClientWnd = QtClientPanel.Handle;
            processMgr.EventDisConnected += ProcessMgr_EventDisConnected;
            processMgr.EventVideoBuffer += ProcessMgr_EventVideoBuffer;
            // The view model drives playback through this same manager instance.
            HomePageVm.Instance._processManager = processMgr;

            VideoGrid.IsVisibleChanged += VideoLayout_IsVisibleChanged;

            //VoiceMute notice
            NetService.Instance.RegisterSignal(1200000,
                OnCallVoiceMuteNotice, () => IsVisible == true);
        }


        private void OnCallVoiceMuteNotice(List<byte> vData)
        {
            try
            {
                var stream = new JceInputStream(vData.ToArray());
                var info = new ZENTERIX.VoiceMuteJsonInfo();
                info.ReadFrom(stream);

                processMgr.NoticeVoiceMute(info.sMuteInfo);
                LogHelper.LogInfo("kSecPackTypeMuteInfoNotice is received. sMuteInfo: " + info.sMuteInfo);
            }
            catch
            {

            }

        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The tool window is closed and dropped when unloaded; handlers that touch it afterwards
        /// will meet a null reference.
        /// </summary>
        private void VideoLayout_Unloaded(object sender, RoutedEventArgs e)
        {
            videoToolWindow.Close();
            videoToolWindow = null;
        }

        /// <summary>
        /// Showing gives the tool window an owner before it is placed and shown; hiding pauses a
        /// playing stream (when the play button is not visible) and clears the owner.
        /// </summary>
        private void VideoLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if ((bool)e.NewValue)
                {
                    HomePageVm.Instance.IsUiShow = true;
                    var w = Window.GetWindow(this);
                    if (w != null)
                    {
                        videoToolWindow.Owner = w;
                    }
                    UpdateVideoPos();

                    videoToolWindow.Show();
                }
                else
                {
                    //首页轮播时隐藏时需要暂停视频
                    HomePageVm.Instance.IsUiShow = false;
                    videoToolWindow.Hide();
                    if (HomePageVm.Instance.IsLiving && !HomePageVm.Instance.bPlayBtnVisible)
                    {
                        HomePageVm.Instance.PlayAndPauseStreamCmd.Execute(null);
                    }
                    processMgr.UnRegisterSensitiveMute();

                    videoToolWindow.Owner = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Signalled whatever happened above, so anything waiting on UI creation is
                // released even if this handler failed.
                HomePageVm.Instance.WaitUiCreate.Set();
            }

        }

        private void VideoLayout_Loaded(object sender, RoutedEventArgs e)
        {
            Window w = Window.GetWindow(this);
            if (w != null)
            {
                w.LocationChanged += W_LocationChanged;
                videoToolWindow.Owner = w;
                // Repositions only when the pixels-per-dip actually changes by more than 1e-4.
                w.DpiChanged += (object o, DpiChangedEventArgs args) =>
                {
                    if (Math.Abs(args.NewDpi.PixelsPerDip - _dpiScale) > 1e-4)
                    {
                        _dpiScale = args.NewDpi.PixelsPerDip;
                        UpdateVideoPos();
                    }
                };
            }
        }

        private void W_LocationChanged(object sender, EventArgs e)
        {
            UpdateVideoPos();
        }

        private void QtFormsHost_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // WM_SIZE
            processMgr.NoticeWindowMessage(5);
        }

        private void ProcessMgr_EventVideoBuffer(object sender, EventArgs e)
        {
            try
            {
                var videoBuf = sender as QuaneRex.VideoBufferReq;
                if (videoBuf == null)
                {
                    LogHelper.LogError("sender is not VideoBufferReq");
                    return;
                }
                LogHelper.LogInfo($"ProcessMgr_EventVideoBuffer arrive, videoBuf.iRet = {videoBuf.iRet}");
                // A return code of 1 shows the line-switch tip; any other value hides it.
                HomePageVm.Instance.ShowChangeLine = videoBuf.iRet == 1;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //mgr 进程消息处理
        private void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                //播放中断开时切换视频引擎
                if (HomePageVm.Instance.IsLiving && IsVisible)
                {
                    // If the player process drops out during visible playback, it is restarted
                    // with engine 4.
                    processMgr.ChangeVideoEngine(4);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Play(VideoStartInfo videoInfo, VideoStreamItem streamItem, string sContext, int iSituation)
        {
            try
            {
                // Missing stream data or a hidden control stops here, with the failure reported as
                // a quality step.
                if (videoInfo == null || string.IsNullOrEmpty(videoInfo.flv_url) || streamItem == null || !IsVisible)
                {
                    EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.kHandleVideoStartInfo,
                        0, sContext, "", 0, "pc.hypcexe.kiwi.entryroom.qs2");
                    return;
                }

                // Signed-in users play under their own uid, others under the anonymous uid.
                long Uid = BelvaTra.FXService.Instance.bLogined ? BelvaTra.FXService.Instance.lUid : BelvaTra.FXService.Instance.lAnonymousUid;
                QuaneRex.StreamInfo streamInfo = new QuaneRex.StreamInfo
                {
                    lPid = HomePageVm.Instance.lPid,
                    lUid = Uid,
                    lTid = HomePageVm.Instance.lTid,
                    lSid = HomePageVm.Instance.lSid,
                    sNick = HomePageVm.Instance.sNick,
                    sFlvUri = videoInfo.flv_url,
                    sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix,
                    sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode,
                    iCurLine = streamItem.LineIndex,
                    bIsH265 = videoInfo.is_h265,
                    iCurRate = videoInfo.rate,
                    iLiveRate = streamItem.LiveRate,
                    vFlvIPList = streamItem.StreamInfo.vFlvIPList, //list
                    vP2pIPList = streamItem.StreamInfo.vP2pIPList, //list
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
                    iIsUseZenterixStream = streamItem.LineIndex == 4 ? 1 : 0, //是否是虎牙线路 4的时候为虎牙
                    iLoginMode = streamItem.LineIndex == 4 ? 1 : 0, //是否是虎牙线路 4的时候为虎牙
                    mpExtArgs = streamItem.StreamInfo.mpExtArgs,
                    //点击播放，进房间，QT核心添加统计字段，目的是为了统计操作（进房间、点击播放等）占多少比例
                    iUserBehavior = HomePageVm.Instance.iUserBehavior,
                    iSituation = iSituation,
                    iScene = 1, //小窗口场景
                    iCompatibleFlag = streamItem.MultiStreamInfo.iCompatibleFlag, //服务器下发的状态值，需要和bit位进行&位运算
                    iLastUserSelectBitRate = HomePageVm.Instance._iLastUserSelectBitRate,
                    iDefaultBitRateFromServer = HomePageVm.Instance._iDefaultBitRateFromServer
                };

                // Without a positive presenter id nothing is played and only the ids are logged.
                if (streamInfo.lPid <= 0)
                {
                    LogHelper.LogInfo($"Play Video Args Exception: Pid={streamInfo.lPid}, Tid={streamInfo.lTid}, Sid={streamInfo.lSid}");
                    return;
                }

                int iVolumn = HomePageVm.Instance.iVolumeValue;
                processMgr.DoBegin(iVolumn, streamInfo);
            }
            catch (Exception)
            {
            }

        }

        public void Stop()
        {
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
            UpdateVideoSize();
        }

        /// <summary>
        /// 根据自身的位置 来更新其他同步ctrl的位置 (注意：必须保证所有同步ctrl的窗口Owner属性与本的一致)
        /// </summary>
        private void UpdateVideoPos()
        {
            if (!VideoGrid.IsVisible)
            {
                return;
            }

            try
            {
                Point tlPos = new Point(0, 0);
                var tlx = VideoGrid.PointToScreen(tlPos).X;
                var tly = VideoGrid.PointToScreen(tlPos).Y;

                videoToolWindow.UpdatePos(tlx, tly);
            }
            catch (Exception ex)
            { LogHelper.LogError(ex.Message); }

        }

        /// <summary>
        /// 更新视频大小
        /// </summary>
        public void UpdateVideoSize()
        {
            try
            {
                // The player fits a 16:9 box inside the grid minus 160 across and 60 down, then is
                // centred; e.g. a 1120×600 grid gives 960 and 540, and since 960 < 960 is false
                // the box is 960×540, inset 80 and 30.
                var parentH = MainGrid.ActualHeight - 60; //60为底部topBarview的高度 这样计算导致底部还有空余的区域
                var parentW = MainGrid.ActualWidth - 160;

                var fitH = parentH * 16 / 9; //当用视频播放器的高推算出来的宽
                var fitW = parentW * 9 / 16; //当用视频播放器的宽推算出来的高
                double playW = 0;
                double playH = 0;
                if (parentW < fitH)
                {
                    playW = parentW;
                    playH = fitW;
                }
                else
                {
                    playW = fitH;
                    playH = parentH;
                }

                var X = (MainGrid.ActualWidth - playW) / 2; //当前视频播放器左上角坐标点X轴
                var Y = (MainGrid.ActualHeight - playH) / 2; //当前视频播放器左上角坐标点Y轴
                VideoGrid.Margin = new Thickness(X, Y, X, Y);
                // The switch arrows sit in the middle of the side margins.
                btnSwitchLiveLeft.Margin = new Thickness(X / 2, 0, X / 2, 0);
                btnSwitchLiveRight.Margin = new Thickness(X / 2, 0, X / 2, 0);

                // The tool window must be resized before being moved, because it follows the video
                // area's new screen position.
                videoToolWindow.UpdateSize(playW, playH);
                UpdateVideoPos();
            }
            catch (Exception ex)
            { LogHelper.LogError(ex.Message); }
        }
        #endregion Methods
    }

}
