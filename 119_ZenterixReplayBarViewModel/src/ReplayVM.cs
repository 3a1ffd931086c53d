/*
 * Backs a replay bar for a live room. It requests playback marker points for the current room and
 * keeps them in a locked list. A timer slides a start/end time window, and the points still inside
 * that window are pushed to the view through UpdatePosAction. Room-change and no-living
 * notifications, registered in the constructor, reset everything through ClearReplayInfo on the UI
 * thread. ReqReplayInfo asks for a replay stream URL; its response rebuilds the window from the
 * current UTC time and then starts or switches playback through the Action callbacks. SetCurEvent
 * spreads one point's event elements over two left and two right panels and works out the kill
 * type. A shared instance comes from Instance().
 */
namespace Zenterix.ReplayBar.ViewModel
{
    using GalaSoft.MvvmLight.Threading;
    using ZENTERIX;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdLog;
    using Zenterix.MessageBus.CmdNet;
    using Zenterix.ReplayBar.Model;
    using global::MsgBus;
    using LocalCenter = global::MsgBus.LocalCenter;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Timers;
    using System.Windows;
    using Wup;
    using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

    public class ReplayVM : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the window update and
        /// UpdatePosAction run off the UI thread.
        /// </summary>
        private Timer updatePointPosTimer;

        /// <summary>
        /// Receives the points inside the window, in ascending list order, plus the window start
        /// and end.
        /// </summary>
        public Action<List<ReplayPointInfo>, long, long> UpdatePosAction;
        public Action InitAction;
        public long lStartTime { get; set; }
        public long lEndTime { get; set; }
        public int iRecordTime { get; set; }

        //是否有重播
        private bool _bHasReplay;
        /// <summary>
        /// Set raises change notification only when the value differs, but HasReplayAction is
        /// invoked on every assignment, including repeats of the same value.
        /// </summary>
        public bool bHasReplay
        {
            get { return _bHasReplay; }
            set
            {
                Set<bool>("bHasReplay", ref _bHasReplay, value);
                HasReplayAction?.Invoke(_bHasReplay);
            }
        }

        private bool _bMouseOnSlider;

        public bool bMouseOnSlider
        {
            get { return _bMouseOnSlider; }
            set
            {
                Set<bool>("bMouseOnSlider", ref _bMouseOnSlider, value);
                MouseOnSliderAction?.Invoke(_bMouseOnSlider);
            }
        }

        //是否在重播界面
        private bool _bInReplay;
        public bool bInReplay
        {
            get { return _bInReplay; }
            set
            {
                Set<bool>("bInReplay", ref _bInReplay, value);
            }
        }

        /// <summary>
        /// Result of SetCurEvent: BlueKill when only non-blue elements are dead, TeamFight when
        /// both sides have a dead element, and RedKill otherwise, including when no element is
        /// dead.
        /// </summary>
        public enum KillType
        {
            Type_BlueKill = 0,
            Type_RedKill,
            Type_TeamFight,
        };

        /// <summary>
        /// Starts true so the second left row stays hidden until UpdateLeftPanel finds more than
        /// three left elements.
        /// </summary>
        private bool _bLeftList2Empty = true;
        public bool bLeftList2Empty
        {
            get { return _bLeftList2Empty; }
            set
            {
                Set<bool>("bLeftList2Empty", ref _bLeftList2Empty, value);
            }
        }

        private bool _bRightList2Empty = true;
        public bool bRightList2Empty
        {
            get { return _bRightList2Empty; }
            set
            {
                Set<bool>("bRightList2Empty", ref _bRightList2Empty, value);
            }
        }
        /// <summary>
        /// First left row, holding at most three items; UpdateLeftPanel replaces the collection
        /// only when the needed count changes, and otherwise rewrites the existing items.
        /// </summary>
        private ObservableCollection<ReplayKillInfo> _vLeftEventList = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vLeftEventList
        {
            get
            {
                return _vLeftEventList;
            }
            set
            {
                Set<ObservableCollection<ReplayKillInfo>>("vLeftEventList", ref _vLeftEventList, value);
            }
        }

        /// <summary>
        /// Second left row, holding at most two items (elements four and five of the left group).
        /// </summary>
        private ObservableCollection<ReplayKillInfo> _vLeftEventList2 = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vLeftEventList2
        {
            get
            {
                return _vLeftEventList2;
            }
            set
            {
                Set<ObservableCollection<ReplayKillInfo>>("vLeftEventList2", ref _vLeftEventList2, value);
            }
        }

        private ObservableCollection<ReplayKillInfo> _vRigthEventList = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vRightEventList
        {
            get
            {
                return _vRigthEventList;
            }
            set
            {
                Set<ObservableCollection<ReplayKillInfo>>("vRightEventList", ref _vRigthEventList, value);
            }
        }

        private ObservableCollection<ReplayKillInfo> _vRigthEventList2 = new ObservableCollection<ReplayKillInfo>();
        public ObservableCollection<ReplayKillInfo> vRightEventList2
        {
            get
            {
                return _vRigthEventList2;
            }
            set
            {
                Set<ObservableCollection<ReplayKillInfo>>("vRightEventList2", ref _vRigthEventList2, value);
            }
        }

        private KillType _eKillType;
        public KillType eKillType
        {
            get { return _eKillType; }
            set
            {
                Set<KillType>("eKillType", ref _eKillType, value);
            }
        }

        private string _sBarIcon = "";
        public string sBarIcon
        {
            get
            {
                return _sBarIcon;
            }

            set
            {
                Set<string>("sBarIcon", ref _sBarIcon, value);
            }
        }


        /// <summary>
        /// Slider range defaults to 10000; nothing in this class changes it.
        /// </summary>
        private int _iSliderMax = 10000;
        public int iSliderMax
        {
            get
            {
                return _iSliderMax;
            }

            set
            {
                Set<int>("iSliderMax", ref _iSliderMax, value);
            }
        }

        public enum ReqFragmentType
        {
            Type_Short = 1,
            Type_Long,
        };

        private bool _bTimeVisible;
        public bool bTimeVisible
        {
            get { return _bTimeVisible; }
            set
            {
                Set<bool>("bTimeVisible", ref _bTimeVisible, value);
            }
        }
        public int iStartLiveTime { get; set; }
        //直播状态描述
        private string _sLiveDesc = "";
        /// <summary>
        /// The setter does not raise change notification for sLiveDesc; it only toggles
        /// bTimeVisible.
        /// </summary>
        public string sLiveDesc
        {
            get
            {
                return _sLiveDesc;
            }

            set
            {
                _sLiveDesc = value;
                // The time is hidden when the description contains "重播"; it is shown for any other
                // text, including null or empty.
                if (!String.IsNullOrEmpty(_sLiveDesc) && _sLiveDesc.Contains("重播"))
                {
                    bTimeVisible = false;
                }
                else
                {
                    bTimeVisible = true;
                }
            }
        }

        //直播时间
        private string _sLiveTime = "";
        public string sLiveTime
        {
            get
            {
                return _sLiveTime;
            }

            set
            {
                Set<string>("sLiveTime", ref _sLiveTime, value);
            }
        }

        public int iBitRate { get; set; }

        /// <summary>
        /// Used as its own lock object, because the timer thread, network responses and
        /// ClearReplayInfo all modify it.
        /// </summary>
        public List<ReplayPointInfo> vMatchPlaybackPoint = new List<ReplayPointInfo>();

        /// <summary>
        /// Cleared by the first visible call to OnReplayGridVisibleChanged and never reset in this
        /// class, so that call requests points only once per instance.
        /// </summary>
        public bool bFirstInit = true;
        private string sLastVodUrl = "";

        /// <summary>
        /// Seek offset in seconds into the replay window, set by OnGetReplayInfo and SeekReplay and
        /// reused by ResumeReplay.
        /// </summary>
        public long lCurSeekTime;
        public bool bPause;

        public ReplayVM()
        {
            updatePointPosTimer = new Timer();
            // 10000 ms, matching the 10 added to the window on each tick.
            updatePointPosTimer.Interval = 10000;
            updatePointPosTimer.Elapsed += OnReplayTimerTimeOut;
            // The room-change handler ignores anchors. On entering a live room with source type 12
            // it clears state and re-requests points; in every other enter or leave case it only
            // clears.
            CenterInfo.Instance().Register(LocalCenterDefine.notifyRoomChanged, (o) =>
            {
                try
                {
                    var entity = o as LocalCenter.NotifyRoomChanged;
                    // Null input ends the handler here; a non-null object of another type makes
                    // entity null, and the exception from entity.bAnchor is swallowed by the empty
                    // catch.
                    if (o == null)
                    {
                        return;
                    }
                    if (entity.bAnchor)
                    {
                        return;
                    }
                    if (entity.bEnter)
                    {
                        var rsp = CenterInfo.Instance().LivingInfoRsp as GetLivingInfoRsp;
                        if (rsp == null)
                        {
                            return;
                        }
                        //当前正在直播
                        if (rsp.bIsLiving > 0 && rsp.tNotice.iSourceType == 12)
                        {
                            //初始经营
                            ClearReplayInfo();
                            ReqReplayPoint();
                        }
                        else
                        {
                            ClearReplayInfo();
                        }
                    }
                    else
                    {
                        ClearReplayInfo();
                    }
                }
                catch (Exception)
                {

                }
            });

            // Any notification that carries a NotifyNoLivingInfo payload resets the replay bar.
            CenterInfo.Instance().Register(LocalCenterDefine.notifyNoLivingInfo, (obj) =>
            {
                try
                {
                    if (!(obj is LocalCenter.NotifyNoLivingInfo))
                        return;
                    ClearReplayInfo();
                }
                catch (Exception)
                {

                }
            });

        }

        /// <summary>
        /// The window slides by 10 seconds per tick. The start moves only once the width has
        /// reached iRecordTime. Example: start 1000, end 1590, iRecordTime 600 gives end 1600; the
        /// next tick, with width 600, gives start 1010 and end 1610.
        /// </summary>
        private void OnReplayTimerTimeOut(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (lEndTime - lStartTime >= iRecordTime)
                {
                    lStartTime += 10;
                }
                lEndTime += 10;
                NotifyUIUpdatePos();
            }
            catch (Exception ei)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
            }
        }

        //刷新打点
        public void NotifyUIUpdatePos()
        {
            try
            {
                List<ReplayPointInfo> tPointTmp = new List<ReplayPointInfo>();
                // Points whose lTimeTick is before lStartTime are removed for good, not just
                // hidden.
                lock (vMatchPlaybackPoint)
                {
                    // Walking backwards keeps RemoveAt from shifting entries that have not been
                    // visited yet. Kept points are therefore collected newest-index-first, and the
                    // Reverse below restores list order.
                    for (int i = vMatchPlaybackPoint.Count - 1; i >= 0; i--)
                    {
                        if (vMatchPlaybackPoint[i].lTimeTick < lStartTime)
                        {
                            vMatchPlaybackPoint.RemoveAt(i);
                        }
                        else
                        {
                            tPointTmp.Add(vMatchPlaybackPoint[i]);
                        }

                    }
                }
                tPointTmp.Reverse();
                // The copy is passed outside the lock, so the handler never runs while the point
                // list is locked.
                UpdatePosAction?.Invoke(tPointTmp, lStartTime, lEndTime);
            }
            catch
            {

            }
        }

        //第一次进入刷新打点
        internal void OnReplayGridVisibleChanged(bool bVisible)
        {
            try
            {
                // Points are fetched here only the first time the grid becomes visible; later
                // refreshes come from room changes, DoBackToLive and notices.
                if (bFirstInit && bVisible)
                {
                    bFirstInit = false;
                    ReqReplayPoint();
                }
            }
            catch
            {

            }
        }

        //请求重播打点
        private void ReqReplayPoint()
        {
            try
            {
                var req = new GetMatchPlaybackPointPosReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lPid = CenterInfo.Instance().lRoomPid;

                var tReq = new TafReq();
                // The response arrives through act3 in OnGetRelayPointPos.
                tReq.Pack = WupHelper.MakeupPacket(req, "mobileui", "getMatchPlaybackPointPos");
                tReq.act3 += OnGetRelayPointPos;
                // When NetImpl reports its timeout flag, the request is sent in OnlyNetNoBlock
                // mode.
                if (NetImpl.Impl.bNetReqTimeoutFlag)
                {
                    tReq.eReqMode = TafReq.ReqModeTag.OnlyNetNoBlock;
                }
                NetImpl.Impl.NetRequest(tReq);
            }
            catch(Exception ei)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
            }
            
        }

        /// <summary>
        /// Returns how many items the two first rows hold, at most 3 + 3, because the second rows
        /// are not counted. Null or empty events and points of type 4 return 0 and leave the panels
        /// and eKillType untouched.
        /// </summary>
        internal int SetCurEvent(ReplayPointInfo tPoint)
        {
            try
            {
                if (tPoint == null || tPoint.vEvent == null || tPoint.vEvent.Count == 0)
                {
                    return 0;
                }

                bool bRedKill = false;
                bool bBlueKill = false;

                if (tPoint.iPointType != 4)
                {
                    //这两个是点爆一方的
                    List<MatchPlaybackElementInfo> vLeftTmp = new List<MatchPlaybackElementInfo>();
                    List<MatchPlaybackElementInfo> vRightTmp = new List<MatchPlaybackElementInfo>();
                    // Despite the name, tIsRed holds the bIsBlue value of the first left element,
                    // and the left panel collects every element with that same bIsBlue value.
                    bool tIsRed = false;
                    //左面板红色优先来自vLeftInfo，蓝色优先来自vRightInfo
                    foreach (var ev in tPoint.vEvent)
                    {
                        foreach (var element in ev.vLeftInfo)
                        {
                            // Only the first left element seen across all events sets tIsRed.
                            // Later left elements with the other bIsBlue value are moved to the
                            // right group.
                            if (vLeftTmp.Count == 0)
                            {
                                tIsRed = element.bIsBlue;
                                vLeftTmp.Add(element);
                            }
                            else
                            {
                                if (tIsRed == element.bIsBlue)
                                {
                                    vLeftTmp.Add(element);
                                }
                                else
                                {
                                    vRightTmp.Add(element);
                                }
                            }
                        }
                        // Right-side elements are also sorted by tIsRed. If no left element has
                        // been seen yet, tIsRed is still false, so non-blue right elements go to
                        // the left group.
                        foreach (var element in ev.vRightInfo)
                        {
                            if (tIsRed == element.bIsBlue)
                            {
                                vLeftTmp.Add(element);
                            }
                            else
                            {
                                vRightTmp.Add(element);
                            }
                        }
                    }

                    // The left and right panels share the two kill flags, so a dead element on
                    // either side counts toward eKillType.
                    int iLeftCnt = UpdateLeftPanel(ref bRedKill, ref bBlueKill, vLeftTmp);
                    int iRightCnt = UpdateRightPanel(ref bRedKill, ref bBlueKill, vRightTmp);
                    if (bBlueKill && bRedKill)
                    {
                        eKillType = KillType.Type_TeamFight;
                    }
                    else if (bBlueKill)
                    {
                        eKillType = KillType.Type_BlueKill;
                    }
                    else
                    {
                        eKillType = KillType.Type_RedKill;
                    }
                    return iLeftCnt + iRightCnt;
                }

            }
            catch
            {
            }
            return 0;

        }

        /// <summary>
        /// Fills the first right row with up to three elements and the second with the next two, so
        /// elements past the fifth are not shown. The result is the first row's count only.
        /// </summary>
        private int UpdateRightPanel(ref bool bRedKill, ref bool bBlueKill, List<MatchPlaybackElementInfo> vRightTmp)
        {
            try
            {
                int iCurRightCntAssume = Math.Min(vRightTmp.Count, 3);
                // Replacing the collection goes through the setter, which raises change
                // notification; otherwise the existing items are updated in place.
                if (vRightEventList.Count == 0 || vRightEventList.Count != iCurRightCntAssume)
                {
                    ObservableCollection<ReplayKillInfo> tData = new ObservableCollection<ReplayKillInfo>();
                    for (int i = 0; i < iCurRightCntAssume; i++)
                    {
                        tData.Add(new ReplayKillInfo { });
                    }

                    vRightEventList = tData;
                }

                int iLoop = 0;
                for (; iLoop < iCurRightCntAssume; iLoop++)
                {
                    var element = vRightTmp.ElementAt(iLoop);
                    vRightEventList.ElementAt(iLoop).sElementIcon = element.sElementIcon;
                    vRightEventList.ElementAt(iLoop).iIsDead = element.iIsDead;
                    vRightEventList.ElementAt(iLoop).bIsBlue = element.bIsBlue;
                    // A dead blue element counts as a red kill, and a dead non-blue element counts
                    // as a blue kill.
                    if (element.iIsDead == 1 && element.bIsBlue)
                    {
                        bRedKill = true;
                    }
                    if (element.iIsDead == 1 && !element.bIsBlue)
                    {
                        bBlueKill = true;
                    }
                }

                // Example: 4 elements give min(1, 2) = 1 item in the second row, taken from index
                // 3. With 2 elements the result is min(-1, 2) = -1, so the row is marked empty and
                // cleared.
                iCurRightCntAssume = Math.Min(vRightTmp.Count - 3, 2);
                bRightList2Empty = iCurRightCntAssume <= 0;
                if (!bRightList2Empty)
                {
                    if (vRightEventList2.Count == 0 || vRightEventList2.Count != iCurRightCntAssume)
                    {
                        ObservableCollection<ReplayKillInfo> tData = new ObservableCollection<ReplayKillInfo>();
                        for (int i = 0; i < iCurRightCntAssume; i++)
                        {
                            tData.Add(new ReplayKillInfo { });
                        }

                        vRightEventList2 = tData;
                    }
                    for (int jj = 0; jj < iCurRightCntAssume; jj++)
                    {
                        // iLoop continues from where the first row stopped, so the second row
                        // starts at index 3.
                        var element = vRightTmp.ElementAt(iLoop++);
                        vRightEventList2.ElementAt(jj).sElementIcon = element.sElementIcon;
                        vRightEventList2.ElementAt(jj).iIsDead = element.iIsDead;
                        vRightEventList2.ElementAt(jj).bIsBlue = element.bIsBlue;
                        if (element.iIsDead == 1 && element.bIsBlue)
                        {
                            bRedKill = true;
                        }
                        if (element.iIsDead == 1 && !element.bIsBlue)
                        {
                            bBlueKill = true;
                        }
                    }
                }
                else
                {
                    vRightEventList2.Clear();
                }
            }
            catch (Exception ei)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
            }
            // After an exception this still returns whatever count the first row reached.
            return vRightEventList.Count;
        }

        /// <summary>
        /// Mirrors UpdateRightPanel for the left group: up to three items in the first row and two
        /// more in the second, and only the first row's count is returned.
        /// </summary>
        private int UpdateLeftPanel(ref bool bRedKill, ref bool bBlueKill, List<MatchPlaybackElementInfo> vLeftTmp)
        {
            try
            {
                int iCurLeftCntAssume = Math.Min(vLeftTmp.Count, 3);
                if (vLeftEventList.Count == 0 || vLeftEventList.Count != iCurLeftCntAssume)
                {
                    ObservableCollection<ReplayKillInfo> tData = new ObservableCollection<ReplayKillInfo>();
                    for (int i = 0; i < iCurLeftCntAssume; i++)
                    {
                        tData.Add(new ReplayKillInfo { });
                    }

                    vLeftEventList = tData;
                }

                int iLoop = 0;
                for (; iLoop < iCurLeftCntAssume; iLoop++)
                {
                    var element = vLeftTmp.ElementAt(iLoop);
                    vLeftEventList.ElementAt(iLoop).sElementIcon = element.sElementIcon;
                    vLeftEventList.ElementAt(iLoop).iIsDead = element.iIsDead;
                    vLeftEventList.ElementAt(iLoop).bIsBlue = element.bIsBlue;
                    if (element.iIsDead == 1 && element.bIsBlue)
                    {
                        bRedKill = true;
                    }
                    if (element.iIsDead == 1 && !element.bIsBlue)
                    {
                        bBlueKill = true;
                    }
                }

                // Example: 7 left elements give min(4, 2) = 2 items in the second row (indexes 3
                // and 4); indexes 5 and 6 are dropped.
                iCurLeftCntAssume = Math.Min(vLeftTmp.Count - 3, 2);
                bLeftList2Empty = iCurLeftCntAssume <= 0;
                if (!bLeftList2Empty)
                {
                    if (vLeftEventList2.Count == 0 || vLeftEventList2.Count != iCurLeftCntAssume)
                    {
                        ObservableCollection<ReplayKillInfo> tData = new ObservableCollection<ReplayKillInfo>();
                        for (int i = 0; i < iCurLeftCntAssume; i++)
                        {
                            tData.Add(new ReplayKillInfo { });
                        }

                        vLeftEventList2 = tData;
                    }
                    for (int jj = 0; jj < iCurLeftCntAssume; jj++)
                    {
                        var element = vLeftTmp.ElementAt(iLoop++);
                        vLeftEventList2.ElementAt(jj).sElementIcon = element.sElementIcon;
                        vLeftEventList2.ElementAt(jj).iIsDead = element.iIsDead;
                        vLeftEventList2.ElementAt(jj).bIsBlue = element.bIsBlue;
                        if (element.iIsDead == 1 && element.bIsBlue)
                        {
                            bRedKill = true;
                        }
                        if (element.iIsDead == 1 && !element.bIsBlue)
                        {
                            bBlueKill = true;
                        }
                    }
                }
                else
                {
                    vLeftEventList2.Clear();
                }
            }
            catch (Exception ei)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
            }
            return vLeftEventList.Count;
        }

        //获取重播打点响应
        private void OnGetRelayPointPos(UniPacket response, object obj, int ret)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<GetMatchPlaybackPointPosRsp>(response);
                if (rsp == null)
                {
                    var l = new TafLog("GetMultiPKPanelInfoRsp is empty");
                    CommImpl.Impl.PostMessage(l);
                    return;
                }
                // A response without a record leaves the existing window, points and timer exactly
                // as they were.
                if (rsp.iHasLiveRecord == 0)
                {
                    var l = new TafLog("iHasLiveRecord is false");
                    CommImpl.Impl.PostMessage(l);
                    return;
                }

                // Any nonzero iHasLiveRecord continues past this point, but bHasReplay is true
                // only for the value 1.
                bHasReplay = rsp.iHasLiveRecord == 1;
                // lStartTime must be set before UpdatePointList, which adds it to each point's
                // relative iTime.
                lStartTime = rsp.lStartTime;
                lEndTime = rsp.lEndTime;
                this.iRecordTime = rsp.iRecordTime;

                // Stopping before starting restarts the timer whether or not it was already
                // running.
                if (updatePointPosTimer.Enabled)
                {
                    updatePointPosTimer.Stop();
                }
                updatePointPosTimer.Start();

                UpdatePointList(rsp.vPoint);
                NotifyUIUpdatePos();

                var tLog = new TafLog($"lStartTime={lStartTime},lEndTime={lEndTime},iHasLiveRecord={rsp.iHasLiveRecord},iCurSeekTime={lCurSeekTime},rsp.vPoint={rsp.vPoint.Count}");
                CommImpl.Impl.PostMessage(tLog);

            }
            catch (Exception ei)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
            }

        }

        //实时更新重播打点
        public void DoReplayPointUpdateNotice(long uri, List<byte> data)
        {
            try
            {
                var rsp = WupHelper.ByteToResp<MatchPlaybackPointNotice>(data.ToArray());
                if (rsp.lPid != CenterInfo.Instance().lRoomPid)
                {
                    return;
                }


                // Outside replay, new points are appended to the list without clearing it. During
                // replay they are not stored; NoticeNewEventAction is only raised.
                if (!bInReplay)
                {
                    UpdatePointList(rsp.vPoint, true);
                }
                else
                {
                    NoticeNewEventAction?.Invoke();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts server points into ReplayPointInfo with an absolute lTimeTick = iTime +
        /// lStartTime; for example, iTime 30 with lStartTime 1000 gives 1030. By default the list
        /// is replaced; bAdd appends.
        /// </summary>
        private void UpdatePointList(List<MatchPlaybackPoint> vPoint, bool bAdd = false)
        {
            try
            {
                lock (vMatchPlaybackPoint)
                {
                    if (!bAdd)
                    {
                        vMatchPlaybackPoint.Clear();
                    }

                    foreach (var point in vPoint)
                    {
                        ReplayPointInfo tPoint = new ReplayPointInfo();
                        tPoint.lTimeTick = point.iTime + lStartTime;
                        tPoint.vEvent = point.vEvent;
                        tPoint.lIdentify = point.lIdentify;
                        tPoint.iPointType = point.iPointType;
                        tPoint.sBackground = point.sBackground;
                        foreach (var ev in point.vEvent)
                        {
                            // The bar icon comes from the first event with template 2; points
                            // without one keep ReplayPointInfo's default value.
                            if (ev.iEventTemplate == 2)
                            {
                                tPoint.sBarIcon = ev.sBarIcon;
                                break;
                            }

                        }
                        vMatchPlaybackPoint.Add(tPoint);
                    }
                }
            }
            catch
            {

            }
        }

        //请求直播片段
        internal void ReqReplayInfo()
        {
            try
            {
                var req = new GetMatchPlaybackInfoReq();
                req.tId = CenterInfo.Instance().UserId();
                req.lPid = CenterInfo.Instance().lRoomPid;
                req.iDurationType = 2;
                req.sStreamName = "";
                req.iBitrate = iBitRate;
                req.iNeedDotInfo = 1;
                req.iFreeFlag = 0;

                var tReq = new TafReq();
                // The response is handled in OnGetReplayInfo, and the same OnlyNetNoBlock rule as
                // ReqReplayPoint applies.
                tReq.Pack = WupHelper.MakeupPacket(req, "mobileui", "getMatchPlaybackInfo");
                tReq.act3 += OnGetReplayInfo;
                if (NetImpl.Impl.bNetReqTimeoutFlag)
                {
                    tReq.eReqMode = TafReq.ReqModeTag.OnlyNetNoBlock;
                }
                NetImpl.Impl.NetRequest(tReq);
                var tLog = new TafLog($"lUid={req.tId.lUid},lPid={req.lPid},bFirstReqVideo={bFirstReqVideo}");
                CommImpl.Impl.PostMessage(tLog);
            }
            catch (Exception ei)
            {
                CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
            }
        }

        private void OnGetReplayInfo(UniPacket response, object obj, int ret)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<GetMatchPlaybackInfoRsp>(response);
                // A missing response or an empty URL only raises NoticeReqReplayErr; the window,
                // points and timer stay unchanged.
                if (rsp == null || String.IsNullOrEmpty(rsp.sUrl))
                {
                    NoticeReqReplayErr?.Invoke();

                    var tmp = new TafLog("OnGetReplayInfo is empty");
                    CommImpl.Impl.PostMessage(tmp);
                    return;
                }

                lock (vMatchPlaybackPoint)
                {
                    vMatchPlaybackPoint.Clear();
                }

                // The timer is stopped and not restarted here, so the window stays fixed during
                // replay until OnGetRelayPointPos starts the timer again.
                if (updatePointPosTimer.Enabled)
                {
                    updatePointPosTimer.Stop();
                }

                // Example: progress 75 with fDuration 600 gives (100 - 75) * 600 / 100 = 150. The
                // default progress of 100 gives 0.
                lCurSeekTime = (long)((100 - dCurProgressPercent) * rsp.fDuration / 100);
                // The window ends at the current Unix time in seconds and is fDuration seconds
                // wide. It is set before UpdatePointList so that the point ticks are based on the
                // new start.
                lEndTime = (long)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
                lStartTime = lEndTime - (long)rsp.fDuration;
                UpdatePointList(rsp.vPoint);
                NotifyUIUpdatePos();

                // The first request after a reset starts playback at lCurSeekTime. After that, a
                // URL on the same host is only swapped in through UpdateReplayUrlAction, and a URL
                // on a different host restarts playback through RealTimeReplayAction.
                if (bFirstReqVideo)
                {
                    bFirstReqVideo = false;
                    RealTimeReplayAction?.Invoke(rsp.sUrl, lCurSeekTime, false);
                }
                else
                {
                    Uri oldUri = new Uri(sLastVodUrl);
                    Uri newUri = new Uri(rsp.sUrl);
                    if (oldUri == null || oldUri.Host == newUri.Host)
                    {
                        UpdateReplayUrlAction?.Invoke(rsp.sUrl);
                    }
                    else
                    {
                        RealTimeReplayAction?.Invoke(rsp.sUrl, lCurSeekTime, false);
                    }

                }
                // This URL is stored for host comparison on the next response and for
                // ResumeReplay.
                sLastVodUrl = rsp.sUrl;

                var tLog = new TafLog($"lStartTime={lStartTime},lEndTime={lEndTime},rsp.sUrl={rsp.sUrl},iCurSeekTime={lCurSeekTime},rsp.vPoint={rsp.vPoint.Count}");
                CommImpl.Impl.PostMessage(tLog);
            }
            catch (Exception)
            {

            }

        }
        internal void SeekReplay()
        {
            try
            {
                // This uses the progress percent directly: width 600 with progress 25 gives 150.
                // Both values are cast to int for the callback.
                var iDuration = lEndTime - lStartTime;
                lCurSeekTime = (long)(dCurProgressPercent * iDuration * 1.0 / 100.0);
                RealTimeReplaySeekAction?.Invoke((int)lCurSeekTime, (int)iDuration);

            }
            catch (Exception)
            {

            }
        }
        private void ClearReplayInfo()
        {

            // Runs the reset directly when already on the UI thread and otherwise queues it to the
            // dispatcher, because it changes bound collections and properties.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    lStartTime = 0;
                    lEndTime = 0; ;
                    lock (vMatchPlaybackPoint)
                    {
                        vMatchPlaybackPoint.Clear();
                    }
                    bHasReplay = false;
                    if (updatePointPosTimer.Enabled)
                    {
                        updatePointPosTimer.Stop();
                    }
                    // InitAction runs after the window and points are cleared but before the event
                    // panels are reset.
                    InitAction?.Invoke();

                    bInReplay = false;
                    vLeftEventList.Clear();
                    vLeftEventList2.Clear();
                    vRightEventList.Clear();
                    vRightEventList2.Clear();
                    bLeftList2Empty = true;
                    bRightList2Empty = true;
                    // Resetting bFirstReqVideo and the progress makes the next OnGetReplayInfo
                    // start fresh playback at offset 0.
                    bFirstReqVideo = true;
                    dCurProgressPercent = 100;
                    lCurSeekTime = 0;
                    sLiveTime = "";
                    sLastVodUrl = "";
                    bPause = false;
                    bMouseOnSlider = false;
                }
                catch (Exception ei)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("异常：{0}", ei.Message), true));
                }

            });

        }

        /// <summary>
        /// Switches playback to the live stream, then re-requests points; a response with a record
        /// restarts the window timer.
        /// </summary>
        public void DoBackToLive()
        {
            PlayLiveStreamAction?.Invoke();
            ReqReplayPoint();
        }

        public void ResumeReplay()
        {
            try
            {
                // Plays the last replay URL again from lCurSeekTime, passing true as the third
                // argument, unlike the false used in OnGetReplayInfo.
                RealTimeReplayAction?.Invoke(sLastVodUrl, lCurSeekTime, true);
            }
            catch (Exception)
            {

                throw;
            }
        }

       


        public bool bFirstReqVideo = true;

        /// <summary>
        /// Slider position as a percentage, 0 to 100, read by OnGetReplayInfo and SeekReplay and
        /// reset to 100 by ClearReplayInfo.
        /// </summary>
        public double dCurProgressPercent = 100;

        public Action<string, long, bool> RealTimeReplayAction;
        public Action PlayLiveStreamAction;
        public Action<int, int> RealTimeReplaySeekAction;
        public Action<string> UpdateReplayUrlAction;
        public Action<bool> HasReplayAction;
        public Action<bool> MouseOnSliderAction;
        public Action NoticeNewEventAction;
        public Action NoticeReqReplayErr;
        private static ReplayVM _instance;
        static object LockInstance = new object();
        /// <summary>
        /// Double-checked locking creates the instance once, so the constructor's notification
        /// handlers are registered once for the shared instance.
        /// </summary>
        public static ReplayVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new ReplayVM();
                    }
                }
            }
            return _instance;
        }
    }
}
