/*
 * Drives replay mode and stream or line switching for the watch view model. A replay request sends
 * the chosen bitrate, remapped through a small table. Its response sets an epoch-seconds window
 * from lStartTime to lEndTime ending now, rebuilds the shared vMatchPlaybackPoint list under a
 * lock, and either starts the replay stream or only swaps its URL when the host is unchanged.
 * Pushed point notices append to the same list, seeks turn a progress percent into a distance from
 * the window's end, and SetCurEvent splits a point's events into two team-based kill panels of up
 * to three plus two entries per side. Stream selection takes a forced value, the user's last
 * choice or the server default, caps it for users not logged in, and otherwise opens login and
 * remembers the wanted stream.
 */
using Zenterix.WatchPageEx;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.UI;
using VelreNex;
using VelreNex.WelriVo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using VideoType = VelreNex.WelriVo.VideoType;
using System.Collections.ObjectModel;
using Zenterix.PlayerModel.Model;
using Zenterix.ReplayBar.Model;
using BelvaTra;
using BelvaTra.Net;

namespace Zenterix.WatchPageEx.ViewModel {
    public partial class WatchVM : ViewModelBase {

        
        /// <summary>
        /// 拼装整场回放点集合
        /// </summary>
        void UpdatePointList(List<ZENTERIX.MatchPlaybackPoint> vPoint,bool bAdd=false) {
            // Converts server points into ReplayPointInfo entries in vMatchPlaybackPoint. With
            // bAdd false the list is replaced; with bAdd true, as push notices use it, new points
            // are appended after the existing ones. An exception is only logged, so points added
            // before it stay in the list.
            try {
                // The lock is on the list object itself, the same object OnGetReplayInfo locks
                // when it clears the list.
                lock (vMatchPlaybackPoint) {
                    if (!bAdd) {
                        vMatchPlaybackPoint.Clear();
                    }
                    
                    foreach (var info in vPoint) {
                        // Adding lStartTime puts the point's iTime on the same epoch-seconds scale
                        // as lStartTime and lEndTime, e.g. lStartTime 1000000 and iTime 120 give
                        // 1000120, so lStartTime must already be set for the current window.
                        var temp = new ReplayPointInfo {
                            lTimeTick = info.iTime + lStartTime,
                            vEvent = info.vEvent,
                            lIdentify = info.lIdentify,
                            iPointType = info.iPointType,
                            sBackground = info.sBackground,
                        };
                        // Only the first event with iEventTemplate 2 supplies the bar icon; later
                        // ones are ignored, and a point with none gets no sBarIcon assigned.
                        foreach (var ev in info.vEvent) {
                            if (ev.iEventTemplate==2) {
                                temp.sBarIcon = ev.sBarIcon;
                                break;
                            }
                        }
                        vMatchPlaybackPoint.Add(temp);
                    }
                    
                }
            }
            catch (Exception e) {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 请求整场回放点集合
        /// </summary>
        internal void ReqReplayInfo() {
            // Sends the request; the result is handled in OnGetReplayInfo through the OnCallRsp
            // callback attached below.
            try {
                int reqBitRate=iBitRate;
                // The table is filled once, on first use, under its own lock; a bitrate found as a
                // key is replaced by its paired value, e.g. iBitRate 4100 is sent as 17200, while
                // any other bitrate is sent unchanged.
                lock (_dictFakeHdrBitrateMap) {
                    if (_dictFakeHdrBitrateMap.Count<= 0) {
                        _dictFakeHdrBitrateMap.Add(4100,17200);
                        _dictFakeHdrBitrateMap.Add(4200,17100);
                        _dictFakeHdrBitrateMap.Add(20100,19200);
                    }
                    if (_dictFakeHdrBitrateMap.ContainsKey(reqBitRate)) {
                        reqBitRate = _dictFakeHdrBitrateMap[reqBitRate];
                    }
                }
                // With no current stream item the stream name is sent as an empty string.
                var req = new ZENTERIX.GetMatchPlaybackInfoReq {
                    tId = FXService.Instance.UserId(),
                    lPid = lCurPid,
                    iDurationType = 2,
                    sStreamName = PlayNowStreamItem!=null? PlayNowStreamItem.StreamInfo.sStreamName:"",
                    iBitrate = reqBitRate,
                    iNeedDotInfo =1,
                    iFreeFlag =0,
                };

                TafReq rsp = new TafReq {
                    reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetMatchPlaybackInfoReq>(req, "mobileui",
                        "getMatchPlaybackInfo")
                };
                // The handler is attached before Req is called so the response reaches
                // OnGetReplayInfo.
                rsp.OnCallRsp += OnGetReplayInfo;
                NetService.Instance.Req(rsp);
            }
            catch (Exception e) {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 处理整场回放点集合
        /// </summary>
        void OnGetReplayInfo(TafRsp obj) {
            // Any exception is logged and the remaining steps, including the store to
            // sLastVideoUrl, are skipped.
            try {
                ZENTERIX.GetMatchPlaybackInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetMatchPlaybackInfoRsp>(obj.rspPack);
                // A failed call, an undecodable packet or a response without a URL raises
                // NoticeReqReplayErr and leaves the existing points and window untouched.
                if (obj.retCode != 0 || rsp == null||string.IsNullOrEmpty(rsp.sUrl)) {
                    NoticeReqReplayErr?.Invoke();
                    LogHelper.LogInfo("OnGetReplayInfo is empty");
                    return;
                }

                // UpdatePointList below also clears (bAdd false); between the two steps the list
                // is empty.
                lock (vMatchPlaybackPoint) {
                    vMatchPlaybackPoint.Clear();
                }
               

                // The point-position timer is stopped here and is not restarted anywhere in this
                // method.
                if (updatePointPosTimer.Enabled) {
                    updatePointPosTimer.Stop();
                }
                     
                // Here lCurSeekTime is a distance back from the window's end: dCurProgressPercent
                // 75 with fDuration 3600 gives (100 - 75) * 3600 / 100 = 900 seconds before the
                // end.
                lCurSeekTime =(long)((100 - dCurProgressPercent) *rsp.fDuration/100);
                // The window ends at the current UTC time in Unix seconds and starts fDuration
                // seconds earlier; both must be set before UpdatePointList, which adds lStartTime
                // to each point's iTime.
                lEndTime =(long)( DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds);
                lStartTime = lEndTime - (long)rsp.fDuration;

                
                UpdatePointList(rsp.vPoint);
                NotifyUIUpdatePos();

                // The VOD stream list is kept in _vLastVodStreamInfo and passed to every
                // PlayRealTimeReplay call below.
                _vLastVodStreamInfo = GetPlayerVodStreamInfoByIxraNia(rsp.vStreams);
                
                //第一次进入直接播放
                if (bFirstReqVideo) {
                    // On the first response the replay starts at lCurSeekTime; the log prints
                    // fDuration - lCurSeekTime, the distance from the window's start.
                    bFirstReqVideo = false;
                    PlayRealTimeReplay(rsp.sUrl, lCurSeekTime, false, _vLastVodStreamInfo);
                    LogHelper.LogInfo($"OnGetReplayInfo:seekTime={(rsp.fDuration - lCurSeekTime)}");
                }
                else
                {
                    // Later responses compare the host of the URL stored at the end of the
                    // previous successful call with the new one: the same host only swaps the URL
                    // in the running player, a different host restarts playback at lCurSeekTime.
                    Uri urlLast = new Uri(sLastVideoUrl);
                    Uri urlTemp = new Uri(rsp.sUrl);
                    if (urlLast.Host==urlTemp.Host) {
                        UpdateRealTimeReplayUrl(rsp.sUrl);
                    }
                    else {
                        PlayRealTimeReplay(rsp.sUrl, lCurSeekTime, false, _vLastVodStreamInfo);
                    }
                }
                sLastVideoUrl = rsp.sUrl;
                LogHelper.LogInfo($"lStartTime={lStartTime},lEndTime={lEndTime},rsp.sUrl={rsp.sUrl},iCurSeekTime={lCurSeekTime}");
            }
            catch (Exception e){
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 播放实时回放回看流
        /// </summary>
        void PlayRealTimeReplay(string video_url, long startTime, bool bResume, List<QuaneRex.VodStreamInfo> vVodStreamInfo) {
            // Starts playback of the replay stream at startTime, which the callers in this file
            // pass as seconds back from the window's end. An empty URL returns before any state
            // changes.
            try {
                if (string.IsNullOrEmpty(video_url)) {
                    return;
                }

                // The replay state is set before the player call, so it stays set even when exeMgr
                // is null and nothing plays.
                eVideoType = VideoType.RealTimeReplay;
                bVideoPlay = true;
                // The line index of the current stream item is reused for the replay, or 0 when
                // there is none.
                _iLineIndex = PlayNowStreamItem?.LineIndex ?? 0;

                QuaneRex.StreamInfo tReplayStreamInfo = new QuaneRex.StreamInfo {
                    lUid = FXService.Instance.lUid,
                    lPid = lCurPid,
                    lSid = lCurSid,
                    sVodUri = video_url,
                    vodStartTime = startTime,
                    bLiveVod = 1,
                    bResumeVod = bResume,
                    bPriorityHardDecoder =bSetToHardCode,
                    iCurLine = _iLineIndex,
                    vVodStreamInfo = vVodStreamInfo,
                };
                // bSetToHardCode is passed both inside the stream info and as the last argument.
                exeMgr?.PlayVideo(iVolume, tReplayStreamInfo, (int)iVideoDecoderMode, bSetToHardCode);
               
            } catch (Exception e) {
                LogHelper.LogError(e.Message);
            }
        }

        void UpdateRealTimeReplayUrl(string url) {
            // Only forwards a new URL to the running player; empty URLs are ignored and any
            // exception is swallowed without logging.
            try {
                if (string.IsNullOrEmpty(url)) {
                    return;
                }
                exeMgr?.UpdateReplayUrl(url);
            }
            catch (Exception e) {
                             
            }
        }

        /// <summary>
        /// 实时整场数据推送
        /// </summary>
        public void DoReplayPointUpdateNotice(List<byte> data) {
            // Notices for a presenter other than lCurPid are dropped, and any exception, including
            // a failed decode, is swallowed without logging.
            try {
                ZENTERIX.MatchPlaybackPointNotice rsp = Wup.WupHelper.ByteToResp<ZENTERIX.MatchPlaybackPointNotice>(data.ToArray());
                if (rsp.lPid != lCurPid) {
                    return;
                }

                // While bInReplay is true the new points are not merged and only
                // NoticeNewEventAction is raised; otherwise they are appended (bAdd true) and
                // timed against the current lStartTime.
                if (bInReplay) {
                    NoticeNewEventAction?.Invoke();
                } else {
                    UpdatePointList(rsp.vPoint, true);
                    NotifyUIUpdatePos();
                }
                LogHelper.LogInfo($"new count={rsp.vPoint.Count}, bInReplay={bInReplay}");
            }
            catch {
            }
        }

        /// <summary>
        /// 返回直播
        /// </summary> 
        public void DoBackToLive() {
            // Plays the current stream item again with situation code 8 and an empty context and
            // trace id, then requests the replay points again.
            PlayStreamItem(PlayNowStreamItem, string.Empty, 8, string.Empty);
            ReqReplayPoint();
        }

        /// <summary>
        /// seek
        /// </summary>
        internal void SeekReplay() {
            try {
                // Unlike in OnGetReplayInfo, lCurSeekTime here is the offset from the window's
                // start, and the player receives the remaining distance to the end in
                // milliseconds: a 3600-second window at 75 percent gives lCurSeekTime 2700 and
                // SeekVod(900 * 1000), the same 900 seconds back that OnGetReplayInfo computes for
                // 75 percent.
                long lDuration =lEndTime-lStartTime;
                lCurSeekTime = (long)(( dCurProgressPercent) * lDuration*1d / 100d);

                exeMgr?.SeekVod((int)(lDuration - lCurSeekTime) * 1000);
                 
            } catch (Exception e) {
                
            }
        }

        /// <summary>
        /// 设置当前击杀事件
        /// </summary>
        internal int SetCurEvent(ReplayPointInfo tPoint) {
            // Returns the number of first-row entries on both sides, at most 3 each, or 0. For a
            // null point, a point with no events, or iPointType 4 it returns 0 and leaves the
            // panels and eKillType unchanged.
            try {
                if (tPoint == null || tPoint.vEvent == null ||  tPoint.vEvent.Count == 0) {
                    return 0;
                }

                bool bRedKill = false;
                bool bBlueKill = false;
                
                if (tPoint.iPointType!=4) {
                    List<ZENTERIX.MatchPlaybackElementInfo> vLeftInfoTmp = new List<ZENTERIX.MatchPlaybackElementInfo>();
                    List<ZENTERIX.MatchPlaybackElementInfo> vRightInfoTmp = new List<ZENTERIX.MatchPlaybackElementInfo>();
                    // Elements are split by team, not by the side they came from. The first left
                    // element met while the left list is empty sets the reference team. Every
                    // element from any event's vLeftInfo or vRightInfo goes left when its bIsBlue
                    // matches that reference, and right otherwise. Until a left element sets it,
                    // the reference is false, so non-blue elements go left.
                    bool bBlueFirst = false;
                    foreach (var eInfo in tPoint.vEvent) {
                        foreach (var inf in eInfo.vLeftInfo) {
                            if (vLeftInfoTmp.Count == 0) {
                                bBlueFirst = inf.bIsBlue;
                                vLeftInfoTmp.Add(inf);
                            } else {
                                if (bBlueFirst==inf.bIsBlue) {
                                    vLeftInfoTmp.Add(inf);
                                }
                                else {
                                    vRightInfoTmp.Add(inf);
                                }
                            }
                            
                        }

                        foreach (var inf in eInfo.vRightInfo) {
                            if (bBlueFirst == inf.bIsBlue) {
                                vLeftInfoTmp.Add(inf);
                            }
                            else {
                                vRightInfoTmp.Add(inf);
                            }
                        }
                    }
                    
                    // Both panels set the flags through ref: a dead blue element sets bRedKill, a
                    // dead non-blue one sets bBlueKill.
                    int iGetLeftList = UpdateLeftPanel(ref bRedKill, ref bBlueKill, vLeftInfoTmp);
                    int iGetRightList = UpdateRightPanel(ref bRedKill, ref bBlueKill, vRightInfoTmp);
                    
                    // Both flags give a team fight and bBlueKill alone gives a blue kill; every
                    // other case, including no dead element at all, is recorded as a red kill.
                    if (bBlueKill&&bRedKill) {
                        eKillType = KillType.Type_TeamFight;
                    }
                    else if (bBlueKill) {
                        eKillType = KillType.Type_BlueKill;
                    }
                    else {
                        eKillType = KillType.Type_RedKill;
                    }

                    // Second-row entries are not counted: 4 left and 2 right elements show 3 + 1
                    // on the left and 2 on the right, and 3 + 2 = 5 is returned.
                    return iGetLeftList + iGetRightList;
                }
            }
            catch {
                             
            }
            return 0;
        }

        private int UpdateRightPanel(ref bool bRedKill, ref bool bBlueKill, List<ZENTERIX.MatchPlaybackElementInfo> vRightTmp) {
            // Shows up to 3 elements in vRightEventList and the next up to 2 in vRightEventList2;
            // elements past the fifth are not shown. The first-row count is returned even after a
            // logged exception.
            try {
                //右边
                int iCountRight = Math.Min(vRightTmp.Count, 3);
                // A new collection is created only when the needed count differs from the current
                // one, so a panel of the same size keeps its ReplayKillInfo objects and has their
                // fields overwritten in place.
                if (vRightEventList.Count == 0 || vRightEventList.Count != iCountRight) {
                    ObservableCollection<ReplayKillInfo> collection = new ObservableCollection<ReplayKillInfo>();
                    for (int i = 0; i < iCountRight; i++) {
                        collection.Add(new ReplayKillInfo());
                    }

                    vRightEventList = collection;
                }

                // The index is declared outside the loop because the second row continues from
                // where the first stops, at index 3 whenever a second row exists.
                var iIndexRight = 0;
                for (; iIndexRight < iCountRight; iIndexRight++) {
                    var rInfo = vRightTmp.ElementAt(iIndexRight);
                    vRightEventList.ElementAt(iIndexRight).sElementIcon = rInfo.sElementIcon;
                    vRightEventList.ElementAt(iIndexRight).iIsDead = rInfo.iIsDead;
                    vRightEventList.ElementAt(iIndexRight).bIsBlue = rInfo.bIsBlue;
                    if (rInfo.iIsDead == 1 && rInfo.bIsBlue == true) {
                        bRedKill = true;
                    }

                    if (rInfo.iIsDead == 1 && rInfo.bIsBlue == false) {
                        bBlueKill = true;
                    }
                }
                
                //右2
                iCountRight = Math.Min(vRightTmp.Count - 3, 2);
                // The second-row count is Math.Min(count - 3, 2): 5 or more elements give 2, 4
                // give 1, and 3 or fewer give zero or less, which marks the row empty and clears
                // it.
                bRightList2Empty = iCountRight <= 0;
                if (!bRightList2Empty) {
                    if (vRightEventList2.Count == 0 || vRightEventList2.Count != iCountRight) {
                        ObservableCollection<ReplayKillInfo> collection2 = new ObservableCollection<ReplayKillInfo>();
                        for (int i = 0; i < iCountRight; i++) {
                            collection2.Add(new ReplayKillInfo());
                        }

                        vRightEventList2 = collection2;
                    }

                    for (int iTemp = 0; iTemp < iCountRight; iTemp++) {
                        var rInfoTmp = vRightTmp.ElementAt(iIndexRight++);
                        vRightEventList2.ElementAt(iTemp).sElementIcon = rInfoTmp.sElementIcon;
                        vRightEventList2.ElementAt(iTemp).iIsDead = rInfoTmp.iIsDead;
                        vRightEventList2.ElementAt(iTemp).bIsBlue = rInfoTmp.bIsBlue;
                        if (rInfoTmp.iIsDead == 1 && rInfoTmp.bIsBlue == true) {
                            bRedKill = true;
                        }

                        if (rInfoTmp.iIsDead == 1 && rInfoTmp.bIsBlue == false) {
                            bBlueKill = true;
                        }
                    }
                }
                else {
                    vRightEventList2.Clear();
                }
                
            }
            catch (Exception e) {
                LogHelper.LogError(e.Message);
            }

            return vRightEventList.Count;
        }

        private int UpdateLeftPanel(ref bool bRedKill, ref bool bBlueKill, List<ZENTERIX.MatchPlaybackElementInfo> vLeftTmp) {
            // Mirrors UpdateRightPanel for the left side, with the same limits, the same reuse of
            // same-sized collections and the same kill-flag rules, and returns the count of
            // vLeftEventList.
            try {
                //左边
                int iCountLeft = Math.Min(vLeftTmp.Count, 3);
                if (vLeftEventList.Count == 0 || vLeftEventList.Count != iCountLeft) {
                    ObservableCollection<ReplayKillInfo> collection = new ObservableCollection<ReplayKillInfo>();
                    for (int i = 0; i < iCountLeft; i++) {
                        collection.Add(new ReplayKillInfo());
                    }

                    vLeftEventList = collection;
                }

                var iIndexLeft = 0;
                for (; iIndexLeft < iCountLeft; iIndexLeft++) {
                    var lInfo = vLeftTmp.ElementAt(iIndexLeft);
                    vLeftEventList.ElementAt(iIndexLeft).sElementIcon = lInfo.sElementIcon;
                    vLeftEventList.ElementAt(iIndexLeft).iIsDead = lInfo.iIsDead;
                    vLeftEventList.ElementAt(iIndexLeft).bIsBlue = lInfo.bIsBlue;
                    if (lInfo.iIsDead == 1 && lInfo.bIsBlue == true) {
                        bRedKill = true;
                    }

                    if (lInfo.iIsDead == 1 && lInfo.bIsBlue == false) {
                        bBlueKill = true;
                    }
                }

                // As on the right side, e.g. 4 left elements give Math.Min(1, 2) = 1 second-row
                // entry, taken from index 3.
                iCountLeft = Math.Min(vLeftTmp.Count - 3, 2);
                
                //左2
                bLeftList2Empty = iCountLeft <= 0;
                if (!bLeftList2Empty) {
                    if (vLeftEventList2.Count == 0 || vLeftEventList2.Count != iCountLeft) {
                        ObservableCollection<ReplayKillInfo> collection2 = new ObservableCollection<ReplayKillInfo>();
                        for (int i = 0; i < iCountLeft; i++) {
                            collection2.Add(new ReplayKillInfo());
                        }

                        vLeftEventList2 = collection2;
                    }

                    for (int iTemp = 0; iTemp < iCountLeft; iTemp++) {
                        var lInfoTmp = vLeftTmp.ElementAt(iIndexLeft++);
                        vLeftEventList2.ElementAt(iTemp).sElementIcon = lInfoTmp.sElementIcon;
                        vLeftEventList2.ElementAt(iTemp).iIsDead = lInfoTmp.iIsDead;
                        vLeftEventList2.ElementAt(iTemp).bIsBlue = lInfoTmp.bIsBlue;
                        if (lInfoTmp.iIsDead == 1 && lInfoTmp.bIsBlue == true) {
                            bRedKill = true;
                        }

                        if (lInfoTmp.iIsDead == 1 && lInfoTmp.bIsBlue == false) {
                            bBlueKill = true;
                        }
                    }
                }
                else {
                    vLeftEventList2.Clear();
                }
                
            }
            catch (Exception e) {
                LogHelper.LogError(e.Message);
            }

            return vLeftEventList.Count;
        }
        
        #region 视频流切换逻辑

        /// <summary>
        /// 可用清晰度列表
        /// </summary>
        public ObservableCollection<LineItem> vLineItems {
            get
                => _vLineItems;
            set
                => base.Set(nameof(this.vLineItems), ref _vLineItems, value);
        }

        /// <summary>
        /// 当前播放的线路
        /// </summary>
        public LineItem PlayNowLineItem {
            get
                => _playNowLineItem;
            set
                => base.Set(nameof(this.PlayNowLineItem), ref _playNowLineItem, value);
        }

        /// <summary>
        /// 当前播放的流信息
        /// </summary>
        public StreamItem PlayNowStreamItem {
            get
                => _playNowStreamItem;
            set
                => base.Set(nameof(this.PlayNowStreamItem), ref _playNowStreamItem, value);
        }

        /// <summary>
        /// 用户选择切换的码率
        /// </summary>
        public int iBitRate {
            // A plain auto-property with no change notification; ReqReplayInfo reads it as the
            // bitrate to request.
            get; set;
        }

        /// <summary>
        /// 清晰度切换按钮单击事件响应
        /// </summary>
        public void SwitchStreamItem(StreamItem stream) {
            // Handles a user quality pick. A user not logged in who picks a bitrate at or above
            // _iMaxRateWithoutLogin gets the login prompt instead, with the stream kept in
            // _autoSwitchStreamAfterLogin; otherwise it plays with iUserBehavior 1.
            try {
                if (stream == null) {
                    return;
                }

                // 未登录用户，申请切换到某些码率的时候触发登录拉起
                if (!FXService.Instance.bLogined) {
                    // A stream's bitrate is its MultiStreamInfo.iBitRate when positive, else
                    // LiveRate; the same rule is used throughout the file.
                    var tmpBitRate = stream.MultiStreamInfo?.iBitRate > 0
                        ? stream.MultiStreamInfo.iBitRate
                        : stream.LiveRate;
                    if (tmpBitRate >= _iMaxRateWithoutLogin) {
                        _autoSwitchStreamAfterLogin = stream;
                        LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                        return;
                    }
                }
                // The playing stream's iEnableMethod is read before PlayStreamItem runs, and is -1
                // when nothing is playing; the toast for method 3 checks it.
                int enableMethod = PlayNowStreamItem?.iEnableMethod ?? -1;
                // Situation code 6 is sent while ShowLagTips is true, 0 otherwise.
                int iSituation = ShowLagTips ? 6 : 0;

                iUserBehavior = 1;
                if (PlayStreamItem(stream, string.Empty, iSituation, string.Empty)) {
                    // 用户点击切换后，客户端上报 userBehavior = 1，生成 spdlog，理论上指标不应该包含清晰度切换
                    if (stream.iEnableMethod == 0 ||
                        stream.iEnableMethod == 1) {
                        ShowToast("成功为你切换至" + stream.sDisplayName);
                    }
                    else if (stream.iEnableMethod == 2) {
                        ShowToast("已开通高清画质权益，成功为你切换至" + stream.sDisplayName);
                    }
                    else if (stream.iEnableMethod == 3) {
                        //如果之前的开通方式是权益包月或试用包月点击叠加，则提示--之前的开通方式本来就是免费的，不能算作体验包
                        if (enableMethod == 2) {
                            ShowToast("成功为你切换至" + stream.sDisplayName);
                        }
                        else {
                            ShowToast("成功为你切换至" + stream.sDisplayName + "(限时免费)");
                        }
                    }
                    // Only a successful switch updates _iLastUserSelectBitRate, which
                    // SelectPlayOutStream prefers later; iEnableMethod values outside 0 to 3 still
                    // record it but show no toast.
                    _iLastUserSelectBitRate = stream.MultiStreamInfo.iBitRate > 0
                        ? stream.MultiStreamInfo.iBitRate
                        : stream.LiveRate;
                }
            }
            catch (Exception ex) {
                PlayerUnityHelper.ErrorLog(ex.Message);
            }
        }

        /// <summary>
        /// 线路切换按钮单击事件响应
        /// </summary>
        public void SwitchLineItem(LineItem line) {
            // Handles a user line pick: the chosen stream goes through the same login check and
            // play call as in SwitchStreamItem, but no toast is shown.
            try {
                if (line == null) {
                    return;
                }

                StreamItem selectStream = null;
                // The same bitrate or display name is kept when changing line. With nothing
                // playing yet, or no stream info, the last stream of the line is used.
                foreach (var stm in line.vStreamItems) {
                    // A stream matches on equal MultiStreamInfo bitrate when both sides have one,
                    // or on equal display name; the first match in list order wins.
                    if (PlayNowStreamItem != null && ((PlayNowStreamItem.MultiStreamInfo != null && stm.MultiStreamInfo != null && PlayNowStreamItem.MultiStreamInfo.iBitRate == stm.MultiStreamInfo.iBitRate) ||
                        PlayNowStreamItem.sDisplayName == stm.sDisplayName)) {
                        selectStream = stm;
                        break;
                    }
                }

                if (selectStream == null) {
                    if (line.vStreamItems?.Count > 0) {
                        var streamList = line.vStreamItems;
                        selectStream = streamList[streamList.Count - 1];
                    }
                }

                if (selectStream != null) {
                    // 未登录用户，申请切换到某些码率的时候触发登录拉起
                    if (!FXService.Instance.bLogined) {
                        var tmpBitRate = selectStream.MultiStreamInfo?.iBitRate > 0
                            ? selectStream.MultiStreamInfo.iBitRate
                            : selectStream.LiveRate;
                        if (tmpBitRate >= _iMaxRateWithoutLogin) {
                            _autoSwitchStreamAfterLogin = selectStream;
                            LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                            return;
                        }
                    }

                    int iSituation = ShowLagTips ? 6 : 0;

                    iUserBehavior = 1;
                    if (PlayStreamItem(selectStream, string.Empty, iSituation, string.Empty)) {
                        // _iLastUserSelectBitRate is updated only when PlayStreamItem reports
                        // success.
                        _iLastUserSelectBitRate = selectStream.MultiStreamInfo.iBitRate > 0
                            ? selectStream.MultiStreamInfo.iBitRate
                            : selectStream.LiveRate;
                    }
                }
            }
            catch (Exception ex) {
                PlayerUnityHelper.ErrorLog(ex.Message);
            }
        }

        private void HandleNormalLiveStream(ZENTERIX.BeginLiveNotice tNotice, string sContext, int iSituation, int iForceSelectBitRate = -1) {
            // Picks a line and stream from a begin-live notice and starts playback with
            // iUserBehavior 0. A positive iForceSelectBitRate overrides the remembered and default
            // bitrates in SelectPlayOutStream.
            try {
                if (tNotice == null) {
                    PlayerUnityHelper.ErrorLog("tNotice is null!");
                    return;
                }

                // Stored before SelectPlayOutStream, which reads it as the default bitrate.
                _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
                (LineItem selectLine, ObservableCollection<LineItem> vLineItems) =
                    PlayerUnityHelper.GetStreamLine(tNotice, _iLiveBitRate, bPlayerSupportH265, _iMaxRateWithoutLogin);
                // With no line, both stream flags are cleared and the failure is reported through
                // EntryRoomQuality; the same report is made below when the line has no selectable
                // stream.
                if (selectLine == null) {
                    PlayerUnityHelper.ErrorLog("select line is null!");
                    bHasLivingStream = false;
                    bShowLineStream = false;
                    EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.VideoReqCdnAddress,
                        tNotice.lPresenterUid, sContext, "req living info not stream line", 0,
                        "pc.hypcexe.kiwi.entryroom.qs2");
                    return;
                }

                // 默认选择清晰度源
                StreamItem selectMethod = SelectPlayOutStream(selectLine, iForceSelectBitRate);
                // 没有可播放的线路
                if (selectMethod == null) {
                    bShowLineStream = false;
                    PlayerUnityHelper.ErrorLog("select stream error!");
                    EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.VideoReqCdnAddress,
                        tNotice.lPresenterUid, sContext, "req living info not stream line", 0,
                        "pc.hypcexe.kiwi.entryroom.qs2");
                    return;
                }

                //预览码率也需要 广告缓存页
                string _outSideTraceId = string.Empty;
                // While a pre-roll ad plays, its trace id is read under a lock on advPreRollInfo
                // and passed to PlayStreamItem; otherwise an empty trace id is passed.
                Advertise.AdvertiseVm adv = Advertise.AdvertiseVm.Instance;
                if (adv.IsPlayingPreRollAdv()) {
                    lock (adv.advPreRollInfo) {
                        _outSideTraceId = adv.advPreRollInfo.sTraceId;
                    }
                }

                this.vLineItems = vLineItems;
                // 0 here, in contrast to the 1 set by SwitchStreamItem and SwitchLineItem.
                iUserBehavior = 0;
                // The result of PlayStreamItem is not checked, so the flags below are set either
                // way.
                PlayStreamItem(selectMethod, sContext, iSituation, _outSideTraceId);
                bHasLivingStream = true;
                bShowLineStream = true;
                bVideoPlay = true;
                // Line changing is offered when there is at least one line and either several
                // lines or a single line with streams: 2 lines give true, 1 line with 0 streams
                // gives false.
                CanChangeLine = this.vLineItems.Count != 0 && (this.vLineItems.Count != 1
                                                               || this.vLineItems[0].vStreamItems != null &&
                                                               this.vLineItems[0].vStreamItems.Count != 0);

                // Source type 12 resets the replay bar and requests replay points; any other type
                // only sets lLastVideoVid to 0.
                if (tNotice.iSourceType == 12) {
                    ResetReplayBar();
                    ReqReplayPoint();
                }
                else {
                    lLastVideoVid = 0;
                }
            }
            catch (Exception ex) {
                PlayerUnityHelper.ErrorLog("HandleNormalLiveStream error:" + ex.Message);
            }
        }

        private void HandleLiveStreamInfoChangeNotice(ZENTERIX.BeginLiveNotice tNotice, int forceSelectRate = -1, bool keepPlaying = false) {
            // Applies changed stream info for the current presenter unless a pay-room limit is
            // active. It checks whether the playing stream is still offered. If it is not, or
            // forceSelectRate is positive, the stream restarts; otherwise only the line list is
            // refreshed.
            try {
                if (tNotice.lPresenterUid != lCurPid) {
                    return;
                }

                if (ePayRoomLimitType != PayRoomLimitType.None) {
                    return;
                }

                bool needChangeLiveStream = false;
                int iCurrentBitRate = -1;
                // With nothing playing, needChangeLiveStream stays false and iCurrentBitRate -1,
                // so only a positive forceSelectRate restarts the stream.
                if (PlayNowStreamItem != null) {
                    bool hitOldStream = false;
                    // server给的流地址包含切换的（可播流地址）
                    foreach (var streamInfo in tNotice.vStreamInfo) {
                        if (streamInfo.iPCPriorityRate != -1 &&
                            streamInfo.iLineIndex == PlayNowStreamItem.StreamInfo.iLineIndex &&
                            streamInfo.sStreamName == PlayNowStreamItem.StreamInfo.sStreamName) {
                            hitOldStream = true;
                            break;
                        }
                    }

                    // 维持播放时候跳过同名判定
                    if (hitOldStream && !keepPlaying) {
                        // pcs返回的码率列表Display名称排重
                        foreach (var mInfo in tNotice.vMultiStreamInfo) {
                            // 当前线路的清晰度级别 HD HD2 Display 名和 MultiStreamInfo 名一致
                            if (mInfo.sDisplayName == PlayNowStreamItem.MultiStreamInfo?.sDisplayName
                                && mInfo.iBitRate == PlayNowStreamItem.MultiStreamInfo?.iBitRate
                                && mInfo.iEnable != 1) {
                                // The playing quality counts as gone when the notice lists it,
                                // with the same display name and bitrate, but with iEnable other
                                // than 1.
                                hitOldStream = false;
                                break;
                            }
                        }
                    }

                    // 未登录用户切换动态画质，低于限制码率不触发重连，超过需要走重连逻辑
                    iCurrentBitRate = PlayNowStreamItem.MultiStreamInfo.iBitRate > 0
                        ? PlayNowStreamItem.MultiStreamInfo.iBitRate
                        : PlayNowStreamItem.LiveRate;
                    // For a user not logged in, the stream also restarts when the first listed
                    // quality is missing, at most 0 or below the login limit while the current
                    // bitrate is at or above it. With a limit of 2000, a first entry of 1200 and a
                    // current 4000, iCurrentBitRate becomes -1, so the restart falls back to the
                    // remembered or default bitrate.
                    if (hitOldStream && !keepPlaying && !FXService.Instance.bLogined) {
                        int iMinRate = -1;
                        if (tNotice.vMultiStreamInfo.Count > 0) {
                            var multiStreamInfo = tNotice.vMultiStreamInfo[0];
                            iMinRate = multiStreamInfo.iBitRate > 0
                                ? multiStreamInfo.iBitRate
                                : PlayNowStreamItem.LiveRate;
                        }

                        if ((iMinRate <= 0 || iMinRate < _iMaxRateWithoutLogin) && iCurrentBitRate >= _iMaxRateWithoutLogin) {
                            hitOldStream = false;
                            iCurrentBitRate = -1;
                        }
                    }

                    needChangeLiveStream = !hitOldStream;
                }

                LogHelper.LogInfo(
                    $"HandleLiveStreamInfoChangeNotice, need change live stream:{needChangeLiveStream}, current bitrate:{iCurrentBitRate}");

                // StopStream and ExitAllP2PGroup run first, then HandleNormalLiveStream reselects
                // with situation 7 and either the forced rate or the current bitrate, and
                // DelayRegP2PGroup is called last.
                if (needChangeLiveStream || forceSelectRate > 0) {
                    StopStream();
                    ExitAllP2PGroup();
                    HandleNormalLiveStream(tNotice, "", 7, forceSelectRate > 0 ? forceSelectRate : iCurrentBitRate);
                    DelayRegP2PGroup();

                    // Set after HandleNormalLiveStream, so the reselection above still sees the
                    // previous user choice; a forceSelectRate of -1 clears it, since
                    // SelectPlayOutStream only uses values above 0.
                    _iLastUserSelectBitRate = forceSelectRate;
                }
                else {
                    // Refresh path: the line list is rebuilt without stopping playback.
                    _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
                    (LineItem selectLine, ObservableCollection<LineItem> vLineItems) =
                        PlayerUnityHelper.GetStreamLine(tNotice, _iLiveBitRate, bPlayerSupportH265, _iMaxRateWithoutLogin);
                    if (selectLine == null) {
                        LogHelper.LogError("select line is null!");
                        bHasLivingStream = false;
                        // With no line, bShowLineStream stays true only when the notice still
                        // carries stream entries.
                        bShowLineStream = tNotice.vStreamInfo.Count > 0;
                        return;
                    }

                    this.vLineItems = vLineItems;
                    // The playing item and line are rebound to the new objects with the same line
                    // index and display name; the break leaves only the inner loop, so later lines
                    // are still scanned.
                    foreach (var vls in this.vLineItems) {
                        foreach (var ss in vls.vStreamItems) {
                            if (ss.LineIndex == PlayNowStreamItem.LineIndex &&
                                ss.sDisplayName == PlayNowStreamItem.sDisplayName) {
                                PlayNowStreamItem = ss;
                                PlayNowLineItem = vls;
                                break;
                            }
                        }
                    }

                    CanChangeLine = this.vLineItems.Count != 0 && (this.vLineItems.Count != 1
                        || this.vLineItems[0].vStreamItems != null && this.vLineItems[0].vStreamItems.Count != 0);
                }

            }
            catch {
            }
        }

        private StreamItem SelectPlayOutStream(LineItem curSelectLine, int iForceSelectBitRate) {
            // Returns null for a null line or an empty stream list, and after a logged exception.
            try {
                // When vStreamItems is null, the lifted comparison null <= 0 is false, so the
                // method goes on to the loop, which throws; the catch then logs and returns null.
                if (curSelectLine == null || curSelectLine.vStreamItems?.Count <= 0) {
                    return null;
                }

                //1.获取默认要播放的清晰度 
                //a)如果已经有选择清晰度：要求你继续按之前的选择清晰度
                //b)如果没有选择过，优先按照服务端下发的默认清晰度
                int defaultBitRate = _iDefaultBitRateFromServer > 0? _iDefaultBitRateFromServer: _iLiveBitRate;
                // Target priority: a positive iForceSelectBitRate, then a positive
                // _iLastUserSelectBitRate, then the server default or _iLiveBitRate, and 2500 when
                // those give 0 or less.
                int selectBitRate = defaultBitRate; 
                if (iForceSelectBitRate > 0) {
                    selectBitRate = iForceSelectBitRate;
                }
                else {
                    if (_iLastUserSelectBitRate > 0) {
                        selectBitRate = _iLastUserSelectBitRate;
                    }

                    if (selectBitRate <= 0) {
                        selectBitRate = 2500;
                    }
                }
                // 未登录用户，选择的清晰度小于登录限制码率
                if (!FXService.Instance.bLogined) {
                    // The cap applies to forced rates too; with a limit of 2000 any target becomes
                    // at most 1999.
                    selectBitRate = Math.Min(selectBitRate, _iMaxRateWithoutLogin - 1);
                }

                //2.根据要选择的清晰度（MultiStreamInfo.iBitRate）去匹配某条线路，如果没有该清晰度直接返回倒序播放
                //确定具体那条线路上的数据
                StreamItem firstStream = null;
                // An enabled stream with exactly the target wins at once; otherwise the first
                // enabled stream in list order at or below the target is kept, e.g. target 2500
                // over enabled streams 4000, 2000 and 1000 returns 2000.
                foreach (var stream in curSelectLine.vStreamItems) {
                    var tmpBitRate = stream.MultiStreamInfo.iBitRate > 0 ? stream.MultiStreamInfo.iBitRate : stream.LiveRate;
                    if (tmpBitRate == selectBitRate && stream.bEnabled) {
                        firstStream = null;
                        return stream;
                    }
                    else if (firstStream == null && tmpBitRate <= selectBitRate && stream.bEnabled) {
                        firstStream = stream;
                    }
                }

                if (firstStream != null) {
                    return firstStream;
                }
                else {
                    // With no enabled stream at or below the target, the line's last stream is
                    // returned, whether or not it is enabled.
                    return curSelectLine.vStreamItems[curSelectLine.vStreamItems.Count - 1];
                }

            }
            catch (Exception e) {
                PlayerUnityHelper.ErrorLog("SelectPlayOutStream error:" + e.Message);
            }

            return null;
        }
        #endregion
    }
}
