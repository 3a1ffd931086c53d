/*
 * Embeds video playback driven by a ProcessManager that renders into the handle of the hosted
 * QtClientPanel. Play builds a StreamInfo from the HomePageExViewModel instance's IDs and from the
 * stream and start data, checks the IDs and starts playback with the view model's current volume.
 * Stop, Pause, volume and resize notices are forwarded to the ProcessManager. The disconnect and
 * buffer events are subscribed to, but their handlers do nothing.
 */
using System;
using Zenterix.ViewFrame.HomePageEx.VideoFunc;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.ViewFrame.HomePageEx.Model.Enum;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using Zenterix.ViewFrame.HomePageEx.Model;

namespace Zenterix.ViewFrame.HomePageEx
{
    public partial class VideoControl : UserControl
    {
        private ProcessManager processMgr = new ProcessManager();

        public VideoControl()
        {
            this.InitializeComponent();

            // The panel exists only after InitializeComponent, so its handle is read afterwards.
            processMgr.hClientWnd = this.QtClientPanel.Handle;
            processMgr.EventDisConnected += new EventHandler(ProcessMgr_EventDisConnected);
            processMgr.EventVideoBuffer += new EventHandler(ProcessMgr_EventVideoBuffer);
        }

        void ProcessMgr_EventVideoBuffer(object sender, EventArgs e)
        {
            try
            {

            }
            catch
            {

            }
        }

        void ProcessMgr_EventDisConnected(object sender, EventArgs e)
        {

        }

        public void Play(VideoStartInfo videoInfo, VideoStreamItem streamItem)
        {
            try
            {
                // A missing start info, an empty FLV URL or a missing stream item ends the call
                // silently.
                if (videoInfo == null || string.IsNullOrEmpty(videoInfo.flv_url) || streamItem == null)
                {
                    return;
                }

                StreamInfo info = new StreamInfo();
                // User and room IDs come from the view model instance, while the URL parts,
                // anti-codes and P2P fields come from streamItem.StreamInfo.
                info.lPid = HomePageExViewModel.Instance().lPid;
                info.lUid = HomePageExViewModel.Instance().loginProxy.LoginArgs.lUid;
                info.lTid = HomePageExViewModel.Instance().lTid;
                info.lSid = HomePageExViewModel.Instance().lSid;
                info.sNick = HomePageExViewModel.Instance().sNick;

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

                // Each of the pid, tid and sid must be positive; otherwise a log message with the
                // three values is posted and playback is not started. lUid is not checked.
                if (info.lPid <= 0 || info.lTid <= 0 || info.lSid <= 0)
                {
                    Zenterix.MessageBus.CmdLog.TafLog data2 = new Zenterix.MessageBus.CmdLog.TafLog(string.Format("Play Video Args Exception: Pid={0}, Tid={1}, Sid={2}", info.lPid, info.lTid, info.lSid), true);
                    Impl.PostMessage(data2);
                    return;
                }

                int iVolumeValue = HomePageExViewModel.Instance().iVolumeValue;
                // The volume is read at start time; later changes arrive through NoticeVolume.
                processMgr.DoBegin(iVolumeValue, info);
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

        /// <summary>
        /// Every size change of the host is forwarded to the player process as window message code
        /// 5.
        /// </summary>
        private void QtFormsHost_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            processMgr.NoticeWindowMessage(5);
        }
    }
}
