/*
 * Runs the offline ad on the watch page, normally through the one lazily created Instance.
 * SetInfoBeginLiving reacts to entering and leaving a room; on entry it decodes the living info
 * and, when the room is offline or live without a stream, asks the server for the presenter's
 * schedule and the advertise plugin for an offline ad. PostAdInfoToApplet copies the first
 * returned ad into bindable properties and precomputes progress milestones. SetOfflineAdv hands
 * the video address to the video player plugin, and OfflineAdvVideoStart starts a 100 ms timer
 * that counts down, posts progress tracks and ends the ad. Every report goes through ReportTrack,
 * which reads the shared fields sPlayAmsJson, iCurrentProgress and iPlayProgress, so each caller
 * sets those first.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;
using System;
using System.Timers;
using BelvaTra.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using BelvaTra.Report;
using Zenterix.WatchPage.Module.Tool;
using Zenterix.WatchPage.Module.LRoom;
using Zenterix.WatchPage.ViewModel;
using System.Windows.Controls;
using BelvaTra.Log;
using Wup;
using ZENTERIX;
using System.Text;
using System.Runtime.InteropServices;
using VelreNex.TeldaTix;
using System.Linq;

namespace Zenterix.WatchPage.Module.AInfo.OfflineAdv
{
    class OfflineAdvViewModel : ViewModelBase
    {
        OfflineAdvView m_OfflineAdvView;

        /// <summary>
        /// Keeps one view instance and moves it between hosts. When the view already sits in
        /// another Grid, that Grid's children are cleared so the view has no parent before it is
        /// added again, since a WPF element can have only one parent. The target Grid is emptied
        /// first so the view is its only child. Passing the current parent does nothing, and any
        /// exception, including one from a null grid, is swallowed.
        /// </summary>
        public void CreateOfflineAdvView(Grid grNew)
        {
            try
            {
                if (m_OfflineAdvView == null)
                {
                    m_OfflineAdvView = new OfflineAdvView();
                }

                Grid grInfo = m_OfflineAdvView.Parent as Grid;
                if (grInfo != grNew)
                {
                    if (grInfo != null)
                    {
                        grInfo.Children.Clear();
                    }

                    if (grNew.Children.Count > 0)
                    {
                        grNew.Children.Clear();
                    }

                    grNew.Children.Add(m_OfflineAdvView);
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Lazy&lt;T&gt; with the default mode builds the instance once on first access, even when
        /// several threads ask at the same time.
        /// </summary>
        public static OfflineAdvViewModel Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        private static Lazy<OfflineAdvViewModel> lazyInstance = new Lazy<OfflineAdvViewModel>(() => new OfflineAdvViewModel());

        /// <summary>
        /// ReportTrack posts every track notice through this bus.
        /// </summary>
        MsgBusImpl m_bus = new MsgBusImpl();

        /// <summary>
        /// Default forecast text, shown again by OnCallLiveSchedule when the schedule and the
        /// description are both empty.
        /// </summary>
        private string _sLiveForecast = "直播预告：主播正在赶来...";
        /// <summary>
        /// 直播预热文案
        /// </summary>
        public string sLiveForecast
        {
            get
            {
                return _sLiveForecast;
            }
            set
            {
                Set(nameof(sLiveForecast), ref _sLiveForecast, value);
            }
        }

        /// <summary>
        /// Starts as END; LivingStateChange and ReportAdvShutdown overwrite it, and the shutdown
        /// report sends it as the status property.
        /// </summary>
        private int _iStatus = (int)EOfflineLivingStatus.OFFLINE_LIVING_STATUS_END;
        public int iStatus
        {
            get
            {
                return _iStatus;
            }
            set
            {
                Set(nameof(iStatus), ref _iStatus, value);
            }
        }

        private bool _bShowAdv = false;
        /// <summary>
        /// 显示离线广告
        /// </summary>
        public bool bShowAdv
        {
            get
            {
                return _bShowAdv;
            }
            set
            {
                Set(nameof(bShowAdv), ref _bShowAdv, value);
                // These two steps run on every assignment, even one that leaves the value
                // unchanged, so ToolVM stays in step and listeners get the value each time.
                ToolVM.Instance.bShowAdv = value;
                ShowAdvEvent?.Invoke(value);
            }
        }

        private bool _bPlayingAdv = false;
        /// <summary>
        /// 离线广告正在播放
        /// </summary>
        public bool bPlayingAdv
        {
            get
            {
                return _bPlayingAdv;
            }
            set
            {
                Set(nameof(bPlayingAdv), ref _bPlayingAdv, value);

            }
        }

        /// <summary>
        /// Stays true unless SetOfflineAdv finds neither a transfer address nor a video address.
        /// </summary>
        bool _bHasVideo = true;
        /// <summary>
        /// 是否有视频广告
        /// </summary>
        public bool bHasVideo
        {
            get
            {
                return _bHasVideo;
            }
            set
            {
                Set(nameof(bHasVideo), ref _bHasVideo, value);
            }
        }

        private bool _bBeginPlayingAdv = false;
        /// <summary>
        /// 开始播放视频广告
        /// </summary>
        public bool bBeginPlayingAdv
        {
            get
            {
                return _bBeginPlayingAdv;
            }
            set
            {
                Set(nameof(bBeginPlayingAdv), ref _bBeginPlayingAdv, value);
            }
        }

        /// <summary>
        /// Starts true, is cleared when an ad arrives and is set again when the countdown ends.
        /// </summary>
        bool _bFinishAdv = true;
        /// <summary>
        /// 视频广告播放完成
        /// </summary>
        public bool bFinishAdv
        {
            get
            {
                return _bFinishAdv;
            }
            set
            {
                Set(nameof(bFinishAdv), ref _bFinishAdv, value);
            }
        }

        private bool _bVolumeMute = false;
        /// <summary>
        /// 视频广告静音
        /// </summary>
        public bool bVolumeMute
        {
            get
            {
                return _bVolumeMute;
            }
            set
            {
                Set(nameof(bVolumeMute), ref _bVolumeMute, value);
                // Chooses the speaker icon for the new state; the same flag becomes Voice (0
                // muted, 1 unmuted) in every track report.
                if (value)
                {
                    sVolumePath = "/Zenterix.WatchPage;Component/Resources/Advertise/volumeMute.png";
                }
                else
                {
                    sVolumePath = "/Zenterix.WatchPage;Component/Resources/Advertise/volumeOpen.png";
                }
            }
        }

        string _sVolumePath = "/Zenterix.WatchPage;Component/Resources/Advertise/volumeOpen.png";
        /// <summary>
        /// 视频广告静音图片路径
        /// </summary>
        public string sVolumePath
        {
            get
            {
                return _sVolumePath;
            }
            set
            {
                Set(nameof(sVolumePath), ref _sVolumePath, value);
            }
        }

        string _sLandingUrl = "";
        /// <summary>
        /// 视频广告路由
        /// </summary>
        public string sLandingUrl
        {
            get
            {
                return _sLandingUrl;
            }
            set
            {
                Set(nameof(sLandingUrl), ref _sLandingUrl, value);
            }
        }

        /// <summary>
        /// Copied from the ad and sent unchanged with every track notice, like sId below.
        /// </summary>
        string _sSe = "";
        /// <summary>
        /// 广告数据上报所需参数
        /// </summary>
        public string sSe
        {
            get
            {
                return _sSe;
            }
            set
            {
                Set(nameof(sSe), ref _sSe, value);
            }
        }

        string _sId = "";
        /// <summary>
        /// 广告数据上报所需参数
        /// </summary>
        public string sId
        {
            get
            {
                return _sId;
            }
            set
            {
                Set(nameof(sId), ref _sId, value);
            }
        }

        string _sImageUrl = "";
        /// <summary>
        /// 图片广告链接
        /// </summary>
        public string sImageUrl
        {
            get
            {
                return _sImageUrl;
            }
            set
            {
                Set(nameof(sImageUrl), ref _sImageUrl, value);
            }
        }

        private int _iInteractionType = 0;
        /// <summary>
        /// 互动类型
        /// </summary>
        public int iInteractionType
        {
            get
            {
                return _iInteractionType;
            }
            set
            {
                Set(nameof(iInteractionType), ref _iInteractionType, value);
            }
        }

        string _sVideoUrl = "";
        /// <summary>
        /// 视频广告
        /// </summary>
        public string sVideoUrl
        {
            get
            {
                return _sVideoUrl;
            }
            set
            {
                Set(nameof(sVideoUrl), ref _sVideoUrl, value);
            }
        }

        /// <summary>
        /// SetOfflineAdv prefers this address over sVideoUrl when both are present.
        /// </summary>
        string _sTransferVideoUrl = "";
        /// <summary>
        /// 中转视频广告
        /// </summary>
        public string sTransferVideoUrl
        {
            get
            {
                return _sTransferVideoUrl;
            }
            set
            {
                Set(nameof(sTransferVideoUrl), ref _sTransferVideoUrl, value);
            }
        }

        string _sFirstFrameUrl = "";
        /// <summary>
        /// 广告预渲染第一帧
        /// </summary>
        public string sFirstFrameUrl
        {
            get
            {
                return _sFirstFrameUrl;
            }
            set
            {
                Set(nameof(sFirstFrameUrl), ref _sFirstFrameUrl, value);
            }
        }

        string _sBrand = "";
        /// <summary>
        /// 广告主
        /// </summary>
        public string sBrand
        {
            get
            {
                return _sBrand;
            }
            set
            {
                Set(nameof(sBrand), ref _sBrand, value);
            }
        }

        string _sDescription = "";
        /// <summary>
        /// 描述
        /// </summary>
        public string sDescription
        {
            get
            {
                return _sDescription;
            }
            set
            {
                Set(nameof(sDescription), ref _sDescription, value);
            }
        }

        string _sActionTxt = "";
        /// <summary>
        /// 引导文案
        /// </summary>
        public string sActionTxt
        {
            get
            {
                return _sActionTxt;
            }
            set
            {
                Set(nameof(sActionTxt), ref _sActionTxt, value);
            }
        }

        /// <summary>
        /// 视频播放时长
        /// </summary>
        public int iVideoDuration { get; set; }

        /// <summary>
        /// Remaining countdown in whole seconds. Set to the ad duration divided by 1000 when an ad
        /// arrives, recomputed on each timer tick and kept at zero or above.
        /// </summary>
        private int _iLastTime = 15;
        /// <summary>
        /// 倒计时时间
        /// </summary>
        public int iLastTime
        {
            get
            {
                return _iLastTime;
            }
            set
            {
                Set(nameof(iLastTime), ref _iLastTime, value);
            }
        }

        /// <summary>
        /// Game id saved on room entry and later passed as the section id when the ad is requested.
        /// </summary>
        int iGameId { get; set; }
        /// <summary>
        /// Tick stamp of the last SetInfoBeginLiving call, used to spot calls less than 100 ms
        /// apart.
        /// </summary>
        long LastBeinLivingTime { get; set; }
        /// <summary>
        /// Tick stamp of the last ad request; getOfflineAdvInfo drops a new request within 100 ms
        /// of it.
        /// </summary>
        long LastReqAdvTime { get; set; }
        /// <summary>
        /// Serialises the lazy loading of both plugins and the SetBusData calls made on them.
        /// </summary>
        object _advertiseLock = new object();
        IModulePlugin _advertisePlugin;
        IModulePlugin _videoPlayerPlugin;

        /// <summary>
        /// Win32 INI readers; GetDebugValue and GetDebugString use them to read options from the
        /// debug file.
        /// </summary>
        [DllImportAttribute("Kernel32.dll")]
        public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);
        [DllImportAttribute("Kernel32.dll")]
        public static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        /// <summary>
        /// The timer is only set up here; OfflineAdvVideoStart starts it. A System.Timers.Timer
        /// raises Elapsed on a thread-pool thread, so _timer_Elapsed updates bound properties off
        /// the UI thread.
        /// </summary>
        public OfflineAdvViewModel()
        {
            _timer = new Timer();
            // Field initialisers run before the constructor body, so _lastBoxTimeTick already
            // holds 100 here even though it is declared further down.
            _timer.Interval = _lastBoxTimeTick; // 100ms
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.AutoReset = true;
        }

        public void SetInfoBeginLiving(VelreNex.WelriVo.BeginLiving beginLiving)
        {
            try
            {
                // Unlike the other throttles in this class, this one only logs; the call still
                // goes on.
                if (DateTime.Now.Ticks - LastBeinLivingTime <= TimeSpan.FromMilliseconds(100).Ticks)
                {
                    LogHelper.LogInfo("Duplicate BeginLiving Info.");
                }
                LastBeinLivingTime = DateTime.Now.Ticks;

                // ReportAdvShutdown runs before bShowAdv is cleared below, because it decides what
                // to report from the previous ad's bShowAdv and bPlayingAdv.
                if (beginLiving.bEnter)
                {
                    ReportAdvShutdown();
                    iGameId = beginLiving.iGameId;
                }
                else
                {
                    // 播放
                    if (bPlayingAdv)
                    {
                        // Reports the abandoned playback: the elapsed milliseconds go into
                        // play_progress, and iCurrentProgress 200 marks an end or abort event. The
                        // JSON must be in sPlayAmsJson before ReportTrack runs, because
                        // ReportTrack reads it.
                        var jsonobj = new { after_ad_action = "0", play_progress = ((int)iPlayProgress).ToString(), play_channel = "1", is_play_over = "0", is_skip = "0", scene = "11", scene_detail = "4" };
                        sPlayAmsJson = JsonConvert.SerializeObject(jsonobj);
                        iCurrentProgress = 200;
                        ReportTrack(ETrackType.Play);
                    }

                    LeaveRoomEvent?.Invoke();
                }

                // Stopped on both entry and leaving, so a countdown from the previous room never
                // keeps running.
                _timer?.Stop();

                if (beginLiving.bEnter)
                {
                    // Hides any earlier ad before deciding whether to ask for a new one.
                    bShowAdv = false;

                    GetLivingInfoRsp rsp = WupHelper.ByteToResp<GetLivingInfoRsp>(beginLiving.bytes);
                    bool isLiving = rsp.bIsLiving == 1;
                    // A stream counts as present only when vStreamInfo is non-null and holds at
                    // least one entry.
                    bool hasVideo = rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0;
                    bool isMobileLiving = rsp.tNotice.iSourceType == (int)ESourceType.E_MOBILE_PC;
                    // Cases: live, not from the mobile source, with no stream → request an ad. Not
                    // live, whatever the source → request an ad. Live with a stream, or live from
                    // the mobile source → nothing is requested. For example, bIsLiving 1 with
                    // iSourceType E_MOBILE_PC fails both conditions.
                    if (!isMobileLiving && isLiving)
                    {
                        // 开播
                        if (!hasVideo)
                        {
                            LivingStateChange();

                            // 开播时请求获取AMS信息
                            getOfflineAdvInfo(iGameId, beginLiving.lPid);
                        }
                    }
                    else if (!isLiving)
                    {
                        // 下播
                        LivingStateChange();
                        getOfflineAdvInfo(iGameId, beginLiving.lPid);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message, 2);
            }
        }
        /// <summary>
        /// Resets iStatus to END, then marks CLOSE_END when the presenter is unchanged and WatchVM
        /// shows the room going from live to not live. It reads WatchVM's state, not the decoded
        /// response.
        /// </summary>
        private void LivingStateChange()
        {
            iStatus = (int)EOfflineLivingStatus.OFFLINE_LIVING_STATUS_END;
            if (Zenterix.WatchPage.ViewModel.WatchVM.Instance.lOldPid == Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid)
            {
                if (Zenterix.WatchPage.ViewModel.WatchVM.Instance.bOldRoomLiving && !Zenterix.WatchPage.ViewModel.WatchVM.Instance.bRoomLiving)
                {
                    // 开播 -> 下播
                    iStatus = (int)EOfflineLivingStatus.OFFLINE_LIVING_STATUS_CLOSE_END;
                }
            }
        }

        private void getOfflineAdvInfo(int gameid, long pid)
        {
            // A second request within 100 ms returns here, so neither the schedule request nor the
            // ad query is sent for it.
            if (DateTime.Now.Ticks - LastReqAdvTime <= TimeSpan.FromMilliseconds(100).Ticks)
            {
                LogHelper.LogInfo("Duplicate Request OffineAdv.");
                return;
            }
            LastReqAdvTime = DateTime.Now.Ticks;

            // 获取当前预约信息
            GetPresenterLiveScheduleInfoReq req = new GetPresenterLiveScheduleInfoReq();
            req.tId = FXService.Instance.UserId(false);
            // The schedule lookup uses WatchVM's current presenter id, while the ad query below
            // uses the pid argument.
            req.lPresenterId = WatchVM.Instance.lCurPid;

            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "presenterui", "getPresenterLiveScheduleInfo");
            // The reply arrives through OnCallLiveSchedule, which sets sLiveForecast.
            tafReq.OnCallRsp = this.OnCallLiveSchedule;
            NetService.Instance.Req(tafReq);

            // 获取离线广告
            MGetLiveListReq getLiveList = new MGetLiveListReq();
            getLiveList.tId = FXService.Instance.UserId(true); 
            getLiveList.iSectionId = gameid;
            getLiveList.iPage = 0;
            getLiveList.iPageSize = 3;

            {
                // The advertise plugin is loaded on first use and kept. If loading returns null,
                // the ?. call skips the query and the next request tries to load it again. The ad
                // is asked for by passing the presenter id under the key QueryAd_Offline; nothing
                // is returned here.
                lock (_advertiseLock)
                {
                    if (_advertisePlugin == null)
                    {
                        _advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                    }

                    var bus = new Dictionary<string, object>() { { "QueryAd_Offline", pid } };
                    _advertisePlugin?.SetBusData(bus);
                }
            }

            LogHelper.LogInfo("OfflineAdv Request Info.");
        }
        private void OnCallLiveSchedule(TafRsp tafRsp)
        {
            try
            {
                // On a null reply, a non-zero return code or a missing packet, the error is logged
                // and sLiveForecast keeps its current text.
                if (tafRsp == null || tafRsp.retCode != 0 || tafRsp.rspPack == null)
                {
                    string error = "GetByBusinessRsp rsp is null! ";
                    if (tafRsp != null)
                    {
                        error = $"GetByBusinessRsp rsp parm error! , retCode:{tafRsp.retCode}";
                    }
                    LogHelper.LogError(error);
                    return;
                }
                var mlhu = WupHelper.PacketToResp<GetPresenterLiveScheduleInfoRsp>(tafRsp.rspPack);
                if (mlhu != null)
                {
                    // Both parts empty → default text. One part empty → the two are joined
                    // directly; string concatenation treats null as empty, so schedule S with no
                    // description gives "直播预告：S". Both present → joined with a full-width comma,
                    // "直播预告：S，D".
                    if (string.IsNullOrEmpty(mlhu.sSchedule) && string.IsNullOrEmpty(mlhu.sDescription))
                    {
                        sLiveForecast = "直播预告：主播正在赶来...";
                    }
                    else if(string.IsNullOrEmpty(mlhu.sSchedule) || string.IsNullOrEmpty(mlhu.sDescription))
                    {
                        sLiveForecast = "直播预告：" + mlhu.sSchedule + mlhu.sDescription;
                    }
                    else
                    {
                        sLiveForecast = "直播预告：" + mlhu.sSchedule + "，" + mlhu.sDescription;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message, 2);
            }
        }

        // 设置广告信息
        public void PostAdInfoToApplet(AdvertiseJce rsp)
        {
            try
            {
                // Only responses for the Offline request type are handled; anything else, or null,
                // is ignored without ending the ad flow.
                if(rsp == null || rsp.AdReqType != (int)EAdReqType.Offline)
                {
                    return;
                }
                LogHelper.LogInfo("OfflineAdv Rsp Info.");
                
                // In the dev environment, with the debug file present, an absent PlayOfflineAdv
                // key falls back to the default 1 and the ad still plays. Only an explicit 0 ends
                // the ad flow at once.
                if(FXService.Instance.bDevEnv)
                {
                    // 排除开发环境，通过debug控制。文件不存在，需要播放
                    var file = "C:\\huyatest1111.test";
                    if(System.IO.File.Exists(file))
                    {
                        var isPlayOfflineAdv = GetDebugValue("PlayOfflineAdv", 1) != 0;
                        if(!isPlayOfflineAdv)
                        {
                            LogHelper.LogInfo($"OfflineAdv in DevEnv and PlayOfflineAdv == {isPlayOfflineAdv}");
                            LivingVM.Instance.OfflineAdvVideoFinish();
                            return;
                        }
                    }
                }

                // With no ad of any kind, LivingVM is told the offline ad is over so that its flow
                // can continue.
                if (rsp.MapAllAdvertiseInfo == null || rsp.MapAllAdvertiseInfo.Count <= 0)
                {
                    LogHelper.LogInfo("OfflineAdv is null");
                    // 无广告
                    LivingVM.Instance.OfflineAdvVideoFinish();
                    return;
                }

                bool bHasAdv = true;
                // Only the Offline show-type entry is used. Inside it, First() takes whichever ad
                // the map enumerates first, and any other ads are ignored.
                if(rsp.MapAllAdvertiseInfo.TryGetValue((int)EShowType.Offline, out var info))
                {
                    if (info != null)
                    {
                        var map = info.MapAdvertiseInfo;
                        if (map != null && map.Count > 0)
                        {
                            var first = map.First();
                            var adv = first.Value;
                            if (adv != null)
                            {
                                // Resets the state for a fresh ad: shown, not finished, not yet
                                // started and not playing.
                                bShowAdv = true;
                                bFinishAdv = false;
                                bBeginPlayingAdv = false;
                                bPlayingAdv = false; // 视频播放时

                                sId = adv.Id;
                                sImageUrl = adv.ImageUrl;
                                iInteractionType = adv.InteractionType;
                                sLandingUrl = adv.LandingUrl;
                                sSe = adv.Se;
                                sVideoUrl = adv.VideoUrl;
                                sTransferVideoUrl = adv.TransferVideoUrl;
                                sFirstFrameUrl = adv.FirstFrameUrl;
                                // Falls back to the element description when the main description
                                // is null or empty.
                                if (string.IsNullOrEmpty(adv.Description))
                                {
                                    sDescription = adv.ElementDescription;
                                }
                                else
                                {
                                    sDescription = adv.Description;
                                }
                                sBrand = adv.Brand;
                                sActionTxt = adv.ActionTxt;
                                iVideoDuration = adv.VideoDuration;
                                // VideoDuration is in milliseconds, so 15000 gives a 15-second
                                // countdown.
                                iLastTime = iVideoDuration / 1000;
                                // Records which presenter this ad was fetched for; FirstPageLoaded
                                // and SetOfflineAdv compare it with the current presenter to drop
                                // an ad that belongs to another room.
                                lPidAdvRsp = adv.lPid;

                                // 上报personalize
                                sPlayAmsJson = "";
                                ReportTrack(ETrackType.Impression);

                                // 初始化第一帧上报，之后的上报
                                _progeressReport = 25;
                                _playTimeReport = 0;

                                // Milestone keys map to whole seconds, cut down by the int cast.
                                // For a 15000 ms ad: 25 → 3, 50 → 7 (7.5), 75 → 11 (11.25), and
                                // key 100 uses 90%, giving 13 (13.5).
                                _playProgressList[25] = (int)((iVideoDuration * 0.25) / 1000);
                                _playProgressList[50] = (int)((iVideoDuration * 0.5) / 1000);
                                _playProgressList[75] = (int)((iVideoDuration * 0.75) / 1000);
                                _playProgressList[100] = (int)((iVideoDuration * 0.9) / 1000);

                                // Playback seconds at which an extra play report is sent; the
                                // timer reports them as codes 400, 403 and 410.
                                vFirstPlayReportTime = new List<int>() { 0, 3, 10 };

                                ShowFirstPageAnimationEvent?.Invoke();
                            }
                            else
                            {
                                bHasAdv = false;
                            }
                        }
                        else
                        {
                            bHasAdv = false;
                        }
                    }
                }
                else
                {
                    bHasAdv = false;
                }
                if(!bHasAdv)
                {
                    LogHelper.LogInfo("OfflineAdv bHasAdv == false");

                    // 无离线广告
                    LivingVM.Instance.OfflineAdvVideoFinish();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TreasureBox", ex.Message, 2);
            }
        }

        long lPidAdvRsp { get; set; }

        // 前端页面加载完成
        public void FirstPageLoaded()
        {
            LogHelper.LogInfo("FirstPageLoaded");
            // When the ad still belongs to the current presenter, the banner animation and
            // impression report are sent again and both report cursors are reset; the milestone
            // table is left as it was. Otherwise LivingVM is told there is no offline ad.
            if(lPidAdvRsp == Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid)
            {
                ShowFirstPageAnimationEvent?.Invoke();

                sPlayAmsJson = "";
                ReportTrack(ETrackType.Impression);

                _progeressReport = 25;
                _playTimeReport = 0;
            }
            else
            {
                LogHelper.LogInfo($"OfflineAdv lPidAdvRsp = {lPidAdvRsp}, lCurPid = {Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid}");

                // 无离线广告
                LivingVM.Instance.OfflineAdvVideoFinish();
            }
        }

        /// <summary>
        /// Null until the first ad arrives; the timer reads it by index through _playTimeReport.
        /// </summary>
        public List<int> vFirstPlayReportTime
        {
            get
            {
                return _vFirstPlayReportTime;
            }
            set
            {
                Set(nameof(vFirstPlayReportTime), ref _vFirstPlayReportTime, value);
            }
        }

        List<int> _vFirstPlayReportTime;
        /// <summary>
        /// Index of the next entry in vFirstPlayReportTime to report.
        /// </summary>
        int _playTimeReport = 0;
        Timer _timer = null;
        /// <summary>
        /// Timer interval in milliseconds.
        /// </summary>
        int _lastBoxTimeTick = 100;
        /// <summary>
        /// Maps the milestone keys 25, 50, 75 and 100 to the playback second at which each is
        /// reported.
        /// </summary>
        Dictionary<int, int> _playProgressList = new Dictionary<int, int>();
        /// <summary>
        /// Key of the next milestone to report; moves 25 → 50 → 75 → 100 and then back to 25.
        /// </summary>
        int _progeressReport = 25;
        
        void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // This check runs before iPlayProgress is refreshed, so it sees the previous
                // tick's value. The first tick after OfflineAdvVideoStart sees 0 and reports code
                // 400. Because the index then moves on, each second is reported once, even though
                // about ten ticks share the same whole second.
                if (vFirstPlayReportTime[_playTimeReport] == iPlayProgress / 1000)
                {
                    sPlayAmsJson = "";
                    iCurrentProgress = 400 + vFirstPlayReportTime[_playTimeReport];
                    ReportTrack(ETrackType.Play);
                    _playTimeReport++;
                    if(_playTimeReport >= vFirstPlayReportTime.Count)
                    {
                        _playTimeReport = 0;
                    }
                }

                // DateTime ticks are 100 ns, so dividing by 10000 gives milliseconds; the result
                // minus the start time is the elapsed play time in milliseconds.
                long curT = DateTime.Now.Ticks / 10000;
                iPlayProgress = (int)(curT - milliseconds);
                // For example, with a duration of 15000 and 6200 ms elapsed, 8800 / 1000 gives 8
                // seconds left.
                iLastTime = (iVideoDuration - iPlayProgress) / 1000;
                if(iLastTime < 0)
                {
                    iLastTime = 0;
                }

                // Sends the milestone code itself (25, 50, 75 or 100) as iCurrentProgress once
                // playback reaches that milestone's second.
                if (_playProgressList[_progeressReport] == iPlayProgress / 1000)
                {
                    sPlayAmsJson = "";
                    iCurrentProgress = _progeressReport;
                    ReportTrack(ETrackType.Play);
                    _progeressReport += 25;
                    if(_progeressReport > 100) // 重来
                    {
                        _progeressReport = 25;
                    }
                }

                // Playback counts as done once it is within one tick of the end. With a duration
                // of 15000, this happens as soon as more than 14900 ms have passed.
                if (curT - milliseconds > iVideoDuration - 100)
                {
                    _timer.Stop();
                    bFinishAdv = true;
                    bPlayingAdv = false;
                    // Setting bCountDownFinish makes a later Close report carry CloseNeedEnv.
                    bCountDownFinish = true;
                    // false keeps bShowAdv as it is, so the player is told the video finished
                    // while the ad is still shown.
                    OfflineAdvVideoFinish(false);
                    VideoFinishEvent?.Invoke();
                    var jsonobj = new { after_ad_action = "0", play_progress = ((int)iPlayProgress).ToString(), play_channel = "1", is_play_over = "1", is_skip = "0", scene = "11", scene_detail = "3" };
                    // The completion report (is_play_over 1, code 200) goes first; the JSON is
                    // then cleared so the landing impression is sent without it.
                    sPlayAmsJson = JsonConvert.SerializeObject(jsonobj);
                    iCurrentProgress = 200;
                    ReportTrack(ETrackType.Play);
                    sPlayAmsJson = "";
                    ReportTrack(ETrackType.LandingImpression);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        public System.Action ShowFirstPageAnimationEvent; // 显示banner动画
        public System.Action LeaveRoomEvent;
        public System.Action<bool> ShowAdvEvent;
        public System.Action VideoFinishEvent;

        /// <summary>
        /// Only reports a playback error with code 200 and zero progress; the timer and the ad
        /// flags are left untouched.
        /// </summary>
        public void OfflineAdvVideoError()
        {
            var jsonobj = new { after_ad_action = "0", play_progress = "0", play_channel = "1", is_play_over = "0", is_skip = "0", sacle = "0", scene = "3", scene_detail = "2" };
            sPlayAmsJson = JsonConvert.SerializeObject(jsonobj);
            iCurrentProgress = 200;
            ReportTrack(ETrackType.Play);
        }

        /// <summary>
        /// Playback start time in milliseconds, taken from DateTime ticks divided by 10000.
        /// </summary>
        long milliseconds = 0;
        /// <summary>
        /// Starts the countdown. iPlayProgress is reset before the timer starts so that the first
        /// tick measures from zero, and the start report uses code 300 with empty JSON.
        /// </summary>
        public void OfflineAdvVideoStart()
        {
            try
            {
                LogHelper.LogInfo("OfflineAdv Video Start");
                bPlayingAdv = true;
                bCountDownFinish = false;
                milliseconds = DateTime.Now.Ticks / 10000;
                iPlayProgress = 0;
                iCurrentProgress = 300;
                sPlayAmsJson = "";
                ReportTrack(ETrackType.Play);
                _timer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void OfflineAdvVideoFinish(bool Close)
        {
            try
            {
                // Only a closing call hides the ad and clears the countdown flag. Either way, the
                // player receives finish together with the current bShowAdv.
                if (Close)
                {
                    bShowAdv = false;
                    bCountDownFinish = false;
                }
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict["finish"] = true;
                dict["bShowAdv"] = bShowAdv;
                {
                    lock (_advertiseLock)
                    {
                        if (_videoPlayerPlugin == null)
                        {
                            _videoPlayerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                        }

                        var bus = new Dictionary<string, object>() { { "OfflineAdvToClient", dict } };
                        _videoPlayerPlugin?.SetBusData(bus);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void MuteOfflineAdv()
        {
            try
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Sends the current bVolumeMute, so callers change that property before calling
                // this.
                dict["mute"] = bVolumeMute;
                {
                    lock (_advertiseLock)
                    {
                        if (_videoPlayerPlugin == null)
                        {
                            _videoPlayerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                        }

                        var bus = new Dictionary<string, object>() { { "OfflineAdvToClient", dict } };
                        _videoPlayerPlugin?.SetBusData(bus);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            
        }

        public void SetOfflineAdv()
        {
            try
            {
                // An ad fetched for another presenter is closed and reported as absent.
                if (lPidAdvRsp == Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid)
                {
                    bHasVideo = true;
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    // 优先使用中转地址
                    if (!string.IsNullOrEmpty(sTransferVideoUrl))
                    {
                        dict["TransferVideoUrl"] = sTransferVideoUrl;
                    }
                    else if (!string.IsNullOrEmpty(sVideoUrl))
                    {
                        dict["TransferVideoUrl"] = sVideoUrl;
                    }
                    else
                    {
                        // 没有视频播放地址
                        bHasVideo = false;
                        // Without any video address, the player is not used and the countdown
                        // starts at once, so the ad still ends after iVideoDuration.
                        OfflineAdvVideoStart();
                        return;
                    }
                    dict["FirstFrameUrl"] = sFirstFrameUrl;
                    dict["lUid"] = FXService.Instance.lUid;
                    dict["lPid"] = Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid;
                    // When a video address exists, only the player is told here; this method does
                    // not start the countdown.
                    lock (_advertiseLock)
                    {
                        if (_videoPlayerPlugin == null)
                        {
                            _videoPlayerPlugin = PluginService.Instance.LoadPlugin("Zenterix.VideoPlayer.dll");
                        }

                        var bus = new Dictionary<string, object>() { { "OfflineAdvToClient", dict } };

                        _videoPlayerPlugin?.SetBusData(bus);
                    }
                    LogHelper.LogInfo("Show OfflineAdv");
                }
                else
                {
                    OfflineAdvVideoFinish(true);
                    LogHelper.LogInfo($"OfflineAdv lPidAdvRsp = {lPidAdvRsp}, lCurPid = {Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid}");

                    // 无离线广告
                    LivingVM.Instance.OfflineAdvVideoFinish();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Plain property with no change notice. It holds the code ReportTrack sends: 300 at start,
        /// 400 plus seconds for the early play reports, 25 to 100 for milestones, and 200 for end
        /// or abort events.
        /// </summary>
        private int _iCurrentProgress = 300;
        public int iCurrentProgress
        {
            get { return _iCurrentProgress; }
            set { _iCurrentProgress = value; }
        }

        /// <summary>
        /// Elapsed playback in milliseconds, recomputed on each timer tick.
        /// </summary>
        int _iPlayProgress = 0;
        public int iPlayProgress
        {
            get { return _iPlayProgress; }
            set { _iPlayProgress = value; }
        }

        bool _bCountDownFinish = false;
   
        /// <summary>
        /// 视频广告倒计时完成
        /// </summary>
        public bool bCountDownFinish
        {
            get
            {
                return _bCountDownFinish;
            }
            set
            {
                Set(nameof(bCountDownFinish), ref _bCountDownFinish, value);
            }
        }

        /// <summary>
        /// INI file holding the [DebugOption] section; it is the same path PostAdInfoToApplet
        /// checks for before reading it.
        /// </summary>
        const string DebugConfigPath = "C:\\huyatest1111.test";

        public string GetDebugString(string optionName)
        {
            try
            {
                StringBuilder strBuilder = new StringBuilder(2048);
                // Reads up to the 2048-character buffer and returns an empty string when the key
                // or the file is missing.
                GetPrivateProfileString("DebugOption", optionName, "", strBuilder, 2048, DebugConfigPath);
                return strBuilder.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"exception=>{ex}");
            }

            return "";
        }

        public uint GetDebugValue(string optionName, int defVal = 0)
        {
            try
            {
                // GetPrivateProfileInt returns defVal when the key is absent; the 0 below comes
                // back only after an exception.
                return GetPrivateProfileInt("DebugOption", optionName, defVal, DebugConfigPath);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"exception=>{ex}");
            }

            return 0;
        }

        /// <summary>
        /// Shared scratch value that ReportTrack sends as is; each caller sets it, often to an
        /// empty string, just before reporting.
        /// </summary>
        public string sPlayAmsJson { get; set; }

        /// <summary>
        /// Builds a track notice from the current fields: show type Offline, the ad's landing URL,
        /// Se and Id, the progress code, the elapsed milliseconds, voice on or off, and Frame fixed
        /// at 1. The notice is then posted on the message bus.
        /// </summary>
        public void ReportTrack(ETrackType reportType)
        {
            AdvertiseTrackNotice track = new AdvertiseTrackNotice();

            track.TrackType = (int)reportType;
            track.ShowType = (int)EShowType.Offline;
            track.LandingUrl = sLandingUrl;
            track.Se = sSe;    //广告数据上报所需参数
            track.Id = sId;    //广告数据上报所需参数

            PlayInfo info = new PlayInfo();
            info.CurrentProgress = iCurrentProgress;
            info.Voice = bVolumeMute ? 0 : 1;
            info.PlayProgress = (int)iPlayProgress;
            info.Frame = 1;

            track.AdPlayInfo = info;

            if (reportType == ETrackType.Close)
            {
                // CloseNeedEnv is set only for a Close report made after the countdown has
                // finished.
                if (bCountDownFinish)
                {
                    track.CloseNeedEnv = true;
                }
            }

            track.PlayAmsJson = sPlayAmsJson;

            m_bus?.PostMsg(track);
        }

        /// <summary>
        /// Tick stamp of the last shutdown report; a call within 100 ms of it returns early.
        /// </summary>
        private long LastReportShutTime { get; set; }
        /// <summary>
        /// 离线横幅广告异常关闭
        /// </summary>
        public void ReportAdvShutdown()
        {
            if (DateTime.Now.Ticks - LastReportShutTime <= TimeSpan.FromMilliseconds(100).Ticks)
            {
                LogHelper.LogInfo("Duplicate request, try again later");
                return;
            }
            LastReportShutTime = DateTime.Now.Ticks;

            // Reports only when the presenter is unchanged, the room has just gone from not live
            // to live, and the ad is still shown. A playing video is reported as a main video
            // shut, with the playback ratio added; otherwise it is reported as a banner shut.
            if (Zenterix.WatchPage.ViewModel.WatchVM.Instance.lOldPid == Zenterix.WatchPage.ViewModel.WatchVM.Instance.lCurPid)
            {
                if (!Zenterix.WatchPage.ViewModel.WatchVM.Instance.bOldRoomLiving && Zenterix.WatchPage.ViewModel.WatchVM.Instance.bRoomLiving)
                {
                    // 关闭 -> 开播
                    if (bShowAdv)
                    {
                        iStatus = (int)EOfflineLivingStatus.OFFLINE_LIVING_STATUS_CLOSE_OPEN;
                        var items = new List<Tuple<string, string>>();
                        if (bPlayingAdv)
                        {
                            items.Add(new Tuple<string, string>("ad_id", sId));
                            // Window mode 2 is reported as fullscreen; every other value is
                            // reported as window.
                            if (Zenterix.WatchPage.ViewModel.WatchVM.Instance.iWndMode == 2)
                            {
                                items.Add(new Tuple<string, string>("mode", "fullscreen"));
                            }
                            else
                            {
                                items.Add(new Tuple<string, string>("mode", "window"));
                            }
                            items.Add(new Tuple<string, string>("status", iStatus.ToString()));
                            // Playback share, for example 6000 / 15000 = 0.4. Because this is
                            // double division, a duration of zero gives NaN or Infinity rather
                            // than an exception.
                            double ratio = iPlayProgress * 1.0 / iVideoDuration;
                            items.Add(new Tuple<string, string>("play_ratio", ratio.ToString()));
                            WelriTo.ReportEventWithPropParam("state/main_video_ad_shut", "主（视频）广告异常关闭", items);
                            LogHelper.LogInfo("state/main_video_ad_shut 主（视频）广告异常关闭");

                            // 上报personalize
                            var jsonobj = new { after_ad_action = "0", play_progress = ((int)iPlayProgress).ToString(), play_channel = "1", is_play_over = "0", is_skip = "0", sacle = "0", scene = "3", scene_detail = "3" };
                            // The personalise report carries the elapsed milliseconds and code
                            // 200, like the other abort reports.
                            sPlayAmsJson = JsonConvert.SerializeObject(jsonobj);
                            iCurrentProgress = 200;
                            ReportTrack(ETrackType.Play);
                        }
                        else
                        {
                            items.Add(new Tuple<string, string>("ad_id", sId));
                            if (Zenterix.WatchPage.ViewModel.WatchVM.Instance.iWndMode == 2)
                            {
                                items.Add(new Tuple<string, string>("mode", "fullscreen"));
                            }
                            else
                            {
                                items.Add(new Tuple<string, string>("mode", "window"));
                            }
                            items.Add(new Tuple<string, string>("status", iStatus.ToString()));
                            WelriTo.ReportEventWithPropParam("state/banner_ad_shut", "视频banner广告异常关闭", items);
                            LogHelper.LogInfo("state/banner_ad_shut 视频banner广告异常关闭");
                        }
                    }
                }
            }
        }
    }
}
