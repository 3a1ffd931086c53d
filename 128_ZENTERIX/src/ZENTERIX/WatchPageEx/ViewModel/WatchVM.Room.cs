using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using QuaneRex;
using VelreNex.SolvoVo;
using VelreNex.WelriVo;
using Wup;
using ZENTERIX;
using Zenterix.PlayerModel.Model;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// The room's course as the other pieces of WatchVM call it: the bus entry, entering and
    /// leaving the room, playing a stream, the P2P groups, the replay points and the applet layout.
    /// </summary>
    public partial class WatchVM
    {
        private const string kKeyWndState = "DaldeVioStateChanged";
        private const string kKeyAppExit = "CrossAppExit";

        public Rect rcMiniWndRect { get; set; } = Rect.Empty;

        private readonly HashSet<string> _p2pGroups = new HashSet<string>();

        #region bus
        public void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
                return;

            foreach (var kv in cfg)
            {
                try
                {
                    if (kv.Key == kKeyWndState)
                        HandleDaldeVioWindowStateChanged(System.Convert.ToInt32(kv.Value));
                    else if (kv.Key == kKeyAppExit)
                        DoExitWatch(false);
                    else if (kv.Value is EnterWatch enter)
                        DoEnterWatch(enter);
                    else if (kv.Value is BeginLiving beginLiving)
                        _ = DoBeginLiving(beginLiving, m_GetLivingInfoRsp, null);
                }
                catch (Exception e)
                {
                    LogHelper.LogError("SetBusData error: " + e.Message);
                }
            }
        }
        #endregion

        #region enter and leave
        private void DoEnterWatch(EnterWatch enter)
        {
            if (!enter.bEnter)
            {
                DoExitWatch(false);
                return;
            }

            // Entering another room leaves the current one first.
            if (bWatch && lCurPid != enter.lPid)
                DoExitWatch(false);

            lCurPid = enter.lPid;
            RoomPassWord = enter.sPassword ?? "";
            mpEnterExtraContext = enter.mpExtraContext;
            bWatch = true;
            // The room's live and chat pushes (in SolteRen.exe the main client joins them).
            NetService.Instance.RegChatGroup(lCurPid, true);
            ReqLivingInfo(enter);
        }

        // The entry's extra context (AutoOpenOnTV, …), handed to the box plug-in with the room.
        private Dictionary<string, string> mpEnterExtraContext;

        private void ReqLivingInfo(EnterWatch enter)
        {
            var req = new GetLivingInfoReq
            {
                tId = FXService.Instance.UserId(),
                lPresenterUid = enter.lPid,
                sPassword = enter.sPassword ?? "",
            };
            BelvaTra.Net.TafReq taf = new BelvaTra.Net.TafReq
            {
                reqPack = WupHelper.MakeupPacket<GetLivingInfoReq>(req, "liveui", "getLivingInfo")
            };
            taf.OnCallRsp += (tafRsp) => OnGetLivingInfo(tafRsp, enter);
            NetService.Instance.Req(taf);
        }

        private void OnGetLivingInfo(BelvaTra.Net.TafRsp tafRsp, EnterWatch enter)
        {
            try
            {
                if (tafRsp == null || tafRsp.rspPack == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                {
                    LogHelper.LogError(string.Format("req living info error! pid:{0}", enter.lPid));
                    return;
                }
                // A late answer for a room already left is dropped.
                if (enter.lPid != lCurPid)
                    return;

                var rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(tafRsp.rspPack);
                if (rsp == null)
                    return;

                m_GetLivingInfoRsp = rsp;
                var notice = rsp.tNotice;
                var beginLiving = new BeginLiving
                {
                    bEnter = true,
                    lPid = enter.lPid,
                    iLiving = rsp.bIsLiving,
                    iSourceType = notice?.iSourceType ?? enter.iSourceType,
                    iGameId = notice?.iGameId ?? 0,
                    sGameName = notice?.sGameName ?? "",
                    sLiveDesc = notice?.sLiveDesc ?? "",
                    sPNick = notice?.sNick ?? "",
                    sAvatarUri = notice?.sAvatarUrl ?? "",
                    iRoomId = notice?.iRoomId ?? 0,
                    lAttendeeCount = notice?.lAttendeeCount ?? 0,
                    lLiveId = notice?.lLiveId ?? 0,
                    sPassword = enter.sPassword ?? "",
                    sContext = enter.sContext ?? "",
                    openMini = enter.openMini,
                };
                BelvaTra.UI.Helper.InvokeOnUIAsync(() => { _ = DoBeginLiving(beginLiving, rsp, null); });
            }
            catch (Exception e)
            {
                LogHelper.LogError("OnGetLivingInfo error:" + e.Message);
            }
        }

        private void StartBeginLiving(BeginLiving beginLiving, GetLivingInfoRsp rsp = null, GameLiveHlsInfo historyVideoInfo = null)
        {
            lCurPid = beginLiving.lPid;
            iCurGameid = beginLiving.iGameId;
            sGameName = beginLiving.sGameName ?? "";
            sLiveDesc = beginLiving.sLiveDesc ?? "";
            sAvatarImage = beginLiving.sAvatarUri ?? "";
            iCurSourceType = beginLiving.iSourceType;
            bIsLiving = beginLiving.iLiving > 0;
            bWatch = true;

            // The room's plug-ins: props, boxes and the resource info they share.
            Left.Extra.ExtraVM.Instance.SetExtraResource();
            Left.Extra.ExtraVM.Instance.SetExtraProp(beginLiving);
            Left.Extra.ExtraVM.Instance.SetExtraBox(beginLiving, mpEnterExtraContext);
            ToolWnd.Module.Barrage.ViewModel.BarrageViewModel.Instance.EnterRoom?.Invoke();

            var notice = (rsp ?? m_GetLivingInfoRsp)?.tNotice;
            if (beginLiving.iLiving > 0 && notice != null)
            {
                lCurSid = notice.lSubChannelId;
                lCurTid = notice.lChannelId;
                eLivingMode = LivingMode.Mode_Living;
                HandleNormalLiveStream(notice, beginLiving.sContext, 0);
            }
            else
            {
                bHasLivingStream = false;
                bShowLineStream = false;
            }
            Association.AssociationViewModel.Instance.Update();

            // The chat, its activity and user panels, and the main client's history and follow lists
            // learn the room.
            MsgService.PostMsg(beginLiving);
            MsgService.PostMsg(new EnterToLiveChat
            {
                bAnchor = false,
                bEnter = beginLiving.bEnter,
                lPid = beginLiving.lPid,
                iSourceType = beginLiving.iSourceType,
                iGameId = beginLiving.iGameId,
                iLiving = beginLiving.iLiving,
                sAvatarUri = beginLiving.sAvatarUri,
                sPNick = beginLiving.sPNick,
                lLiveId = beginLiving.lLiveId,
                iRoomId = beginLiving.iRoomId
            });
        }

        private void StopBeginLiving()
        {
            StopStream();
            ExitAllP2PGroup();
            UnRegisterAICaptionGroup();
            ToolWnd.Module.Barrage.ViewModel.BarrageViewModel.Instance.OutRoom?.Invoke();
            eLivingMode = LivingMode.Mode_None;
            MsgService.PostMsg(new BeginLiving { bEnter = false });
            MsgService.PostMsg(new EnterToLiveChat { bEnter = false, lPid = lCurPid });
        }

        /// <summary>
        /// Asks for the presenter's profile; its answer (OnCallUserProfile) fills the info bars and
        /// starts the room, or shows a banned room.
        /// </summary>
        private void ReqUserProfile(BeginLiving beginLiving, GameLiveHlsInfo historyVideoInfo)
        {
            var req = new GetUserProfileReq
            {
                tId = FXService.Instance.UserId(),
                lUid = beginLiving.lPid,
            };
            BelvaTra.Net.TafReq taf = new BelvaTra.Net.TafReq
            {
                reqPack = WupHelper.MakeupPacket<GetUserProfileReq>(req, "huyauserui", "getUserProfile")
            };
            taf.OnCallRsp += (tafRsp) => BelvaTra.UI.Helper.InvokeOnUIAsync(() => OnCallUserProfile(tafRsp, beginLiving, historyVideoInfo));
            NetService.Instance.Req(taf);
        }

        /// <summary>
        /// Leaves the room; bHide marks a leave made because the client went to the tray, which
        /// keeps the room's pid for the return (see HandleDaldeVioWindowStateChanged).
        /// </summary>
        private void DoExitWatch(bool bHide)
        {
            try
            {
                NetService.Instance.RegChatGroup(lCurPid, false);
                StopBeginLiving();
                Left.Extra.ExtraVM.Instance.ExitRoom(lCurPid);
                bWatch = false;
                m_GetLivingInfoRsp = null;
                vLineItems = new System.Collections.ObjectModel.ObservableCollection<LineItem>();
                PlayNowLineItem = null;
                PlayNowStreamItem = null;
                if (!bHide)
                {
                    lCurPid = 0;
                    RoomPassWord = "";
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError("DoExitWatch error:" + e.Message);
            }
        }
        #endregion

        #region stream
        private bool PlayStreamItem(StreamItem item, string sContext, int iSituation, string sTraceId)
        {
            if (item?.StreamInfo == null)
                return false;

            foreach (var line in vLineItems)
            {
                if (line.LineIndex == item.LineIndex)
                {
                    PlayNowLineItem = line;
                    break;
                }
            }
            PlayNowStreamItem = item;
            _iLineIndex = item.LineIndex;
            _iLiveBitRate = item.MultiStreamInfo?.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;

            var stream = item.StreamInfo;
            var info = new QuaneRex.StreamInfo
            {
                lUid = FXService.Instance.lUid,
                lPid = lCurPid,
                lSid = lCurSid,
                sNick = sNick,
                sStreamName = stream.sStreamName,
                sFlvUri = stream.sFlvUrl,
                sFlvUrlSuffix = stream.sFlvUrlSuffix,
                sFlvAntiCode = stream.sFlvAntiCode,
                iIsP2PSupport = stream.iIsP2PSupport,
                sP2PUrl = stream.sP2pUrl,
                sP2PUrlSuffix = stream.sP2pUrlSuffix,
                sP2PAntiCode = stream.sP2pAntiCode,
                iIsHEVCSupport = stream.iIsHEVCSupport,
                bIsH265 = item.MultiStreamInfo?.iCodecType == 4 || item.MultiStreamInfo?.iCodecType == 1 || item.MultiStreamInfo?.iCodecType == 6,
                iCurRate = _iLiveBitRate,
                iLiveRate = _iLiveBitRate,
                bPriorityHardDecoder = bSetToHardCode,
                iCurLine = _iLineIndex,
            };
            exeMgr?.PlayVideo(iVolume, info, (int)iVideoDecoderMode, bSetToHardCode);
            eVideoType = VelreNex.WelriVo.VideoType.Live;
            bVideoPlay = true;
            LogHelper.LogInfo($"play stream pid={lCurPid}, line={_iLineIndex}, rate={_iLiveBitRate}, situation={iSituation}, trace={sTraceId}");
            return true;
        }

        private void DoRefreshStream(int iSituation)
        {
            if (PlayNowStreamItem != null)
                PlayStreamItem(PlayNowStreamItem, string.Empty, iSituation, string.Empty);
        }

        private void StopStream()
        {
            exeMgr?.NoticeStop();
            bVideoPlay = false;
            eVideoPlayState = VideoPlayState.kNotStart;
        }

        private void DelayRegP2PGroup()
        {
            long pid = lCurPid;
            Task.Delay(1000).ContinueWith(_ =>
            {
                // The room may have been left while waiting.
                if (pid != lCurPid || pid == 0)
                    return;
                string group = "live:" + pid;
                lock (_p2pGroups)
                {
                    if (!_p2pGroups.Add(group))
                        return;
                }
                NetService.Instance.RegGlobalGroup(group, true, null);
            });
        }

        private void ExitAllP2PGroup()
        {
            List<string> groups;
            lock (_p2pGroups)
            {
                groups = new List<string>(_p2pGroups);
                _p2pGroups.Clear();
            }
            foreach (var group in groups)
                NetService.Instance.RegGlobalGroup(group, false, null);
        }

        /// <summary>
        /// The server's replay streams in the form the player takes.
        /// </summary>
        private List<QuaneRex.VodStreamInfo> GetPlayerVodStreamInfoByIxraNia(List<IXRANIA.VideoStreamInfo> vStreams)
        {
            var result = new List<QuaneRex.VodStreamInfo>();
            if (vStreams == null)
                return result;
            foreach (var s in vStreams)
            {
                result.Add(new QuaneRex.VodStreamInfo
                {
                    sFormat = s.sFormat,
                    sUrl = s.sUrl,
                    sM3u8 = s.sM3u8,
                    sTs1Url = s.sTs1Url,
                    sTs1Offset = s.sTs1Offset,
                    iBitrate = s.iBitrate,
                });
            }
            return result;
        }
        #endregion

        #region living mode
        private void SetLivingMode(BeginLiving beginLiving, GameLiveHlsInfo historyVideoInfo)
        {
            eLivingMode = beginLiving.iLiving > 0 ? LivingMode.Mode_Living : LivingMode.Mode_None;
        }

        /// <summary>
        /// A banned presenter's room shows no video: the player is stopped and the lines hidden.
        /// </summary>
        private void LoadBanEntry()
        {
            StopStream();
            bHasLivingStream = false;
            bShowLineStream = false;
        }

        /// <summary>Seconds since 1970 (UTC) as the local "yyyy-MM-dd HH:mm".</summary>
        private static string ConvertTimeStamp(int iTime)
        {
            if (iTime <= 0)
                return "";
            return DateTimeOffset.FromUnixTimeSeconds(iTime).LocalDateTime.ToString("yyyy-MM-dd HH:mm");
        }
        #endregion

        #region replay points
        /// <summary>The replay bar's points (from lStartTime on) and its time span.</summary>
        public Action<List<Zenterix.ReplayBar.Model.ReplayPointInfo>, long, long> UpdatePosAction { get; set; }

        private void NotifyUIUpdatePos()
        {
            var points = new List<Zenterix.ReplayBar.Model.ReplayPointInfo>();
            lock (vMatchPlaybackPoint)
            {
                // Points older than the bar's start are dropped from the list itself.
                vMatchPlaybackPoint.RemoveAll(p => p.lTimeTick < lStartTime);
                points.AddRange(vMatchPlaybackPoint);
            }
            UpdatePosAction?.Invoke(points, lStartTime, lEndTime);
        }

        private void ReqReplayPoint()
        {
            try
            {
                var req = new GetMatchPlaybackPointPosReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = lCurPid;
                BelvaTra.Net.TafReq taf = new BelvaTra.Net.TafReq
                {
                    reqPack = WupHelper.MakeupPacket<GetMatchPlaybackPointPosReq>(req, "mobileui", "getMatchPlaybackPointPos")
                };
                taf.OnCallRsp += OnGetReplayPointPos;
                NetService.Instance.Req(taf);
            }
            catch (Exception e)
            {
                LogHelper.LogError("ReqReplayPoint error:" + e.Message);
            }
        }

        private void OnGetReplayPointPos(BelvaTra.Net.TafRsp tafRsp)
        {
            try
            {
                if (tafRsp == null || tafRsp.rspPack == null || tafRsp.iSuccess != 0 || tafRsp.retCode != 0)
                    return;
                var rsp = WupHelper.PacketToResp<GetMatchPlaybackPointPosRsp>(tafRsp.rspPack);
                if (rsp == null)
                    return;
                UpdatePointList(rsp.vPoint);
                NotifyUIUpdatePos();
            }
            catch (Exception e)
            {
                LogHelper.LogError("OnGetReplayPointPos error:" + e.Message);
            }
        }

        private void ResetReplayBar()
        {
            lock (vMatchPlaybackPoint)
            {
                vMatchPlaybackPoint.Clear();
            }
            bInReplay = false;
            bFirstReqVideo = true;
            dCurProgressPercent = 0;
            lCurSeekTime = 0;
            if (updatePointPosTimer.Enabled)
                updatePointPosTimer.Stop();
        }
        #endregion

        #region AI caption
        private System.Threading.Timer _aiCaptionTimer = null;

        private string _sAICaption = "";
        /// <summary>The caption for the frame the player shows now.</summary>
        public string sAICaption
        {
            get { return _sAICaption; }
            set { Set("sAICaption", ref _sAICaption, value); }
        }

        /// <summary>
        /// Starts, once, the timer that picks from vAICaptionList the caption whose time span holds
        /// the player's current stream time (PTS or SEI time, as the caption was stamped).
        /// </summary>
        private void CheckRunAIThread()
        {
            if (_aiCaptionTimer != null)
                return;
            _aiCaptionTimer = new System.Threading.Timer(_ => ShowAICaptionAtCurrentTime(), null, 0, 100);
        }

        private void ShowAICaptionAtCurrentTime()
        {
            string caption = "";
            lock (lockAIObj)
            {
                curCaptionItem = null;
                foreach (var item in vAICaptionList)
                {
                    long now = item.eTsType == AICaptionTsType.tsSeiPts ? lCurSeiPTS : lCurAIPTS;
                    if (item.lStartTs <= now && now < item.lEndTs)
                    {
                        curCaptionItem = item;
                        caption = item.sCaption;
                        break;
                    }
                }
            }
            if (caption != sAICaption)
                sAICaption = caption;
        }

        private void UnRegisterAICaptionGroup()
        {
            if (string.IsNullOrEmpty(sRegisterAICaptionGroup))
                return;
            NetService.Instance.RegGlobalGroup(sRegisterAICaptionGroup, false, null);
            sRegisterAICaptionGroup = "";
        }
        #endregion

        #region windows
        internal void Applet_SetWindow(Window mainWnd, VideoWindow videoWnd, ToolWindow toolWnd)
        {
            // The applet host lays its views over the video; it is told the area again once the
            // windows are in place.
            CheckNoticeAppletVideoNativeLayoutInfo();
        }

        internal void CheckNoticeAppletVideoNativeLayoutInfo()
        {
            if (bRegisterAppletVideoArea)
                HandleAppletVideoAreaInfo();
            if (bRegisterAppletVideoBottomBar)
                HandleAppletVideoBottomBarInfo();
        }

        internal void DoOnToolWndRightClick(Point point)
        {
            exeMgr?.NoticeRightClick((int)point.X, (int)point.Y);
        }

        private void SendMsgGridChanged()
        {
            CheckNoticeAppletVideoNativeLayoutInfo();
        }

        private void CloseToolUserControlInPopup()
        {
            toolUserControl?.BottomControlBar?.RemoveMsgSendViewFocus();
        }
        #endregion
    }
}
