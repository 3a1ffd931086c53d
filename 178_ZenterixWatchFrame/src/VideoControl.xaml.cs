/*
 * Hosts the video area. It owns a ProcessManager and hands it the window handle of the hosted
 * QtClientPanel. Play, stop, pause, volume and resize requests are passed on to that manager. Its
 * events come back here: video-buffer reports set WatchViewModel.ShowChangeLine on the UI thread.
 * A disconnect or a pipe-connect timeout both rotate the decoder mode through 0, 1 and 2, but only
 * while the user is in a room. Play takes the stream arguments from the WatchViewModel singleton
 * and the chosen stream item, and checks them before anything reaches the manager.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Forms.Integration;

using Zenterix.WatchFrame.VideoFunc;
using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.Model;
using Zenterix.WatchFrame.ViewModel;
using QuaneRex;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.WatchFrame
{
    public partial class VideoControl : UserControl
    {
        /// <summary>
        /// Created with the control so that the constructor can wire its events before any Play
        /// call.
        /// </summary>
        ProcessManager processMgr = new ProcessManager();

        public VideoControl()
        {
            InitializeComponent();

            // InitializeComponent must run first, because QtClientPanel only exists after it, and
            // its Handle is what the manager receives.
            processMgr.hClientWnd = this.QtClientPanel.Handle;
            // Disconnect and connect timeout share one reaction, DoChangeVideoPlayer.
            processMgr.EventDisConnected += ProcessMgr_EventDisConnected;
            //vs对于什么时候取得视频帧的判断
            processMgr.EventVideoBuffer += ProcessMgr_EventVideoBuffer;

            //处理Qt进程连接超时事件
            processMgr.EventPipeConnectedTimeOut += ProcessMgr_EventPipeConnecteTimeOut;
        }

        void ProcessMgr_EventVideoBuffer(object sender, EventArgs e)
        {
            try
            {
                // The request arrives as the sender, not in the EventArgs. A sender of any other
                // type is ignored.
                VideoBufferReq videoBuf = sender as VideoBufferReq;
                if (videoBuf == null)
                {
                    return;
                }

                // CheckBeginInvokeOnUI runs the lambda at once when already on the UI thread and
                // otherwise queues it, so the view-model property is only set on the UI thread.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>{
                    if (WatchViewModel.Instance() != null)
                    {
                        // Only iRet equal to 1 shows the change-line hint; any other value hides
                        // it.
                        WatchViewModel.Instance().ShowChangeLine = (videoBuf.iRet == 1);
                    }                                        
                });
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        void ProcessMgr_EventPipeConnecteTimeOut(object sender, EventArgs e)
        {            
            try
            {
                DoChangeVideoPlayer();
            }
            catch
            {
            }
        }

        /// <summary>
        /// If the lambda is queued to the dispatcher, exceptions thrown inside it surface there,
        /// not in this try block.
        /// </summary>
        private void DoChangeVideoPlayer()
        {
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => {
                    WatchViewModel ViewModel = WatchViewModel.Instance();
                    if (ViewModel != null && ViewModel.IsInRoom)
                    {

                        int mode = ViewModel.iVideoDecoderMode;
                        // Cycles through three decoder modes: 0 becomes 1, 1 becomes 2, and 2
                        // wraps back to 0.
                        mode = (mode + 1) % 3;
                        ViewModel.ChangeVideoDecoder(mode);
                    }
                });
            }
            catch
            {
            }
        }

        void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {
            try
            {
                DoChangeVideoPlayer();
            }
            catch (Exception)
            {
            }
        }

        public void Play(VideoStartInfo videoInfo, Zenterix.WatchFrame.VideoStream.StreamItem streamItem)
        {
            try
            {
                // Returns silently, without logging, on a missing start info, an empty FLV URL or
                // a missing stream item.
                if (videoInfo == null || String.IsNullOrEmpty(videoInfo.flv_url) || streamItem == null)
                {
                    return;
                }

                // Room and user identity come from the view model, the URL and rate from
                // videoInfo, and line, anti-code and P2P data from streamItem.
                StreamInfo info = new StreamInfo();
                info.lPid = WatchViewModel.Instance().lPid;
                info.lUid = WatchViewModel.Instance().loginProxy.LoginArgs.lUid;
                info.lTid = WatchViewModel.Instance().lTid;
                info.lSid = WatchViewModel.Instance().lSid;
                info.sNick = WatchViewModel.Instance().sNick;
                info.sFlvUri = videoInfo.flv_url;
                info.sFlvUrlSuffix = streamItem.StreamInfo.sFlvUrlSuffix;
                info.sFlvAntiCode = streamItem.StreamInfo.sFlvAntiCode;
                info.iCurLine = streamItem.LineIndex;
                info.bIsH265 = videoInfo.is_h265;
                info.iCurRate = videoInfo.rate;
                info.iLiveRate = streamItem.LiveRate;
                info.sStreamName = streamItem.StreamInfo.sStreamName;
                info.iIsP2PSupport = streamItem.StreamInfo.iIsP2PSupport;
                info.sP2PUrl = streamItem.StreamInfo.sP2pUrl;
                info.sP2PUrlSuffix = streamItem.StreamInfo.sP2pUrlSuffix;
                info.sP2PAntiCode = streamItem.StreamInfo.sP2pAntiCode;
                info.lFreeFlag = streamItem.StreamInfo.lFreeFlag;
                info.iIsHEVCSupport = streamItem.StreamInfo.iIsHEVCSupport;
                info.sRspFlvAntiCode = videoInfo.rsp_flv_anticode;

                // Any id that is zero or negative stops playback before the manager is called. The
                // values are reported through a TafLog posted on the message bus.
                if (info.lPid <= 0 || info.lTid <= 0 || info.lSid <= 0)
                {
                    TafLog logMsg = new TafLog(String.Format("Play Video Args Exception: Pid={0}, Tid={1}, Sid={2}", info.lPid, info.lTid, info.lSid),true);
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(logMsg);
                    return;
                }

                //通知Qt进程，设置起播
                //通知Qt进程，开始编码参数的设置
                int iVolume = (int)WatchViewModel.Instance().iVolumeValue;
                // The volume is truncated to int before being sent along with the stream info.
                processMgr.DoBegin(iVolume, info);
            }
            catch (Exception)
            {

            }
        }

        public void Stop()
        {
            //向Qt进程发送退出的消息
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

        /// <summary>
        /// 返回是否浏览器支持HECV
        /// </summary>
        public bool IsSurpportHecv()
        {
            return processMgr.IsSupportHecv();
        }


        /// <summary>
        /// Qt窗口大小改变，通知Qt窗口，让图像自动缩放
        /// </summary>
        private void QtFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            processMgr.NoticeWindowMessage(5);
        }
    }
}
