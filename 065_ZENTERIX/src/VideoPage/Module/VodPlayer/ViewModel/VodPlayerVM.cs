/*
 * Runs a video-on-demand player window through one shared view model, reached through Instance.
 * The public PlayVideo(long, bool, string) stops the current playback and resets the pay state. It
 * then sets lCurVid and sends separate requests for stream URLs, recommended videos, barrage
 * messages and like information, and creates the video window the first time. Stream URLs come by
 * a free path or a paid path. Each path turns its response into LineItem entries, picks one and
 * passes it to the private PlayVideo, which hands a StreamInfo to the PlayerExeMgr held in
 * m_exeMgr. Responses arrive in callbacks, so several handlers compare the vid they asked for with
 * lCurVid and drop stale results, while barrage messages are cached in _vVideoBarrageList and
 * released by PushVideoBarrage as _iVideoBarrageListIndex moves forward. Volume, barrage settings
 * and window size are read from a JSON file in the constructor and written back when the
 * application exits.
 */
extern alias teldavio;
extern alias order;
extern alias protocal;
using BelvaTra.UI;
using QuaneRex;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using Zenterix.VideoPage.Model;
using Zenterix.VideoPage.ViewModel;
using VelreNex;
using IXRANIA;
using Wup;
using System.Windows;
using ZENTERIX;
using BelvaTra.Net;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using System.Windows.Controls;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using TafRsp = BelvaTra.Net.TafRsp;
using TafReq = BelvaTra.Net.TafReq;
using StreamInfo = QuaneRex.StreamInfo;
using VideoData = IXRANIA.VideoData;
using PlayerAbilityInfo = teldavio::QuaneRex.PlayerAbilityInfo;
using ZenterixReportHelper = Zenterix.VideoManagerWindow.ZenterixReportHelper;

namespace Zenterix.VideoPage.Module.VodPlayer.ViewModel
{
    /// <summary>
    /// VM
    /// </summary>
    public class VodPlayerVM : ViewModelBase
    {
        /// <summary>
        /// 设备显示模式
        /// </summary>
        public enum V_Render_Type
        {
            /// <summary>
            /// Direct 11
            /// </summary>
            DX11,
            /// <summary>
            /// Direct 9
            /// </summary>
            DX9,
            /// <summary>
            /// Windows GDI
            /// </summary>
            GDI
        }

        /// <summary>
        /// 播放器窗口状态
        /// </summary>
        public enum WindowStateType
        {
            /// <summary>
            /// Normal
            /// </summary>
            WindowNormal,

            /// <summary>
            /// Maximize
            /// </summary>
            WindowMax,

            /// <summary>
            /// FullScreen
            /// </summary>
            WindowFullScreen,

            /// <summary>
            /// Minimize
            /// </summary>
            WindowMin,
        }

        /// <summary>
        /// 弹幕大小模式
        /// </summary>
        public enum BarrageViewMode
        {
            /// <summary>
            /// 模式上半屏模式
            /// </summary>
            Mode_Top,

            /// <summary>
            /// 半屏模式
            /// </summary>
            Mode_Half,

            /// <summary>
            /// 全屏模式
            /// </summary>
            Mode_Full,

            /// <summary>
            /// 全屏（扩展）模式
            /// </summary>
            Mode_Full_EX
        }

        /// <summary>
        /// 弹幕透明度模式
        /// </summary>
        public enum BarrageTransparentMode
        {
            /// <summary>
            /// Only the names are defined here; iBarrageOpacity is a plain int that
            /// LoadVodPlayeSetting and DoOnBarrageSettingChange pass on without comparing it with
            /// these members.
            /// </summary>
            Alpha_Low = 0,

            Alpha_Mid = 1,

            Alpha_Hig = 2
        }

        //付费视频时间限制类型
        public enum EPayVideoLimitType
        {
            //正常
            kPayVideoNoLimit = 0,

            /// <summary>
            /// Any limit type other than kPayVideoNoLimit sends HandlePayVideoLimitInfo down the
            /// locked branch: the control bar is hidden, the player is stopped and the limit title
            /// and message are shown.
            /// </summary>
            kPayVideoNoViewable = 1,

            /// <summary>
            /// This is also the starting and reset value of ePayRoomLimitType, so a fresh video is
            /// treated as limited until a limit response says otherwise.
            /// </summary>
            kPayVideoNoLogin = 2,
        }

        /// <summary>
        /// Backs the static Instance property. Lazy&lt;T&gt; built from a factory delegate creates
        /// the shared view model on first access, and that runs the constructor's timer and player
        /// event wiring and the settings load at that moment.
        /// </summary>
        private static readonly Lazy<VodPlayerVM> LazyVm
            = new Lazy<VodPlayerVM>(() => { return new VodPlayerVM(); });

        /// <summary>
        /// Set by HandlePayVideoLimitInfo when the package id parses to a number above zero, and
        /// cleared by ResetPayVideoStatus before each new video.
        /// </summary>
        private bool _bPayVideo = false;

        /// <summary>
        /// 是否显示付费窗口
        /// </summary>
        public bool bPayVideo
        {
            set { Set("bPayVideo", ref _bPayVideo, value); }
            get { return _bPayVideo; }
        }

        /// <summary>
        /// Starts as, and is reset to, kPayVideoNoLogin rather than kPayVideoNoLimit. After a
        /// reset, a limit response of 0 therefore differs from the stored 2, and ReqVideoLimitInfo
        /// goes on to apply it and start the streams.
        /// </summary>
        private EPayVideoLimitType _ePayRoomLimitType = EPayVideoLimitType.kPayVideoNoLogin;

        public EPayVideoLimitType ePayRoomLimitType
        {
            // Set raises the change notification for the view, so the pay panel can switch on the
            // limit type.
            set { Set("ePayRoomLimitType", ref _ePayRoomLimitType, value); }
            get { return _ePayRoomLimitType; }
        }

        /// <summary>
        /// Receives sLimitTitle from the server, but only while a limit is active; on an unlocked
        /// video it keeps the empty value from the last reset.
        /// </summary>
        private string _sFirstLimitMessage = "";

        public string sFirstLimitMessage
        {
            set { Set("sFirstLimitMessage", ref _sFirstLimitMessage, value); }
            get { return _sFirstLimitMessage; }
        }

        /// <summary>
        /// Filled from sLimitMessage only in the locked branch of HandlePayVideoLimitInfo, and
        /// emptied again by ResetPayVideoStatus.
        /// </summary>
        private string _sLimitmMessgae = "";

        /// <summary>
        /// 付费窗口通知信息
        /// </summary>
        public string sLimitmMessgae
        {
            set { Set("sLimitmMessgae", ref _sLimitmMessgae, value); }
            get { return _sLimitmMessgae; }
        }

        /// <summary>
        /// The default caption is replaced when mpExtend holds a pay_button_text entry, and
        /// ResetPayVideoStatus puts the default back.
        /// </summary>
        private string _sPayVideoBtnTips = "立即开通";

        /// <summary>
        /// 付费类型（支付购买、登录、订阅）
        /// </summary>
        public string sPayVideoBtnTips
        {
            set { Set("sPayVideoBtnTips", ref _sPayVideoBtnTips, value); }
            get { return _sPayVideoBtnTips; }
        }

        /// <summary>
        /// Unlike its neighbours this is a plain public field, so a change raises no property
        /// notification. It holds sPayUrl from the latest limit response and is cleared together
        /// with the renewal reminder.
        /// </summary>
        public string sVideoPayUrl = "";

        /// <summary>
        /// Renewal reminder text taken from the renewal_remind_text entry of mpExtend. When it is
        /// non-empty and no limit applies, HandlePayVideoLimitInfo starts a five-second timer that
        /// empties it again.
        /// </summary>
        private string _sExpireTips = "";

        /// <summary>
        /// 休息视频到期续费提醒提示
        /// </summary>
        public string sExpireTips
        {
            set { Set("sExpireTips", ref _sExpireTips, value); }
            get { return _sExpireTips; }
        }

        /// <summary>
        /// Stays null until the first renewal reminder needs it; HandlePayVideoLimitInfo creates it
        /// once and reuses it afterwards.
        /// </summary>
        private Timer _timerPayLiveRoomRePayToast;

        /// <summary>
        /// 续费提醒toast
        /// </summary>

        private void _timerPayLiveRoomRePayToast_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread five seconds after Start. It clears the reminder and the pay
            // URL, then stops the timer, because System.Timers.Timer repeats by default and would
            // otherwise keep firing.
            try
            {
                sExpireTips = "";
                sVideoPayUrl = "";
                if (_timerPayLiveRoomRePayToast != null && _timerPayLiveRoomRePayToast.Enabled)
                {
                    _timerPayLiveRoomRePayToast?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns every pay-related property to its starting value and stops any pending reminder
        /// timer. PlayVideo calls it before requesting a new video. ReqVideoLimitInfo calls it when
        /// the limit type changes, just before applying the new response, so no value from the old
        /// state leaks into the new one.
        /// </summary>
        private void ResetPayVideoStatus()
        {
            try
            {
                //状态复位
                bPayVideo = false;
                ePayRoomLimitType = EPayVideoLimitType.kPayVideoNoLogin;
                sFirstLimitMessage = "";
                sLimitmMessgae = "";         //付费窗口提示信息；
                sPayVideoBtnTips = "立即开通";
                // Shows the control bar again, since the locked branch of HandlePayVideoLimitInfo
                // hides it.
                bBottomToolVisible = true;
                sVideoPayUrl = "";
                sExpireTips = "";
                if (_timerPayLiveRoomRePayToast != null && _timerPayLiveRoomRePayToast.Enabled)
                {
                    _timerPayLiveRoomRePayToast?.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        /// <summary>
        /// Asks the server again for the view limit of the current video; HandleLoginStateChange
        /// calls it for pay videos. Unlike ReqPayVideoUrlList, it acts only when the returned limit
        /// type differs from ePayRoomLimitType. For example, a video locked as kPayVideoNoLogin
        /// that reports kPayVideoNoLimit after login resets the state, applies the limit info and
        /// starts playback. A response equal to the current type leaves the UI and playback
        /// untouched.
        /// </summary>
        public void ReqVideoLimitInfo()
        {
            GetVideoViewLimitInfoReq req;
            try
            {
                // Zero means no video is open, because ClearVideoData sets it when the player
                // closes; nothing is sent then.
                if (lCurVid == 0)
                {
                    return;
                }

                req = new GetVideoViewLimitInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.lVid = lCurVid;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getVideoViewLimitInfo");

                // The callback can run after the user has moved to another video. req is captured
                // by the lambda, so its lVid is the vid that was asked for, and a mismatch with
                // the current lCurVid drops the response.
                tafReq.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (lCurVid != req.lVid)
                        {
                            LogHelper.LogInfo($"[vod] vid is not same.");
                            return;
                        }

                        if (obj == null || obj.rspPack == null)
                        {
                            LogHelper.LogError($"[vod] obj or obj.rspPack empty. vid={lCurVid}");
                            return;
                        }

                        GetVideoViewLimitInfoRsp rsp
                            = WupHelper.PacketToResp<GetVideoViewLimitInfoRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            LogHelper.LogError($"[vod] rsp empty. vid={lCurVid}");
                            return;
                        }

                        // This call checks vDefinitions, the same list the stream handler reads.
                        // The two lists are separate fields of the response.
                        if (rsp.tVideoInfo == null || rsp.tVideoInfo.vDefinitions == null)
                        {
                            LogHelper.LogError($"[vod] rsp.tVideoInfo empty or no vDefinitions. vid={lCurVid}");
                            return;
                        }

                        // The comparison is with the stored type, not with kPayVideoNoLimit, so a
                        // repeated unlocked response does not restart playback that is already
                        // running.
                        if (rsp.iLimitType != (int)ePayRoomLimitType)
                        {
                            ResetPayVideoStatus();

                            // The response fields are copied into one VideoViewLimitInfo. The same
                            // object goes to HandlePayVideoLimitInfo and is attached to every
                            // LineItem built from this response.
                            VideoViewLimitInfo tVideoViewInfo = new VideoViewLimitInfo();
                            tVideoViewInfo.iLimitType = rsp.iLimitType;
                            tVideoViewInfo.sLimitMessage = rsp.sLimitMessage;
                            tVideoViewInfo.sLimitTitle = rsp.sLimitTitle;
                            tVideoViewInfo.sPayUrl = rsp.sPayUrl;
                            tVideoViewInfo.mpExtend = rsp.mpExtend;

                            HandlePayVideoLimitInfo(tVideoViewInfo, sPaymentPackageId);

                            // Streams are played only when no limit remains; in every other case
                            // HandlePayVideoLimitInfo has already stopped the player and shown the
                            // prompt.
                            if (tVideoViewInfo.iLimitType == (int)EPayVideoLimitType.kPayVideoNoLimit)
                            {
                                HandlePayVideoStreamInfo(rsp.tVideoInfo, tVideoViewInfo);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("[vod]" + ex.Message);
                    }
                };

                // The request is sent asynchronously and the result arrives through OnCallRsp, so
                // nothing in this method waits for the server.
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("[vod]" + ex.Message);
            }
        }

        /// <summary>
        /// Applies a limit response to the bound properties. A limited video gets the server title
        /// and message, a hidden control bar, a stopped player and a payVideo_show report carrying
        /// vid and limit type. An unlocked video gets the control bar back, the reminder timer if
        /// reminder text exists, and an unlock report. Any exception is logged and the remaining
        /// steps are skipped.
        /// </summary>
        private void HandlePayVideoLimitInfo(VideoViewLimitInfo tLimitInfo, string sPaymentPackageId)
        {
            try
            {
                if (tLimitInfo != null)
                {
                    // The cast accepts any integer. A value outside the three members still
                    // differs from kPayVideoNoLimit and so takes the locked branch below.
                    ePayRoomLimitType = (EPayVideoLimitType)tLimitInfo.iLimitType;
                    sVideoPayUrl = tLimitInfo.sPayUrl;
                    // int.Parse reads the package id as a whole number: "12" makes bPayVideo true
                    // and "0" makes it false.
                    bPayVideo = int.Parse(sPaymentPackageId) > 0;

                    // Both extension keys are optional. A missing key leaves the property as it
                    // was, which is its reset value when the caller ran ResetPayVideoStatus first.
                    if (tLimitInfo.mpExtend != null && tLimitInfo.mpExtend.Count > 0)
                    {
                        if (tLimitInfo.mpExtend.ContainsKey("renewal_remind_text"))
                        {
                            //续费时间
                            sExpireTips = tLimitInfo.mpExtend["renewal_remind_text"];
                        }

                        if (tLimitInfo.mpExtend.ContainsKey("pay_button_text"))
                        {
                            sPayVideoBtnTips = tLimitInfo.mpExtend["pay_button_text"];
                        }
                    }

                    // The branch is chosen on the property just assigned from iLimitType, so the
                    // two always agree.
                    if (ePayRoomLimitType != EPayVideoLimitType.kPayVideoNoLimit)
                    {
                        sLimitmMessgae = tLimitInfo.sLimitMessage;
                        sFirstLimitMessage = tLimitInfo.sLimitTitle;
                        bBottomToolVisible = false;
                        // Stops the player as well as hiding the controls, so a locked video does
                        // not keep playing behind the prompt.
                        NoticeStop();

                        List<Tuple<string, string>> extendArgs = new List<Tuple<string, string>>();
                        extendArgs.Add(new Tuple<string, string>("vid", lCurVid.ToString()));
                        extendArgs.Add(new Tuple<string, string>("type", ((int)ePayRoomLimitType).ToString()));
                        WelriTo.ReportEventWithPropParam("state/payVideo_show", "", extendArgs, "视频窗口", "");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(sExpireTips))
                        {
                            // The timer and its Elapsed handler are set up only the first time, so
                            // later reminders reuse it without attaching a second handler.
                            if (_timerPayLiveRoomRePayToast == null)
                            {
                                _timerPayLiveRoomRePayToast = new Timer();
                                _timerPayLiveRoomRePayToast.Interval = 5 * 1000;
                                _timerPayLiveRoomRePayToast.Elapsed += _timerPayLiveRoomRePayToast_Elapsed;
                            }

                            // Stopping before Start restarts the five-second countdown, so a newer
                            // reminder gets its full display time instead of what was left of the
                            // old one.
                            if (_timerPayLiveRoomRePayToast.Enabled)
                            {
                                _timerPayLiveRoomRePayToast.Stop();
                            }

                            _timerPayLiveRoomRePayToast.Start();
                        }

                        bBottomToolVisible = true;

                        List<Tuple<string, string>> extendArgs = new List<Tuple<string, string>>();
                        extendArgs.Add(new Tuple<string, string>("vid", lCurVid.ToString()));
                        WelriTo.ReportEventWithPropParam("state/unlock_payVideo_success", "", extendArgs, "视频窗口", "");
                    }

                    // The log records the server values together with the resulting reminder,
                    // button text and package id, so one line shows how the response was applied.
                    LogHelper.LogInfo($"[vod] limitinfo:lvid={lCurVid},iLimitType={tLimitInfo.iLimitType},sLimitMessage={tLimitInfo.sLimitMessage}," +
                        $"sLimitTitle ={tLimitInfo.sLimitTitle}" + $"sPayUrl={tLimitInfo.sPayUrl},sExpireTips={sExpireTips},sPayVideoBtnTips={sPayVideoBtnTips},sPaymentPackageId={sPaymentPackageId}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("[vod]" + ex.Message);
            }
        }

        /// <summary>
        /// Builds LineItem entries from the paid response and starts playback. Each definition uses
        /// its m3u8 URL if there is one, else its plain URL, and is skipped when both are empty.
        /// Items are sorted highest definition first, and the first item at or below 1300 is
        /// played, with the last, lowest item as the fallback. For example, 4000, 1300 and 1000
        /// select 1300, while 4000 and 2000 alone select 2000.
        /// </summary>
        private void HandlePayVideoStreamInfo(ZENTERIX.VideoInfo tVideoInfo, VideoViewLimitInfo tLimitInfo)
        {
            try
            {
                List<LineItem> temItems = new List<LineItem>();

                // vDefinitions is not null here because both callers return early when it is null.
                foreach (VideoDefinition temDefItem in tVideoInfo.vDefinitions)
                {
                    string temUrl = "";
                    if (string.IsNullOrEmpty(temDefItem.sM3u8))
                    {
                        temUrl = temDefItem.sUrl;
                    }
                    else
                    {
                        temUrl = temDefItem.sM3u8;
                    }

                    if (!string.IsNullOrEmpty(temUrl))
                    {
                        LineItem temItem = new LineItem();
                        temItem.LineName = temDefItem.sDefName;
                        temItem.LineIndex = temDefItem.iLineIndex;
                        temItem.Url = temUrl;
                        temItem.iBitrate = temDefItem.iBitRate;
                        if (temDefItem.sDefinition == "yuanhua")
                        {
                            temItem.iDefinition = 4000; //源画清晰度定为4000，只用与排序用
                        }
                        else
                        {
                            // TryParse leaves 0 for an empty or non-numeric value, so such an item
                            // sorts last and counts as at or below 1300 when the item to play is
                            // chosen.
                            int temDefinition = 0;
                            int.TryParse(temDefItem.sDefinition, out temDefinition);
                            temItem.iDefinition = temDefinition;
                        }

                        // Uses the GetVodPlayerStreamInfo overload that takes
                        // ZENTERIX.VideoStreamInfo. A null stream list becomes an empty list, not
                        // null.
                        temItem.vVodStreams = GetVodPlayerStreamInfo(temDefItem.vStreamInfo);

                        // Every item from one response shares the same limit info object and the
                        // package id of the current video.
                        temItem.tLimitInfo = tLimitInfo;
                        temItem.lVid = tVideoInfo.lVid;
                        temItem.sPaymentPackageId = sPaymentPackageId;
                        temItems.Add(temItem);
                        LogHelper.LogInfo($"[vod] lineiteminfo:lvid:{tVideoInfo.lVid},url:{temUrl},linename:{temDefItem.sDefName}," +
                            $"lineindex:{temDefItem.iLineIndex},iBitrate:{temDefItem.iBitRate},sPaymentPackageId:{sPaymentPackageId}");
                    }
                }

                // With no playable URL the method returns before it touches vLineItems or
                // PlayNowStreamItem, which ReqVideoUrlList has already cleared.
                if (temItems.Count <= 0)
                {
                    LogHelper.LogInfo($"[vod] vDefinitions count empty vid={lCurVid}");
                    return;
                }

                // The line switch is offered only when there is more than one item;
                // ReqVideoUrlList sets the flag back to false before each request.
                if (temItems.Count > 1)
                {
                    bCanChangeLine = true;
                }

                temItems.Sort(CompareLineItem);

                // The fallback is the last item after the descending sort, that is the lowest
                // definition, used when no item is at or below 1300.
                LineItem temPlayItem = temItems[temItems.Count - 1];

                foreach (var vItem in temItems)
                {
                    if (vItem.iDefinition <= 1300)
                    {
                        temPlayItem = vItem;
                        break;
                    }
                }

                // Only the chosen item is marked checked; the others keep the default of the new
                // LineItem objects.
                temPlayItem.bItemChecked = true;
                PlayNowStreamItem = temPlayItem;

                // The collection is replaced, not edited, so the view gets a single change
                // notification through Set.
                vLineItems = new ObservableCollection<LineItem>(temItems);

                // The string returned by the load-time report helper goes to the player as the
                // stream context.
                string tuid = ZenterixReportHelper.MobileVodVideoLoadTimeQuality(lCurVid, temPlayItem.Url, "0", "", false, "vod.tx_vod_load_time");
                // Playback starts at position 0 on the line index of the chosen item.
                PlayVideo(temPlayItem.Url, 0, temPlayItem.LineIndex, temPlayItem.vVodStreams, tuid);

                LogHelper.LogInfo($"[vod] seleteitem info:lvid={temPlayItem.lVid},url={temPlayItem.Url},name={temPlayItem.LineName},line={temPlayItem.LineIndex},bitrate={temPlayItem.iBitrate}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("[vod]" + ex.Message);
            }
        }

        /// <summary>
        /// Subscribed to ActAppExit in the constructor, so settings are written once when the
        /// application shuts down.
        /// </summary>
        private void _onAppExited()
        {
            SaveVodPlaySetting();
        }

        #region 弹幕
        /// <summary>
        /// 弹幕显示开关
        /// </summary>
        public bool bShowBarrage
        {
            get { return _bShowBarrage; }
            set { Set("bShowBarrage", ref _bShowBarrage, value); }
        }
        /// <summary>
        /// Persisted by SaveVodPlaySetting and restored by LoadVodPlayeSetting;
        /// DoOnBarrageSettingChange passes it on to the player.
        /// </summary>
        bool _bShowBarrage = false;

        public double iBarrageBoxWidth
        {
            get { return _iBarrageBoxWidth; }
            set { Set("iBarrageBoxWidth", ref _iBarrageBoxWidth, value); }
        }
        /// <summary>
        /// Starting width of the barrage input box, bound through the property above.
        /// </summary>
        double _iBarrageBoxWidth = 350;

        /// <summary>
        /// These hover flags are plain auto-properties and raise no change notification.
        /// </summary>
        public bool bBarrageBtnHover { get; set; }

        public bool bBarragePopupHover { get; set; }

        /// <summary>
        /// 弹幕字体大小
        /// </summary>
        public int iBarrageFont { get; set; }

        /// <summary>
        /// 弹幕透明度
        /// </summary>
        public int iBarrageOpacity { get; set; }

        /// <summary>
        /// Backs iBarrageMode. The property setter writes it directly, without a change
        /// notification.
        /// </summary>
        private int _iBarrageMode;

        /// <summary>
        /// 弹幕显示模式
        /// </summary>
        public int iBarrageMode
        {
            get
            {
                return _iBarrageMode;
            }
            set
            {
                // Each assignment also sets iBarrageNum, the limit on messages PushVideoBarrage
                // sends per call: Mode_Top gives 10, Mode_Half gives 20, and Mode_Full,
                // Mode_Full_EX or any other integer gives 50.
                _iBarrageMode = value;
                if (_iBarrageMode == (int)BarrageViewMode.Mode_Top)
                {
                    iBarrageNum = 10;
                }
                else if (_iBarrageMode == (int)BarrageViewMode.Mode_Half)
                {
                    iBarrageNum = 20;
                }
                else
                {
                    iBarrageNum = 50;
                }
            }
        }

        /// <summary>
        /// Counts the messages sent after the first one in the current rate window;
        /// CheckSpeakFrequncy sets it back to 0 when a new window opens.
        /// </summary>
        private int iSendMsgCount
        {
            get; set;
        }

        /// <summary>
        /// Tick value at which the current rate window opened; 0 at start, so the first message
        /// always opens a window.
        /// </summary>
        private long lLastCountMsgTime
        {
            get; set;
        }

        /// <summary>
        /// Tick value until which sending is refused; 0 means no cooldown.
        /// </summary>
        private long lCooldownTime
        {
            get; set;
        }

        /// <summary>
        /// Rate limits used by CheckSpeakFrequncy: a 6-second window, a limit of 5 messages in it,
        /// and a 20-second cooldown once the limit is passed.
        /// </summary>
        private long iSendBarrageDuration = 6;
        private int iSendBarrageCount = 5;
        private int iSendBarrageCooldown = 20;

        /// <summary>
        /// Plain field that the iBarrageMode setter recomputes; it caps how many messages one
        /// PushVideoBarrage call sends.
        /// </summary>
        public int iBarrageNum = 10;

        /// <summary>
        /// 用户被禁言发弹幕时提示开关
        /// </summary>
        public bool bShowUserForbidTip
        {
            get { return _bShowUserForbidTip; }
            set
            {
                Set("bShowUserForbidTip", ref _bShowUserForbidTip, value);
            }
        }
        bool _bShowUserForbidTip = false;

        /// <summary>
        /// Decides whether a barrage message may be sent now. For example, messages at 0, 1, 2, 3
        /// and 4 seconds pass: the first opens the window and the count rises from 1 to 4. The
        /// message at 5 seconds raises the count to 5, sets a cooldown until 25 seconds and returns
        /// false without a warning. Calls during the cooldown return false and set sBarrageWarnText
        /// with the seconds left.
        /// </summary>
        public bool CheckSpeakFrequncy()
        {
            try
            {
                DateTime now = DateTime.Now;
                if (now.Ticks < lCooldownTime)
                {
                    string cooldownSeconds = "几";
                    // F0 rounds the remaining seconds, so 12.4 seconds left shows 12 and 12.6
                    // shows 13.
                    cooldownSeconds = TimeSpan.FromTicks(lCooldownTime - DateTime.Now.Ticks).TotalSeconds.ToString("F0");
                    sBarrageWarnText = "说的太快啦，休息" + cooldownSeconds + "秒吧~";
                    return false;
                }

                // Both values are in ticks despite their names; TimeSpan.FromSeconds(6).Ticks is
                // 60,000,000.
                var lastStepSeconds = DateTime.Now.Ticks - lLastCountMsgTime;
                var needStepSeconds = TimeSpan.FromSeconds(iSendBarrageDuration).Ticks;

                // Once the window has run out, this message opens a new window and passes with the
                // count reset to 0.
                if (lastStepSeconds >= needStepSeconds)
                {
                    lLastCountMsgTime = DateTime.Now.Ticks;
                    iSendMsgCount = 0;
                    return true;
                }

                iSendMsgCount++;

                if (iSendMsgCount < iSendBarrageCount)
                {
                    return true;
                }

                lCooldownTime = DateTime.Now.Ticks + TimeSpan.FromSeconds(iSendBarrageCooldown).Ticks;
                return false;
            }
            catch
            {
            }

            // Reached only when an exception is swallowed above; the message is then allowed.
            return true;
        }

        /// <summary>
        /// Sends the four barrage settings to the player in one call. It does nothing while
        /// m_exeMgr is null, which it is after ReleaseAllWindow.
        /// </summary>
        internal void DoOnBarrageSettingChange()
        {
            try
            {
                m_exeMgr?.DoSetBarrageCfg(bShowBarrage, iBarrageMode, iBarrageOpacity, iBarrageFont);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The result only tells whether queuing the request threw, not what the server answered;
        /// that answer is handled in OnSendVideoBarrageFinish.
        /// </summary>
        public bool SendBarrageCmd(string content)
        {
            try
            {
                //UI层方法，内部调用传入的是当前content
                SendVideoBarrageContent(content);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Empties the cache and rewinds the cursor under the list lock before asking from time 0,
        /// so messages of the previous video are never pushed during the new one.
        /// </summary>
        public void GetBarrageCmd()
        {
            try
            {
                lock (_vVideoBarrageList)
                {
                    _vVideoBarrageList.Clear();
                    _iVideoBarrageListIndex = 0;
                }
                GetVideoBarrageContent(lCurVid, 0);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Builds a barrage message for the current video and sends it. The absolute time is UTC
        /// milliseconds since the Unix epoch. The video time is iStartTime times 1000, so
        /// iStartTime 75 stamps 75000. The text rides along as reqContext for the completion log.
        /// </summary>
        public void SendVideoBarrageContent(string sText)
        {
            try
            {
                SendVideoMessageReq barrageReq = new SendVideoMessageReq();
                // Unlike the limit and moment requests, which pass false, the barrage requests ask
                // UserId for true.
                barrageReq.tUserId = FXService.Instance.UserId(true);
                VideoMessage barrageMsg = new VideoMessage();
                barrageMsg.lUid = FXService.Instance.lUid;
                barrageMsg.lVideoId = lCurVid;
                barrageMsg.sContent = sText;
                var diff = (DateTime.UtcNow - new DateTime(1970, 1, 1));
                barrageMsg.lAbsMessageTime = (long)diff.TotalMilliseconds;
                barrageMsg.lMessageTime = iStartTime * 1000;
                barrageReq.tMessage = barrageMsg;

                TafReq reqTask = new TafReq();
                reqTask.reqPack = WupHelper.MakeupPacket(barrageReq, "liveui", "sendVideoMessage");
                reqTask.OnCallRsp = OnSendVideoBarrageFinish;
                reqTask.reqContext = sText;

                NetService.Instance.Req(reqTask);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// When retCode is 0, the message echoed by the server is inserted at the current cursor,
        /// so it is the next entry PushVideoBarrage looks at. For a non-zero code, any server text
        /// is shown in a message box owned by the tool bar. The log line shows code, server text
        /// and the original text.
        /// </summary>
        private void OnSendVideoBarrageFinish(TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                    return;
                }

                SendVideoMessageRsp rsp = WupHelper.PacketToResp<SendVideoMessageRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"rsp == null:{rsp == null}");
                    return;
                }

                if (obj.retCode == 0)
                {
                    // The message goes in at the cursor rather than in time order, so the sender
                    // sees their own message promptly.
                    int oldIndex = _iVideoBarrageListIndex;
                    lock (_vVideoBarrageList)
                    {
                        _vVideoBarrageList.Insert(oldIndex, rsp.tMessage);
                    }
                }
                else
                {
                    //弹幕发送失败原因提示
                    if (!string.IsNullOrEmpty(rsp.sText))
                    {
                        MsgBoxService.ShowAsync(new MsgBoxOption()
                        {
                            MsgText = rsp.sText,
                            CancelVisible = false,
                            ParentWnd = m_videoToolBar
                        });
                    }
                }

                LogHelper.LogInfo($"send msg finsh, code:{obj.retCode}, server msg:{rsp.sText}, send text:{obj.reqContext.ToString()}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The request itself always uses lCurVid. lVid travels only as reqContext, so
        /// OnGetVideoBarrageFinish can drop pages for a video that is no longer current. lBeginTime
        /// 0 asks for the first page.
        /// </summary>
        public void GetVideoBarrageContent(long lVid, long lBeginTime)
        {
            try
            {
                GetVideoMessageReq barrageReq = new GetVideoMessageReq();
                barrageReq.tUserId = FXService.Instance.UserId(true);
                barrageReq.lVideoId = lCurVid;
                barrageReq.lBeginTime = lBeginTime;

                TafReq reqTask = new TafReq();
                reqTask.reqPack = WupHelper.MakeupPacket(barrageReq, "liveui", "getVideoMessage");
                reqTask.OnCallRsp = OnGetVideoBarrageFinish;
                reqTask.reqContext = lVid;

                NetService.Instance.Req(reqTask);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Receives one page of barrage messages. Pages whose reqContext vid is not the current
        /// video are dropped. A successful page is added to the cache, and a non-zero
        /// lNextBeginTime requests the next page with the same vid, so the cache fills page by page
        /// until the server returns 0 or the user switches video.
        /// </summary>
        private void OnGetVideoBarrageFinish(TafRsp obj)
        {
            try
            {
                if (obj.reqContext == null)
                {
                    return;
                }

                long lVid = (long)obj.reqContext;
                if (lVid != lCurVid)
                {
                    return;
                }

                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                    return;
                }

                GetVideoMessageRsp rsp = WupHelper.PacketToResp<GetVideoMessageRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"rsp == null:{rsp == null}");
                    return;
                }

                if (obj.retCode == 0)
                {
                    lock (_vVideoBarrageList)
                    {
                        if (_vVideoBarrageList.Count <= 0)
                        {
                            // When the cache is empty, the response list object becomes the cache
                            // itself rather than a copy, and later pages are appended to it.
                            _vVideoBarrageList = rsp.vVideoMessages;
                        }
                        else
                        {
                            foreach (VideoMessage msg in rsp.vVideoMessages)
                            {
                                _vVideoBarrageList.Add(msg);
                            }
                        }
                    }

                    // Each follow-up request carries the vid from this page's context, so the
                    // whole chain stops at the vid check once another video starts.
                    if (rsp.lNextBeginTime > 0)
                    {
                        GetVideoBarrageContent(lVid, rsp.lNextBeginTime);
                    }
                }

                LogHelper.LogInfo($"send msg finish code:{obj.retCode}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Called with the current playback position. It sends every cached message from the cursor
        /// whose lMessageTime is at or before iSeekTime, and moves the cursor past them. A position
        /// under 1000 rewinds the cursor to 0 first, so playback near the start releases from the
        /// beginning. The scan stops at the first later message, so the cache must be ordered by
        /// lMessageTime for all due messages to go out.
        /// </summary>
        public void PushVideoBarrage(int iSeekTime)
        {
            try
            {
                List<VideoMessage> toShowList = null;
                lock (_vVideoBarrageList)
                {
                    if (iSeekTime < 1000)
                    {
                        _iVideoBarrageListIndex = 0;
                    }

                    // A cursor at or past the end means every cached message has been released;
                    // the method returns without work.
                    if (_iVideoBarrageListIndex >= _vVideoBarrageList.Count)
                    {
                        return;
                    }

                    for (int i = _iVideoBarrageListIndex; i < _vVideoBarrageList.Count; i++)
                    {
                        if (_vVideoBarrageList[i].lMessageTime > iSeekTime)
                        {
                            break;
                        }

                        if (toShowList == null)
                        {
                            toShowList = new List<VideoMessage>();
                        }

                        //增加视频弹幕元素
                        if (FXService.Instance.bLogined
                            && _vVideoBarrageList[i].lUid == FXService.Instance.lUid)
                        {
                            // Placing your own messages in front means the iBarrageNum limit below
                            // drops other users' messages first.
                            toShowList.Insert(0, _vVideoBarrageList[i]); //自己弹幕插队
                        }
                        else
                        {
                            toShowList.Add(_vVideoBarrageList[i]);
                        }

                        // The cursor moves past every due message, including any the limit below
                        // later drops. With 30 due messages and iBarrageNum 10, the cursor moves
                        // by 30 but only 10 are sent, and the other 20 are not offered again.
                        _iVideoBarrageListIndex++;
                    }
                }

                if (toShowList != null)
                {
                    int iCount = 0;

                    foreach (VideoMessage msg in toShowList)
                    {
                        if (iCount >= iBarrageNum)
                        {
                            break;
                        }
                        iCount++;

                        MessageNotice notice = new MessageNotice();
                        notice.sContent = msg.sContent;
                        notice.tUserInfo = new SenderInfo();
                        notice.tUserInfo.lUid = msg.lUid;

                        // Each message is wrapped in a MessageNotice that carries only the content
                        // and the sender uid, serialized with WupHelper, and pushed to the player
                        // under the fixed code 1400.
                        List<byte> temListByte = Wup.WupHelper.RespToBytes<MessageNotice>(notice).ToList();

                        m_exeMgr?.NoticeTafPush(1400, temListByte);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Puts the cursor at the count of leading messages at or before the new position. For
        /// example, message times 500, 2000 and 5000 with a seek to 2000 give index 2, so the next
        /// push starts at the 5000 message and earlier ones are not replayed.
        /// </summary>
        public void DoOnManualChangeVideoSeek(int iSeekTime)
        {
            try
            {
                lock (_vVideoBarrageList)
                {
                    _iVideoBarrageListIndex = 0;
                    foreach (VideoMessage msg in _vVideoBarrageList)
                    {
                        if (msg.lMessageTime > iSeekTime)
                        {
                            break;
                        }
                        _iVideoBarrageListIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Shared between network callbacks and the push path; every access in this region locks on
        /// the list object.
        /// </summary>
        List<VideoMessage> _vVideoBarrageList = new List<VideoMessage>();
        int _iVideoBarrageListIndex = 0;

        #endregion

        #region 推荐视频

        /// <summary>
        /// 滚动右侧推荐列表至顶
        /// </summary>
        public Action ActScrollToTop { get; set; }

        /// <summary>
        /// Holds a fixed set of slots once filled; entries are updated in place and hidden through
        /// bShow rather than removed.
        /// </summary>
        private ObservableCollection<VideoModel> _vRecommendVideos
            = new ObservableCollection<VideoModel>();

        public ObservableCollection<VideoModel> vRecommendVideos
        {
            set
            {
                Set("vRecommendVideos", ref _vRecommendVideos, value);
            }
            get
            {
                return _vRecommendVideos;
            }
        }

        private int _iRecommendVideoCount = 0;

        /// <summary>
        /// Number of visible recommendation slots, as opposed to the collection count, which stays
        /// at kRecommendMaxCount.
        /// </summary>
        public int iRecommendVideoCount
        {
            get
            {
                return _iRecommendVideoCount;
            }
            set
            {
                Set("iRecommendVideoCount", ref _iRecommendVideoCount, value);
            }
        }

        /// <summary>
        /// Created once on first access and cached in this field.
        /// </summary>
        private DelegateCommand _playRecommendVideoCommand;
        public DelegateCommand PlayRecommendVideoCommand
        {
            get
            {
                return _playRecommendVideoCommand ??
                    (_playRecommendVideoCommand = new DelegateCommand(o =>
                    {
                        try
                        {
                            var item = o as VideoModel;
                            if (item != null)
                            {
                                // Starts the recommended video, then reports its vid and its slot
                                // position in vRecommendVideos.
                                PlayVideo(item.lVid, item.bPayVideo, item.sPaymentPackageId);
                                sPlayVideoName = item.sVideoName;

                                List<Tuple<string, string>> extendArgs = new List<Tuple<string, string>>();
                                extendArgs?.Add(new Tuple<string, string>("vid", item.lVid.ToString()));
                                extendArgs?.Add(new Tuple<string, string>("indexpos", vRecommendVideos.IndexOf(item).ToString()));
                                WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", extendArgs, "视频详情页", "推荐视频/视频卡片");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    }));
            }
        }

        /// <summary>
        /// Together with _lLastVid, this is the state ReqRecommendVideoItem uses to throttle repeat
        /// requests.
        /// </summary>
        long _lLastReqTime = 0;
        long _lLastVid = -1;

        /// <summary>
        /// Skips the request when the same vid was asked for less than five minutes ago. For
        /// example, vid 7 asked for again after 3 minutes is skipped, while after 6 minutes, or for
        /// vid 8, it is sent. Time and vid are recorded before sending, so a request that later
        /// fails still counts for the five minutes.
        /// </summary>
        public void ReqRecommendVideoItem(long vid)
        {
            try
            {
                long dTicks = DateTime.Now.Ticks - _lLastReqTime;
                TimeSpan elapsedSpan = new TimeSpan(dTicks);
                if (elapsedSpan.TotalMinutes < 5 && _lLastVid == vid)
                {
                    LogHelper.LogInfo($"getRelateCollection ReqRecommend. elapsedmin={elapsedSpan.TotalMinutes} <= 2,vid={vid},不符合再次查询条");
                    return;
                }

                _lLastReqTime = DateTime.Now.Ticks;
                _lLastVid = vid;

                GetRelateCollectionReq req = new GetRelateCollectionReq();
                req.reqHeader = new IXRANIA.VideoReqHeader();
                req.reqHeader.userId = FXService.Instance.UserId(false);
                req.vid = vid;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "ixraNiaUI", "getRelateCollection");
                // The handler is attached with += to a fresh TafReq, so each request carries
                // exactly one handler.
                tafReq.OnCallRsp += OnCallRecommendVideoListRsp;

                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Number of recommendation slots; responses longer than this are cut to the first 20
        /// entries.
        /// </summary>
        private readonly int kRecommendMaxCount = 20;

        /// <summary>
        /// Fills the recommendation slots from a server response. The 20 VideoModel slots are
        /// created only when the collection is empty; later responses change their fields and
        /// bShow. Null entries and slots past the response are hidden. For example, 12 entries with
        /// one null show 11 slots, hide slots 12 to 19, and set iRecommendVideoCount to 11. The
        /// view is then scrolled to the top.
        /// </summary>
        private void OnCallRecommendVideoListRsp(TafRsp obj)
        {
            // Set only on the early validation returns; the finally block then hides every slot.
            // An exception thrown after validation leaves the slots as they were.
            bool hasError = false;
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    hasError = true;
                    LogHelper.LogError($"obj.iSuccess:{obj.iSuccess}, obj.rspPack == null:{obj.rspPack == null}");
                    return;
                }

                GetRelateCollectionRsp rsp = WupHelper.PacketToResp<GetRelateCollectionRsp>(obj.rspPack);
                if (rsp == null || rsp.videoInfoList == null)
                {
                    hasError = true;
                    LogHelper.LogError($"rsp.videoInfoList == null:{rsp?.videoInfoList == null}");
                    return;
                }

                LogHelper.LogInfo($"GetRelateCollectionRsp gotten, videoInfoList.Count={rsp.videoInfoList.Count}");

                if (vRecommendVideos.Count <= 0)
                {
                    ObservableCollection<VideoModel> tempVs = new ObservableCollection<VideoModel>();
                    for (int i = 0; i < kRecommendMaxCount; i++)
                    {
                        tempVs.Add(new VideoModel());
                    }

                    vRecommendVideos = tempVs;
                }

                int iCount = Math.Min(kRecommendMaxCount, rsp.videoInfoList.Count);
                int iEmptyCount = 0;

                for (int i = 0; i < iCount; ++i)
                {
                    IXRANIA.VideoInfo info = rsp.videoInfoList[i];
                    if (info == null)
                    {
                        vRecommendVideos[i].bShow = false;
                        iEmptyCount++;
                        continue;
                    }

                    vRecommendVideos[i].lVid = info.vid;
                    vRecommendVideos[i].sNickname = info.userInfo?.userNick;
                    vRecommendVideos[i].lPlayCount = info.playNums;
                    vRecommendVideos[i].sVideoName = info.videoTitle;
                    vRecommendVideos[i].sVideoCover = info.cover;
                    vRecommendVideos[i].sVideoDuration = info.duration;
                    // The package id is kept both as a flag and as a string.
                    // PlayRecommendVideoCommand passes both to PlayVideo, and the string later
                    // reaches int.Parse in HandlePayVideoLimitInfo.
                    vRecommendVideos[i].bPayVideo = info.paymentPackageId > 0;
                    vRecommendVideos[i].sPaymentPackageId = info.paymentPackageId.ToString();
                    vRecommendVideos[i].bShow = true;
                }

                for (int i = iCount; i < kRecommendMaxCount; ++i)
                {
                    vRecommendVideos[i].bShow = false;
                }

                iRecommendVideoCount = iCount - iEmptyCount;

                // The scroll callback belongs to the view, so it is marshalled to the UI thread;
                // the network callback may run on another thread.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ActScrollToTop?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                if (hasError)
                {
                    try
                    {
                        iRecommendVideoCount = 0;
                        foreach (VideoModel vmodel in vRecommendVideos)
                        {
                            vmodel.bShow = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Stored and restored through the settings file. ChangeVolume keeps it within 0 to 100;
        /// direct assignments are not clamped.
        /// </summary>
        private int _iVolume = 50;

        public int iVolume
        {
            get { return _iVolume; }
            set { Set("iVolume", ref _iVolume, value); }
        }

        /// <summary>
        /// Hidden by the locked branch of HandlePayVideoLimitInfo and shown again by its unlocked
        /// branch and by ResetPayVideoStatus.
        /// </summary>
        private bool _bBottomToolVisible = true;
        /// <summary>
        /// 播放控制栏显示开关
        /// </summary>
        public bool bBottomToolVisible
        {
            get { return _bBottomToolVisible; }
            set { Set("bBottomToolVisible", ref _bBottomToolVisible, value); }
        }

        private bool _bTopBarVisible = true;
        /// <summary>
        /// 顶部栏显示开关
        /// </summary>
        public bool bTopBarVisible
        {
            get { return _bTopBarVisible; }
            set { Set("bTopBarVisible", ref _bTopBarVisible, value); }
        }

        private bool _bBottomBarVisible = true;
        /// <summary>
        /// 底部栏显示开关
        /// </summary>
        public bool bBottomBarVisible
        {
            get { return _bBottomBarVisible; }
            set { Set("bBottomBarVisible", ref _bBottomBarVisible, value); }
        }

        /// <summary>
        /// Refreshed from the login service each time HandleLoginStateChange runs.
        /// </summary>
        private bool _bIsLoginForBarrage = false;
        /// <summary>
        /// 当前是否登录状态
        /// </summary>
        public bool bIsLoginForBarrage
        {
            get { return _bIsLoginForBarrage; }
            set { Set("bIsLoginForBarrage", ref _bIsLoginForBarrage, value); }
        }

        private bool _bBarrageBoxFocused = false;
        /// <summary>
        /// 弹幕输入框是否获得焦点
        /// </summary>
        public bool bBarrageBoxFocused
        {
            get { return _bBarrageBoxFocused; }
            set { Set("bBarrageBoxFocused", ref _bBarrageBoxFocused, value); }
        }

        public bool bVolBtnHover { get; set; }

        public bool bVolPopupHover { get; set; }

        /// <summary>
        /// Plain auto-property with a starting value of 50; it raises no notification.
        /// </summary>
        public int iOldVolume { get; set; } = 50;



        /// <summary>
        /// Bound to the view through iVideoRenderMode; the default device type is DX11.
        /// </summary>
        private V_Render_Type _iVideoRenderMode
            = V_Render_Type.DX11;

        /// <summary>
        /// 视频显示设备
        /// </summary>
        public V_Render_Type iVideoRenderMode
        {
            get { return _iVideoRenderMode; }
            set
            {
                Set("iVideoRenderMode", ref _iVideoRenderMode, value);
            }
        }

        /// <summary>
        /// Besides driving the play button, this flag decides whether PlayVideo, ClosePlayerEntry
        /// and ReleaseAllWindow send a play-end report, and whether PlayStreamItem sends a
        /// play-start report.
        /// </summary>
        private bool _bVideoPlay = true;

        /// <summary>
        /// 视频播放按钮开关
        /// </summary>
        public bool bVideoPlay
        {
            get
            {
                return _bVideoPlay;
            }
            set
            {
                Set("bVideoPlay", ref _bVideoPlay, value);
            }
        }

        /// <summary>
        /// Set by the view; OnSeekVodNotice passes on the seek and total times the player reports.
        /// </summary>
        public Action<int, int> actSeedVod;

        /// <summary>
        /// PlayStreamItem uses it as the start position when switching line, the play-end reports
        /// send it as the play time, and SendVideoBarrageContent stamps messages with it times
        /// 1000.
        /// </summary>
        public int iStartTime = 0;

        private string _sProgressTime = "00:00:00";

        /// <summary>
        /// Remembered by the private PlayVideo, so DoRefreshStream can restart the same URL after a
        /// player error.
        /// </summary>
        public string sLastVideoUrl { get; set; }

        /// <summary>
        /// 播放时间
        /// </summary>
        public string sProgressTime
        {
            get { return _sProgressTime; }
            set { Set("sProgressTime", ref _sProgressTime, value); }
        }

        private string _sTotalTime = "00:00:00";
        /// <summary>
        /// 视频总计时间
        /// </summary>
        public string sTotalTime
        {
            get { return _sTotalTime; }
            set { Set("sTotalTime", ref _sTotalTime, value); }
        }

        /// <summary>
        /// Reset to 0 together with both time labels by ResetVodToolBar.
        /// </summary>
        private double _dProgressValue = 0;
        /// <summary>
        /// 进度条的值
        /// </summary>
        public double dProgressValue
        {
            get { return _dProgressValue; }
            set { Set("dProgressValue", ref _dProgressValue, value); }
        }

        internal void SetPlayerWindowHandle(IntPtr handle)
        {
            // Does nothing while m_exeMgr is null, which it is after ReleaseAllWindow.
            m_exeMgr?.SetPlayerHandle(handle);
        }

        /// <summary>
        /// Restarts the last URL with bResumeVod set but with no start time, line or stream list;
        /// DoOnPlayerError uses it. A logged-in user is identified by lUid, and anyone else by the
        /// anonymous uid.
        /// </summary>
        internal void DoRefreshStream()
        {
            try
            {
                StreamInfo info = new StreamInfo();
                if (FXService.Instance.bLogined)
                {
                    info.lUid = FXService.Instance.lUid;
                }
                else
                {
                    info.lUid = FXService.Instance.lAnonymousUid;
                }
                info.sVodUri = sLastVideoUrl;
                info.bResumeVod = true;
                m_exeMgr?.PlayVideo(iVolume, info);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Builds the StreamInfo for one stream and hands it to the player with the current volume.
        /// It also sets the play button and line info visible and remembers the URL for
        /// DoRefreshStream. sContext is the report id from a new video, or empty when
        /// PlayStreamItem switches line.
        /// </summary>
        private void PlayVideo(string sVodUrl, int iStartTime, int iLineIndex, List<VodStreamInfo> vTempStreams, string sContext)
        {
            try
            {
                bVideoPlay = true;  //开始播放视频时设置播放按钮为显示状态
                bShowLineInfo = true;
                sLastVideoUrl = sVodUrl;
                StreamInfo info = new StreamInfo();
                if (FXService.Instance.bLogined)
                {
                    info.lUid = FXService.Instance.lUid;
                }
                else
                {
                    info.lUid = FXService.Instance.lAnonymousUid;
                }
                info.sVodUri = sVodUrl;
                info.vodStartTime = iStartTime;
                info.sContext = sContext;
                info.iCurLine = iLineIndex;
                info.vVodStreamInfo = vTempStreams;
                // The current speed is sent with every new stream, so a chosen speed survives a
                // line or video change. InitSpeedItemsData sets it during construction, and the
                // null check covers the case where that never happened.
                if (PlayNowSpeedItem != null)
                {
                    info.iVodSpeed = PlayNowSpeedItem.iSpeedValue;
                }
                m_exeMgr?.PlayVideo(iVolume, info);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void WindowsMsgNoticeAsync()
        {
            try
            {
                // Like the other Notice wrappers here, it does nothing while m_exeMgr is null and
                // logs, rather than throws, on failure.
                m_exeMgr?.NoticeWndMsgSync();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void NoticePause()
        {
            try
            {
                m_exeMgr?.NoticePause();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void NoticeStop()
        {
            try
            {
                // Also called from HandlePayVideoLimitInfo, so a video that turns locked stops
                // even though its stream is still loaded.
                m_exeMgr?.NoticeStop();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        internal void NoticeVolume(int iVol)
        {
            try
            {
                m_exeMgr?.NoticeVolume(iVol);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SeekVod(int iValue)
        {
            try
            {
                // The position goes to the player unchanged; barrage catch-up after a seek is done
                // separately by DoOnManualChangeVideoSeek.
                m_exeMgr?.SeekVod(iValue);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void OnSeekVodNotice(int iSeekTime, int iTotalTime)
        {
            try
            {
                // Subscribed to m_exeMgr.actSeekVodNotice in the constructor and again when
                // PlayVideo rebuilds the manager.
                actSeedVod?.Invoke(iSeekTime, iTotalTime);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Set while a ChangeVolume call is waiting, so overlapping calls are ignored.
        /// </summary>
        bool _bVolumeRun = false;

        /// <summary>
        /// Collapses volume changes: while one change waits 200 ms, further calls return at once,
        /// so a burst of calls gives a single step. The result stays within 0 to 100, for example
        /// 95 plus 10 gives 100 and 5 minus 10 gives 0. The method is async void, so callers cannot
        /// await it or see its exceptions.
        /// </summary>
        public async void ChangeVolume(int volumeOffset)
        {
            if (_bVolumeRun)
            {
                return;
            }

            _bVolumeRun = true;

            await Task.Delay(200);

            if (volumeOffset > 0)
            {
                iVolume = Math.Min(iVolume + volumeOffset, 100);
            }
            else
            {
                iVolume = Math.Max(iVolume + volumeOffset, 0);
            }

            m_exeMgr?.NoticeVolume(iVolume);

            _bVolumeRun = false;
        }

        /// <summary>
        /// Called by ReleaseAllWindow so a later window opens with empty progress labels and an
        /// empty bar.
        /// </summary>
        private void ResetVodToolBar()
        {
            //复位开始时间和缓冲时间
            sProgressTime = "00:00:00";
            sTotalTime = "00:00:00";
            dProgressValue = 0;
        }

        /// <summary>
        /// Runs when the player reports buffering. A report with iRet equal to 1 shows the bit-rate
        /// hint, and any other value hides it. The update goes through Instance on the UI thread
        /// because the event may arrive on another thread.
        /// </summary>
        private void M_exeMgr_EventVideoBuffer(object sender, EventArgs e)
        {
            try
            {
                VideoBufferReq videoBuf = sender as VideoBufferReq;
                if (videoBuf == null)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    if (Instance != null)
                    {
                        Instance.bShowChangeBitRateInfo = videoBuf.iRet == 1;
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        public VideoWindow m_videoWindow
        {
            get; set;
        }
        public VideoToolBar m_videoToolBar
        {
            get; set;
        }

        /// <summary>
        /// Created with the view model. ReleaseAllWindow sets it to null, and PlayVideo builds a
        /// new one with the same handlers when the window is missing and the field is null.
        /// </summary>
        public PlayerExeMgr m_exeMgr = new PlayerExeMgr();

        /// <summary>
        /// _lLastErrorVid and _iErrorTime count player errors per video, limiting how often
        /// DoOnPlayerError restarts the stream.
        /// </summary>
        long _lLastErrorVid = -1;
        int _iErrorTime = 0;
        /// <summary>
        /// Restarts the stream after a player disconnect or pipe timeout, at most five times per
        /// video. The first error for a vid sets the count to 1, each later one adds 1, and once
        /// the count is above 4 further errors are ignored. The count starts over only when a
        /// different vid fails. A restart happens only while the video window is visible.
        /// </summary>
        private void DoOnPlayerError()
        {
            try
            {
                if (_iErrorTime > 4 && _lLastErrorVid == lCurVid)
                {
                    return;
                }

                if (_lLastErrorVid == lCurVid)
                {
                    _iErrorTime++;
                }
                else
                {
                    _lLastErrorVid = lCurVid;
                    _iErrorTime = 1;
                }

                if (m_videoWindow != null && m_videoWindow.IsVisible)
                {
                    DoRefreshStream();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Both player failure events lead to the same limited retry in DoOnPlayerError.
        /// </summary>
        private void M_exeMgr_EventPipeConnectedTimeOut(object sender, EventArgs e)
        {
            DoOnPlayerError();
        }
        private void M_exeMgr_EventDisConnected(object sender, EventArgs e)
        {
            DoOnPlayerError();
        }

        /// <summary>
        /// Called when the login state changes. It updates the barrage login flag and sends the
        /// user info to the player. With a video open it refreshes the like state, and for a pay
        /// video it asks for the view limit again, since logging in can unlock it.
        /// </summary>
        public void HandleLoginStateChange()
        {
            try
            {
                bIsLoginForBarrage = FXService.Instance.bLogined;
                m_exeMgr?.SendUserInfoToPlayer();

                if (lCurVid > 0)
                {
                    OnMomentLoginStateChange(FXService.Instance.bLogined);

                    if (bCurVideoIsPayVideo)
                    {
                        ReqVideoLimitInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// When bOpenPayWnd is set, posts a ShowPayVideoWnd message with bClose set through
        /// MsgService and clears the flag; when the flag is false nothing is posted.
        /// </summary>
        public void ClosePayVideoWnd()
        {
            try
            {
                if (bOpenPayWnd)
                {
                    order::VelreNex.WelriVo.ShowPayVideoWnd temPayVideoWnd = new order::VelreNex.WelriVo.ShowPayVideoWnd();
                    temPayVideoWnd.bClose = true;
                    MsgService.PostMsg(temPayVideoWnd);

                    bOpenPayWnd = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Set from the bPayVideo argument of each PlayVideo call; HandleLoginStateChange reads it
        /// to decide whether to query the limit again.
        /// </summary>
        public bool bCurVideoIsPayVideo = false;
        public bool bOpenPayWnd = false;

        /// <summary>
        /// Runs when the player reports what it supports. The speed options are shown only when
        /// iAbilityVersion is above 1, and the update goes through Instance on the UI thread.
        /// </summary>
        private void M_exeMgr_EventVideoSpeedSupportAbility(object sender, EventArgs e)
        {
            try
            {
                PlayerAbilityInfo supportAbility = sender as PlayerAbilityInfo;
                if (supportAbility == null)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    if (Instance != null)
                    {
                        Instance.bShowSpeedInfo = supportAbility.iAbilityVersion > 1;
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #region 播放器设置

        /// <summary>
        /// 全局Instane
        /// </summary>
        public static VodPlayerVM Instance
        {
            // Reading this the first time runs the constructor through LazyVm.
            get { return LazyVm.Value; }
        }

        /// <summary>
        /// The minimum window size is fixed at 750 by 400 and exposed read-only.
        /// </summary>
        public int iMinWndWidth { get { return _iMinWndWidth; } }
        readonly int _iMinWndWidth = 750;

        public int iMinWndHeight { get { return _iMinWndHeight; } }
        readonly int _iMinWndHeight = 400;

        /// <summary>
        /// Set by ReqVideoUrlList and set to 0 by ClearVideoData. Zero means no video, and most
        /// response handlers use it to recognise stale answers.
        /// </summary>
        public long lCurVid
        {
            get; set;
        } = 0;

        public long lPid
        {
            get; set;
        } = 0;

        /// <summary>
        /// Filled by GetMomentInfo and sent by FavorMoment; ClearVideoData resets it to 0.
        /// </summary>
        public long lMomId
        {
            get; set;
        } = 0;

        /// <summary>
        /// Kept as a string because it is forwarded as-is into LineItem entries and parsed only in
        /// HandlePayVideoLimitInfo.
        /// </summary>
        public string sPaymentPackageId
        {
            get; set;
        } = "";

        public string sABExperimentInfo = "";

        /// <summary>
        /// Wires both notice timers and the player events first, then loads the saved settings and
        /// builds the speed list, and finally hooks application exit to save settings. Loading
        /// after the wiring means the iBarrageMode setter has run by the time the constructor ends.
        /// An exception stops the remaining steps and is only logged.
        /// </summary>
        public VodPlayerVM()
        {
            try
            {
                m_toastTimer.Elapsed += OnToastTimerElapsed;
                m_forbidTipTimer.Elapsed += OnForbidTipTimerElapsed;
                m_exeMgr.EventDisConnected += M_exeMgr_EventDisConnected;
                m_exeMgr.EventPipeConnectedTimeOut += M_exeMgr_EventPipeConnectedTimeOut;
                m_exeMgr.EventVideoBuffer += M_exeMgr_EventVideoBuffer;
                m_exeMgr.EventVideoSpeedSupportAbility += M_exeMgr_EventVideoSpeedSupportAbility;
                m_exeMgr.actSeekVodNotice += OnSeekVodNotice;
                LoadVodPlayeSetting();
                InitSpeedItemsData();

                FXService.Instance.ActAppExit += _onAppExited;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private bool _bRightRecommend = true;

        public bool bRightRecommend
        {
            get { return _bRightRecommend; }
            set { Set("bRightRecommend", ref _bRightRecommend, value); }
        }

        /// <summary>
        /// Toggles the right-hand recommendation panel on the UI thread and reports an event only
        /// when the panel is being closed.
        /// </summary>
        public DelegateCommand RightRecommadZoom
        {
            get
            {
                // Unlike the other commands, this one is not cached, so each read of the property
                // builds a new DelegateCommand.
                return new DelegateCommand(p =>
                {
                    try
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            if (Instance != null)
                            {
                                if (Instance.bRightRecommend)
                                {
                                    WelriTo.ReportEvent("usr/click/close-recom/player", "");
                                }
                                Instance.bRightRecommend = !Instance.bRightRecommend;
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
        }

        #region 窗口最大化、还原、最小化、关闭事件处理

        /// <summary>
        /// 窗口最大化
        /// </summary>
        public Action MaxAction { get; set; }
        private DelegateCommand _maxCommand;
        /// <summary>
        /// This command and the window commands below it only invoke the matching Action, which the
        /// view assigns, and log any exception it throws.
        /// </summary>
        public DelegateCommand MaxCommand
        {
            get
            {
                return _maxCommand ?? (_maxCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        MaxAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        /// <summary>
        /// 窗口正常
        /// </summary>
        public Action NormalAction { get; set; }
        private DelegateCommand _normalCommand;
        public DelegateCommand NormalCommand
        {
            get
            {
                return _normalCommand ?? (_normalCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        NormalAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        /// <summary>
        /// 窗口最小化
        /// </summary>
        public Action MinAction
        {
            get; set;
        }
        private DelegateCommand _minCommand;
        public DelegateCommand MinCommand
        {
            get
            {
                return _minCommand ?? (_minCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        MinAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        public Action CloseAction
        {
            get; set;
        }

        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        CloseAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 窗口正常
        /// </summary>
        public Action MaxNormalAction { get; set; }

        private DelegateCommand _maxNormalCommand;
        public DelegateCommand MaxNormalCommand
        {
            get
            {
                return _maxNormalCommand ?? (_maxNormalCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        MaxNormalAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        /// <summary>
        /// 举报
        /// </summary>
        private DelegateCommand _reportCommand;
        /// <summary>
        /// Shows a toast through sToastContent, which hides itself after three seconds, and reports
        /// a click event with the current vid.
        /// </summary>
        public DelegateCommand ReportCommand
        {
            get
            {
                return _reportCommand ?? (_reportCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        sToastContent = "举报成功！";

                        List<Tuple<string, string>> extendArgs = new List<Tuple<string, string>>();
                        extendArgs?.Add(new Tuple<string, string>("vid", lCurVid.ToString()));
                        WelriTo.ReportEventWithPropParam("click/report", "点击举报按钮", extendArgs, "视频详情页", "举报按钮");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        private bool _bIsWndMax = false;

        /// <summary>
        /// With bIsFullWnd and bIsMiniWnd, this flag makes SaveVodPlaySetting skip saving, so only
        /// a normal window size is stored.
        /// </summary>
        public bool bIsWndMax
        {
            get { return _bIsWndMax; }
            set { Set("bIsWndMax", ref _bIsWndMax, value); }
        }

        private bool _bIsFullWnd = false;

        public bool bIsFullWnd
        {
            get { return _bIsFullWnd; }
            set { Set("bIsFullWnd", ref _bIsFullWnd, value); }
        }

        /// <summary>
        /// Plain field, not a notifying property.
        /// </summary>
        public bool bIsMiniWnd = false;

        private string _sBarrageWarnText = "";
        /// <summary>
        /// When Set reports a change to a non-empty value, the three-second timer starts over and
        /// the tip is shown. Setting the text to empty hides the tip. FavorMoment also routes
        /// server messages through here.
        /// </summary>
        public string sBarrageWarnText
        {
            set
            {
                if (Set("sBarrageWarnText", ref _sBarrageWarnText, value))
                {
                    if (m_forbidTipTimer.Enabled)
                    {
                        m_forbidTipTimer.Stop();
                    }

                    if (!string.IsNullOrEmpty(sBarrageWarnText))
                    {
                        m_forbidTipTimer.Start();
                        bShowUserForbidTip = true;
                    }
                    else
                    {
                        bShowUserForbidTip = false;
                    }
                }
            }

            get
            {
                return _sBarrageWarnText;
            }
        }

        /// <summary>
        /// Fires three seconds after Start. Its handler empties sBarrageWarnText, and that setter
        /// stops the timer because it is still enabled.
        /// </summary>
        System.Timers.Timer m_forbidTipTimer = new System.Timers.Timer(3 * 1000);

        private void OnForbidTipTimerElapsed(object sender, ElapsedEventArgs e)
        {
            sBarrageWarnText = "";
        }

        /// <summary>
        /// Plain field, not a notifying property.
        /// </summary>
        public WindowStateType eWindowState = WindowStateType.WindowNormal;

        private bool _bIsToastVisible = false;

        public bool bIsToastVisible
        {
            get { return _bIsToastVisible; }
            set { Set("bIsToastVisible", ref _bIsToastVisible, value); }
        }

        private string _sToastContent = "";
        public string sToastContent
        {
            set
            {
                // Works like sBarrageWarnText: a changed non-empty value restarts the three-second
                // timer and shows the toast, and an empty value hides it.
                if (Set("sToastContent", ref _sToastContent, value))
                {
                    if (m_toastTimer.Enabled)
                    {
                        m_toastTimer.Stop();
                    }

                    if (!string.IsNullOrEmpty(sToastContent))
                    {
                        m_toastTimer.Start();
                        bIsToastVisible = true;
                    }
                    else
                    {
                        bIsToastVisible = false;
                    }
                }
            }

            get
            {
                return _sToastContent;
            }
        }

        /// <summary>
        /// Three-second toast timer. OnToastTimerElapsed stops it and then empties the content,
        /// which hides the toast.
        /// </summary>
        System.Timers.Timer m_toastTimer = new System.Timers.Timer(3 * 1000);

        private void OnToastTimerElapsed(object sender, ElapsedEventArgs e)
        {
            m_toastTimer?.Stop();
            sToastContent = "";
        }

        private string _sPlayVideoName = string.Empty;
        public string sPlayVideoName
        {
            get { return _sPlayVideoName; }
            set { Set<string>("sPlayVideoName", ref _sPlayVideoName, value); }
        }

        /// <summary>
        /// Switches the player to another video on the UI thread. The order matters: the play-end
        /// report reads lCurVid before ReqVideoUrlList replaces it with lVid, while GetBarrageCmd
        /// and GetMomentInfo run afterwards and so target the new video. The window is created on
        /// first use, and later calls show the existing one again.
        /// </summary>
        public void PlayVideo(long lVid, bool bPayVideo, string sPaymentPackageId)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    bCurVideoIsPayVideo = bPayVideo;
                    // The player is stopped before anything else, so the old stream does not keep
                    // playing while the new URLs are fetched.
                    m_exeMgr?.NoticeStop();

                    ClosePayVideoWnd();

                    //上报播放结束事件
                    if (bVideoPlay
                       && m_videoWindow != null
                       && m_videoWindow.Visibility != Visibility.Hidden)
                    {
                        IxraNiaVM.Instance.WelriToReportPlayEnd(lCurVid.ToString(), iStartTime.ToString());
                    }

                    //上报开始播放视频事件
                    IxraNiaVM.Instance.WelriToReportPlayStart(lVid.ToString());

                    //重置状态
                    ResetPayVideoStatus();

                    //开始下载视频信息
                    ReqVideoUrlList(lVid, bPayVideo, sPaymentPackageId);
                    ReqRecommendVideoItem(lVid);
                    GetBarrageCmd();
                    GetMomentInfo();

                    //初始化窗口
                    if (m_videoWindow == null)
                    {
                        // A missing window means a first start or a release, so settings are
                        // loaded again and the player manager is rebuilt with the same five
                        // handlers the constructor attaches.
                        LoadVodPlayeSetting();

                        if (m_exeMgr == null)
                        {
                            m_exeMgr = new PlayerExeMgr();
                            m_exeMgr.EventDisConnected += M_exeMgr_EventDisConnected;
                            m_exeMgr.EventPipeConnectedTimeOut += M_exeMgr_EventPipeConnectedTimeOut;
                            m_exeMgr.EventVideoBuffer += M_exeMgr_EventVideoBuffer;
                            m_exeMgr.EventVideoSpeedSupportAbility += M_exeMgr_EventVideoSpeedSupportAbility;
                            m_exeMgr.actSeekVodNotice += OnSeekVodNotice;
                        }

                        m_videoWindow = new VideoWindow();
                        m_videoWindow.Show();
                    }
                    else
                    {
                        m_videoWindow.ShowAllWindow();
                    }

                    // Moves keyboard focus to the tool bar whenever it exists.
                    if (m_videoToolBar != null)
                    {
                        m_videoToolBar.Focus();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Sets the video identity back to the no-video state that ReqVideoLimitInfo and the
        /// stale-response checks rely on.
        /// </summary>
        private void ClearVideoData()
        {
            lCurVid = 0;
            sPaymentPackageId = "";
            lMomId = 0;
        }

        /// <summary>
        /// Hides the player without releasing it. The vid is captured before ClearVideoData, so the
        /// play-end report still names the closed video.
        /// </summary>
        public void ClosePlayerEntry()
        {
            try
            {
                long lClosedVid = lCurVid;
                ClearVideoData();
                NoticeStop();

                if (m_videoWindow != null)
                {
                    m_videoWindow.HideAllWindow();
                }

                ClosePayVideoWnd();

                if (bVideoPlay)
                {
                    IxraNiaVM.Instance.WelriToReportPlayEnd(lClosedVid.ToString(), iStartTime.ToString());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Tears down the player: stops it, detaches all five handlers, closes the pipe server and
        /// sets m_exeMgr to null. It then closes the tool bar, drops the window reference and
        /// resets the progress display. The next PlayVideo sees the null window and rebuilds both.
        /// </summary>
        public void ReleaseAllWindow()
        {
            //释放资源
            try
            {
                Instance.m_exeMgr?.NoticeStop();

                if (m_exeMgr != null)
                {
                    m_exeMgr.EventDisConnected -= M_exeMgr_EventDisConnected;
                    m_exeMgr.EventPipeConnectedTimeOut -= M_exeMgr_EventPipeConnectedTimeOut;
                    m_exeMgr.EventVideoBuffer -= M_exeMgr_EventVideoBuffer;
                    m_exeMgr.EventVideoSpeedSupportAbility -= M_exeMgr_EventVideoSpeedSupportAbility;
                    m_exeMgr.actSeekVodNotice -= OnSeekVodNotice;
                    m_exeMgr.ClosePipeServer();
                    m_exeMgr = null;
                }

                if (m_videoToolBar != null)
                {
                    m_videoToolBar.Close();
                }
                m_videoToolBar = null;

                m_videoWindow = null;

                ResetVodToolBar();

                //关闭窗口的时候上报视频播放结束事件
                if (bVideoPlay)
                {
                    IxraNiaVM.Instance.WelriToReportPlayEnd(lCurVid.ToString(), iStartTime.ToString());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Copies each VideoStreamInfo from the protocal alias into the player's VodStreamInfo
        /// field by field. A null list gives an empty list, and an exception part-way returns the
        /// entries copied so far.
        /// </summary>
        private List<VodStreamInfo> GetVodPlayerStreamInfo(List<protocal::IXRANIA.VideoStreamInfo> vVodTempStreams)
        {
            List<VodStreamInfo> vodStreams = new List<VodStreamInfo>();

            try
            {
                if (vVodTempStreams != null)
                {
                    foreach (protocal::IXRANIA.VideoStreamInfo info in vVodTempStreams)
                    {
                        VodStreamInfo temInfo = new VodStreamInfo();
                        temInfo.sFormat = info.sFormat;
                        temInfo.sUrl = info.sUrl;
                        temInfo.sM3u8 = info.sM3u8;
                        temInfo.sTs1Url = info.sTs1Url;
                        temInfo.sTs1Offset = info.sTs1Offset;
                        temInfo.iBitrate = info.iBitrate;
                        temInfo.codec = info.codec;
                        temInfo.extParam = info.extParam;
                        vodStreams.Add(temInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return vodStreams;
        }

        /// <summary>
        /// Same copy for ZENTERIX.VideoStreamInfo, whose fields are named differently: iBitRate,
        /// sCodec and mpExtraParam map to iBitrate, codec and extParam.
        /// </summary>
        private List<VodStreamInfo> GetVodPlayerStreamInfo(List<ZENTERIX.VideoStreamInfo> vVodTempStreams)
        {
            List<VodStreamInfo> vodStreams = new List<VodStreamInfo>();

            try
            {
                if (vVodTempStreams != null)
                {
                    foreach (ZENTERIX.VideoStreamInfo info in vVodTempStreams)
                    {
                        VodStreamInfo temInfo = new VodStreamInfo();
                        temInfo.sFormat = info.sFormat;
                        temInfo.sUrl = info.sUrl;
                        temInfo.sM3u8 = info.sM3u8;
                        temInfo.sTs1Url = info.sTs1Url;
                        temInfo.sTs1Offset = info.sTs1Offset;
                        temInfo.iBitrate = info.iBitRate;
                        temInfo.codec = info.sCodec;
                        temInfo.extParam = info.mpExtraParam;
                        vodStreams.Add(temInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return vodStreams;
        }

        /// <summary>
        /// Makes lVid current and clears the line state, so the view shows no line until a response
        /// arrives. It then picks the paid or the free URL path from bPayVideo.
        /// </summary>
        private void ReqVideoUrlList(long lVid, bool bPayVideo, string sPaymentPackageId)
        {
            try
            {
                lCurVid = lVid;
                this.sPaymentPackageId = sPaymentPackageId;
                PlayNowStreamItem = null;
                bShowLineInfo = false;
                bShowChangeBitRateInfo = false;
                bCanChangeLine = false;

                if (bPayVideo)
                {
                    ReqPayVideoUrlList();
                }
                else
                {
                    ReqFreeVideoUrlList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Requests transcoded URLs for the current vid and plays the result. The response is a map
        /// keyed by vid, so a reply that lacks the current lCurVid, for example after a switch to
        /// another video, is dropped.
        /// </summary>
        private void ReqFreeVideoUrlList()
        {
            try
            {
                List<long> lVids = new List<long>();
                lVids.Add(lCurVid);

                VideoTranscodeUrlReq req = new VideoTranscodeUrlReq();
                req.reqHeader = new IXRANIA.VideoReqHeader();
                req.reqHeader.byPass = "default";
                req.reqHeader.userId = FXService.Instance.UserId(false);
                req.vids = lVids;
                req.order = "1300,1000,yuanhua,350";
                req.format = "m3u8,mp4";
                req.original = 0;
                req.replayMp4 = true;
                req.cdnDispatchFlag = 1;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "ixraNiaUI", "getVideoTranscodeUrlList");

                tafReq.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj == null || obj.rspPack == null)
                        {
                            LogHelper.LogError($"[vod] obj or obj.rspPack empty vid={lCurVid}");
                            return;
                        }

                        VideoTranscodeUrlRsp rsp
                            = WupHelper.PacketToResp<VideoTranscodeUrlRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            LogHelper.LogError($"[vod] rsp empty vid={lCurVid}");
                            return;
                        }

                        // An answer without the current vid as key is treated like an empty one;
                        // the request lists only that vid.
                        if (rsp.transcodeInfos == null || rsp.transcodeInfos.ContainsKey(lCurVid) == false)
                        {
                            LogHelper.LogError($"[vod] rsp.transcodeInfos empty or no transcodeinfo vid={lCurVid}");
                            return;
                        }

                        VideoData vData = rsp.transcodeInfos[lCurVid];
                        if (vData.videoDefinitions == null)
                        {
                            LogHelper.LogError($"[vod] videoDefinitions empty vid={lCurVid}");
                            return;
                        }

                        List<LineItem> temItems = new List<LineItem>();

                        foreach (VideoDefinitionInfo temDefItem in vData.videoDefinitions)
                        {
                            string temUrl = "";
                            if (string.IsNullOrEmpty(temDefItem.sM3u8))
                            {
                                temUrl = temDefItem.sUrl;
                            }
                            else
                            {
                                temUrl = temDefItem.sM3u8;
                            }

                            // As on the paid path, a definition with neither an m3u8 nor a plain
                            // URL is skipped.
                            if (!string.IsNullOrEmpty(temUrl))
                            {
                                LineItem temItem = new LineItem();
                                temItem.LineName = temDefItem.sDefName;
                                temItem.LineIndex = temDefItem.iLine;
                                temItem.Url = temUrl;
                                temItem.lVid = vData.vid;
                                temItem.sPaymentPackageId = sPaymentPackageId;
                                temItem.iBitrate = temDefItem.iBitrate;
                                if (temDefItem.sDefinition == "yuanhua")
                                {
                                    // Unlike the paid path, free items carry no limit info; their
                                    // tLimitInfo keeps its default.
                                    temItem.iDefinition = 4000; //源画清晰度定为4000，只用与排序用
                                }
                                else
                                {
                                    int temDefinition = 0;
                                    int.TryParse(temDefItem.sDefinition, out temDefinition);
                                    temItem.iDefinition = temDefinition;
                                }

                                temItem.vVodStreams = GetVodPlayerStreamInfo(temDefItem.streams);

                                temItems.Add(temItem);
                                LogHelper.LogInfo($"[vod] iteminfo, vid:{lCurVid},name:{temDefItem.sDefName}, line:{temDefItem.iLine}, bitrate:{temDefItem.iBitrate}, url:{temUrl}");
                            }
                        }

                        if (temItems.Count <= 0)
                        {
                            LogHelper.LogError($"[vod] videoDefinitions count empty vid={lCurVid}");
                            return;
                        }

                        if (temItems.Count > 1)
                        {
                            bCanChangeLine = true;
                        }

                        // The item played is the first playable definition in server order, chosen
                        // before the sort; the sort only orders the list shown to the user. This
                        // differs from the paid path, which sorts first and then looks for a
                        // definition at or below 1300.
                        LineItem temPlayItem = temItems[0];
                        temPlayItem.bItemChecked = true;
                        PlayNowStreamItem = temPlayItem;

                        temItems.Sort(CompareLineItem);
                        vLineItems = new ObservableCollection<LineItem>(temItems);

                        string tuid = ZenterixReportHelper.MobileVodVideoLoadTimeQuality(lCurVid, temPlayItem.Url, "0", "", false, "vod.tx_vod_load_time");
                        PlayVideo(temPlayItem.Url, 0, temPlayItem.LineIndex, temPlayItem.vVodStreams, tuid);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                NetService.Instance.Req(tafReq);

                LogHelper.LogInfo($"[vod] ReqFreeVideoUrlList vid={lCurVid}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Fetches the view limit and the stream list of a pay video in one request. Unlike
        /// ReqVideoLimitInfo, it applies the response whatever the stored limit type. It relies on
        /// PlayVideo having already called ResetPayVideoStatus.
        /// </summary>
        private void ReqPayVideoUrlList()
        {
            GetVideoViewLimitInfoReq req;
            try
            {
                req = new GetVideoViewLimitInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.lVid = lCurVid;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getVideoViewLimitInfo");

                tafReq.OnCallRsp = (obj) =>
                {
                    try
                    {
                        // req is captured by the lambda, so a reply for a video the user has
                        // already left is dropped here.
                        if (lCurVid != req.lVid)
                        {
                            LogHelper.LogInfo($"[vod] vid is not same.");
                            return;
                        }

                        if (obj == null || obj.rspPack == null)
                        {
                            LogHelper.LogError($"[vod] obj or obj.rspPack empty vid={lCurVid}");
                            return;
                        }

                        GetVideoViewLimitInfoRsp rsp
                            = WupHelper.PacketToResp<GetVideoViewLimitInfoRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            LogHelper.LogError($"[vod] rsp empty vid={lCurVid}");
                            return;
                        }

                        if (rsp.tVideoInfo == null || rsp.tVideoInfo.vDefinitions == null)
                        {
                            LogHelper.LogError($"[vod] rsp.tVideoInfo empty or no vDefinitions vid={lCurVid}");
                            return;
                        }

                        VideoViewLimitInfo tVideoViewInfo = new VideoViewLimitInfo();
                        tVideoViewInfo.iLimitType = rsp.iLimitType;
                        tVideoViewInfo.sLimitMessage = rsp.sLimitMessage;
                        tVideoViewInfo.sLimitTitle = rsp.sLimitTitle;
                        tVideoViewInfo.sPayUrl = rsp.sPayUrl;
                        tVideoViewInfo.mpExtend = rsp.mpExtend;

                        HandlePayVideoLimitInfo(tVideoViewInfo, sPaymentPackageId);

                        if (tVideoViewInfo.iLimitType == (int)EPayVideoLimitType.kPayVideoNoLimit)
                        {
                            HandlePayVideoStreamInfo(rsp.tVideoInfo, tVideoViewInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };

                NetService.Instance.Req(tafReq);

                LogHelper.LogInfo($"[vod] ReqPayVideoUrlList vid={lCurVid}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Orders items by iDefinition, highest first, for example 4000 before 1300 before 350.
        /// </summary>
        private static int CompareLineItem(LineItem item1, LineItem item2)
        {
            try
            {
                return item1.iDefinition > item2.iDefinition ? -1 : 1;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return 0;
        }

        /// <summary>
        /// Switches to another line of the current video at iStartTime and sends a play-start
        /// report if playback had stopped. Items are marked checked by URL, so every entry sharing
        /// the chosen URL is marked. A quality report carries the chosen bit rate.
        /// </summary>
        public void PlayStreamItem(LineItem item)
        {
            try
            {
                if (item != null)
                {
                    if (!bVideoPlay)
                    {
                        IxraNiaVM.Instance.WelriToReportPlayStart(lCurVid.ToString());
                    }

                    PlayNowStreamItem = item;
                    PlayVideo(PlayNowStreamItem.Url, iStartTime, PlayNowStreamItem.LineIndex, PlayNowStreamItem.vVodStreams, "");

                    for (int i = 0; i < vLineItems.Count; i++)
                    {
                        if (vLineItems[i].Url == item.Url)
                        {
                            vLineItems[i].bItemChecked = true;
                        }
                        else
                        {
                            vLineItems[i].bItemChecked = false;
                        }
                    }

                    List<Tuple<string, string>> extendArgs = new List<Tuple<string, string>>();
                    extendArgs?.Add(new Tuple<string, string>("vid", lCurVid.ToString()));
                    extendArgs?.Add(new Tuple<string, string>("quality", PlayNowStreamItem.iBitrate.ToString()));
                    WelriTo.ReportEventWithPropParam("click/imageset", "点击画质设置按钮", extendArgs, "视频详情页", "画质设置");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Writes volume, window size and barrage settings to the config file. It saves only while
        /// a window exists in its normal state, so a maximized or full-screen size is never stored.
        /// The file is overwritten each time. AppConfigPath is joined directly to the file name, so
        /// it has to end with a path separator.
        /// </summary>
        public void SaveVodPlaySetting()
        {
            try
            {
                if (m_videoWindow != null
                    && !bIsWndMax
                    && !bIsFullWnd
                    && !bIsMiniWnd)
                {
                    VodPlaySetting cfg = new VodPlaySetting();
                    cfg.iVolume = iVolume;
                    cfg.iWndWidth = (int)m_videoWindow.Width;
                    cfg.iWndHeight = (int)m_videoWindow.Height;
                    cfg.bShowBarrage = bShowBarrage;
                    cfg.iBarrageMode = iBarrageMode;
                    cfg.iBarrageOpacity = iBarrageOpacity;
                    cfg.iBarrageFont = iBarrageFont;

                    string sAppConfigPath = FXService.Instance.AppConfigPath;
                    Directory.CreateDirectory(sAppConfigPath);
                    string sFileName = sAppConfigPath + "videopage_play_cfg.json";

                    string sCfg = JsonSerializer.Serialize(cfg);
                    using (StreamWriter sw = new StreamWriter(sFileName))
                    {
                        sw.Write(sCfg);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reads the saved settings into VodPlaySetting.Instance and the bound properties. A
        /// missing or empty file keeps the current values. Assigning iBarrageMode through its
        /// setter also recomputes iBarrageNum. The saved window size is only copied into
        /// VodPlaySetting.Instance here.
        /// </summary>
        public void LoadVodPlayeSetting()
        {
            try
            {
                string sFileName = FXService.Instance.AppConfigPath + "videopage_play_cfg.json";

                if (File.Exists(sFileName))
                {
                    string sCfg = "";
                    using (StreamReader sw = new StreamReader(sFileName))
                    {
                        sCfg = sw.ReadToEnd();
                    }

                    if (string.IsNullOrEmpty(sCfg))
                    {
                        return;
                    }

                    var cfg = JsonSerializer.Deserialize<VodPlaySetting>(sCfg);

                    VodPlaySetting.Instance.Copy(cfg);

                    iVolume = VodPlaySetting.Instance.iVolume;
                    bShowBarrage = VodPlaySetting.Instance.bShowBarrage;
                    iBarrageMode = VodPlaySetting.Instance.iBarrageMode;
                    iBarrageOpacity = VodPlaySetting.Instance.iBarrageOpacity;
                    iBarrageFont = VodPlaySetting.Instance.iBarrageFont;
                }
                LogHelper.LogInfo($"iVolume = {iVolume}, bShowBarrage = {bShowBarrage}, iBarrageFont = {iBarrageFont}, " +
                    $"iBarrageOpacity = {iBarrageOpacity}, iBarrageMode = {iBarrageMode}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion

        #region 视频播放器右侧信息

        /// <summary>
        /// Replaced as a whole by the URL handlers and edited in place only through the
        /// bItemChecked flags in PlayStreamItem.
        /// </summary>
        private ObservableCollection<LineItem> _vLineItems
            = new ObservableCollection<LineItem>();

        public ObservableCollection<LineItem> vLineItems
        {
            get
            {
                return _vLineItems;
            }
            set
            {
                Set("vLineItems", ref _vLineItems, value);
            }
        }

        /// <summary>
        /// Null from ReqVideoUrlList until a URL response picks an item.
        /// </summary>
        private LineItem _playNowStreamItem = null;

        public LineItem PlayNowStreamItem
        {
            get
            {
                return _playNowStreamItem;
            }
            set
            {
                Set("PlayNowStreamItem", ref _playNowStreamItem, value);
            }
        }

        private bool _bShowLineInfo = false;
        /// <summary>
        /// Hidden by ReqVideoUrlList and shown by the private PlayVideo once a stream actually
        /// starts.
        /// </summary>
        public bool bShowLineInfo
        {
            get { return _bShowLineInfo; }
            set { Set("bShowLineInfo", ref _bShowLineInfo, value); }
        }

        private bool _bShowChangeBitRateInfo = false;
        /// <summary>
        /// Driven by the player's buffering event; ReqVideoUrlList hides it for each new video.
        /// </summary>
        public bool bShowChangeBitRateInfo
        {
            get { return _bShowChangeBitRateInfo; }
            set { Set("bShowChangeBitRateInfo", ref _bShowChangeBitRateInfo, value); }
        }

        private bool _bCanChangeLine = false;
        /// <summary>
        /// True only when a URL response produced more than one playable item.
        /// </summary>
        public bool bCanChangeLine
        {
            get { return _bCanChangeLine; }
            set { Set("bCanChangeLine", ref _bCanChangeLine, value); }
        }

        /// <summary>
        /// 弹起切换码率界面
        /// </summary>
        public Action ActPopupRateStream
        {
            get; set;
        }

        #endregion

        #region 倍速播放

        private bool _bShowSpeedInfo = false;
        /// <summary>
        /// Set by M_exeMgr_EventVideoSpeedSupportAbility depending on the player's reported ability
        /// version.
        /// </summary>
        public bool bShowSpeedInfo
        {
            get { return _bShowSpeedInfo; }
            set { Set("bShowSpeedInfo", ref _bShowSpeedInfo, value); }
        }

        private ObservableCollection<VodSpeedItem> _vSpeedItems
             = new ObservableCollection<VodSpeedItem>();

        public ObservableCollection<VodSpeedItem> vSpeedItems
        {
            get
            {
                return _vSpeedItems;
            }
            set
            {
                Set("vSpeedItems", ref _vSpeedItems, value);
            }
        }

        private VodSpeedItem _PlayNowSpeedItem = null;

        public VodSpeedItem PlayNowSpeedItem
        {
            get
            {
                return _PlayNowSpeedItem;
            }
            set
            {
                Set("PlayNowSpeedItem", ref _PlayNowSpeedItem, value);
            }
        }

        /// <summary>
        /// Builds the five speed choices, with iSpeedValue as a percentage of normal speed, so
        /// 1.25X is 125. 1.0X starts checked and current. The private PlayVideo sends the current
        /// value with each stream.
        /// </summary>
        private void InitSpeedItemsData()
        {
            vSpeedItems = new ObservableCollection<VodSpeedItem>();
            VodSpeedItem item05 = new VodSpeedItem
            {
                SpeedName = "0.5X",
                iSpeedValue = 50,
                bItemChecked = false
            };
            VodSpeedItem item10 = new VodSpeedItem
            {
                SpeedName = "1.0X",
                iSpeedValue = 100,
                bItemChecked = true
            };
            VodSpeedItem item125 = new VodSpeedItem
            {
                SpeedName = "1.25X",
                iSpeedValue = 125,
                bItemChecked = false
            };
            VodSpeedItem item15 = new VodSpeedItem
            {
                SpeedName = "1.5X",
                iSpeedValue = 150,
                bItemChecked = false
            };
            VodSpeedItem item20 = new VodSpeedItem
            {
                SpeedName = "2.0X",
                iSpeedValue = 200,
                bItemChecked = false
            };
            vSpeedItems.Add(item05);
            vSpeedItems.Add(item10);
            vSpeedItems.Add(item125);
            vSpeedItems.Add(item15);
            vSpeedItems.Add(item20);

            PlayNowSpeedItem = item10;
        }

        /// <summary>
        /// 设置播放器播放速度
        /// </summary>
        /// <param name="item"></param>
        public void SetPlayNowSpeedItem(VodSpeedItem item)
        {
            if (item == null)
            {
                return;
            }

            try
            {
                foreach (VodSpeedItem item1 in vSpeedItems)
                {
                    if (item1.SpeedName == item.SpeedName)
                    {
                        item1.bItemChecked = true;
                    }
                    else
                    {
                        item1.bItemChecked = false;
                    }
                }
                PlayNowSpeedItem = item;

                m_exeMgr?.NoticeVodSpeed(PlayNowSpeedItem.iSpeedValue);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion


        #region 点赞
        private bool _bNeedShowSpeedChange = true;
        public bool bNeedShowSpeedChange
        {
            get { return _bNeedShowSpeedChange; }
            set { Set("bNeedShowSpeedChange", ref _bNeedShowSpeedChange, value); }
        }

        /// <summary>
        /// Filled from iFavorCount by GetMomentInfo.
        /// </summary>
        private long _lFavorNums = 0;

        public long lFavorNums
        {
            get { return _lFavorNums; }
            set { Set("lFavorNums", ref _lFavorNums, value); }
        }

        private bool _bFavored = false;

        /// <summary>
        /// GetMomentInfo sets it to true for iOpt 1 and to false for iOpt 0, and
        /// OnMomentLoginStateChange clears it on logout.
        /// </summary>
        public bool bFavored
        {
            get { return _bFavored; }
            set { Set("bFavored", ref _bFavored, value); }
        }

        private DelegateCommand _favorCommand;
        public DelegateCommand FavorCommand
        {
            get
            {
                return _favorCommand ?? (_favorCommand = new DelegateCommand(o =>
                {
                    try
                    {
                        //未登录则拉起登录界面
                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(m_videoToolBar);
                        }

                        // Only one like request may be in flight. FavorMoment's callback clears
                        // the flag in its finally block. While the flag is set, a click returns
                        // here, and the player click event in the finally block below is still
                        // reported.
                        if (_bFavorOpting)
                        {
                            return;
                        }

                        _bFavorOpting = true;

                        bool isStatusFavored = false;

                        // The request is the opposite of the displayed state: liked sends 0 and
                        // not liked sends 1. bFavored itself changes only when GetMomentInfo
                        // reloads it after a successful reply.
                        if (bFavored)
                        {
                            FavorMoment(0);
                            isStatusFavored = false;
                        }
                        else
                        {
                            FavorMoment(1);
                            isStatusFavored = true;
                        }

                        List<Tuple<string, string>> extendArgs = new List<Tuple<string, string>>();
                        extendArgs?.Add(new Tuple<string, string>("vid", lCurVid.ToString()));
                        extendArgs?.Add(new Tuple<string, string>("status", isStatusFavored ? "like" : "unlike"));
                        WelriTo.ReportEventWithPropParam("click/like", "点击点赞按钮", extendArgs, "视频详情页", "点赞按钮");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                    finally
                    {
                        WelriTo.ReportEvent("usr/click/like/player", "点击播放器页点赞");
                    }
                }));
            }
        }

        private bool _bFavorOpting = false;
        /// <summary>
        /// Sends a like or unlike for lMomId with the fixed scene value 4. On success it reloads
        /// the moment to refresh count and state. On a server error, any message is shown for three
        /// seconds through sBarrageWarnText. Every outcome clears _bFavorOpting in the finally
        /// block, so the next click is accepted.
        /// </summary>
        public void FavorMoment(int iOp)
        {
            FavorMomentReq req = new FavorMomentReq();
            req.tId = FXService.Instance.UserId(false);
            req.lMomId = lMomId;
            req.iOp = iOp;
            req.tScene = new MomentIntertactionScene();
            req.tScene.iScene = 4;


            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "moment", "favorMoment");
            tafReq.OnCallRsp = (obj) =>
            {
                string sErrorMsg = "";
                try
                {
                    if (obj.iSuccess != 0 || obj.rspPack == null)
                    {
                        LogUtils.Error("FavorMoment", $"obj.iSuccess={obj.iSuccess}, obj.rspPack==null:{obj.rspPack == null}");
                        return;
                    }

                    FavorMomentRsp rsp = WupHelper.PacketToResp<FavorMomentRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        // Errors are gathered in sErrorMsg and logged once in the finally block,
                        // after the return.
                        sErrorMsg = $"FavorMoment: rsp==null:{rsp == null},retCode={obj.retCode},vid={lCurVid},lMomId={lMomId}";
                        return;
                    }

                    if (obj.retCode != 0)
                    {
                        if (!string.IsNullOrEmpty(rsp.sMsg))
                        {
                            sBarrageWarnText = rsp.sMsg;
                        }

                        sErrorMsg = $"FavorMomentRsp: retCode={obj.retCode},sMsg={rsp.sMsg},vid={lCurVid},lMomId={lMomId}";
                        return;
                    }

                    GetMomentInfo();

                    return;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                finally
                {
                    if (!string.IsNullOrEmpty(sErrorMsg))
                    {
                        LogHelper.LogInfo(sErrorMsg);
                    }

                    _bFavorOpting = false;
                }
            };

            NetService.Instance.Req(tafReq);
        }

        /// <summary>
        /// Looks up the moment of the current video, asking with lMomId 0 and a vid, and stores its
        /// id, like count and like state. An iOpt other than 0 or 1 leaves bFavored as it was. The
        /// summary log is written in the finally block for both success and error.
        /// </summary>
        public void GetMomentInfo()
        {
            MomentContentReq req = new MomentContentReq();
            req.tId = FXService.Instance.UserId(false);
            req.lVideoId = lCurVid;
            req.lMomId = 0;
            req.iFreeFlag = 0;

            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "moment", "getMomentContent");
            tafReq.OnCallRsp = (obj) =>
            {
                string sErrorMsg = "";
                try
                {
                    if (obj.iSuccess != 0 || obj.rspPack == null)
                    {
                        LogUtils.Error("GetMomentInfo", $"obj.iSuccess={obj.iSuccess}, obj.rspPack==null:{obj.rspPack == null}");
                        return;
                    }

                    MomentContentRsp rsp = WupHelper.PacketToResp<MomentContentRsp>(obj.rspPack);
                    if (rsp == null || obj.retCode != 0)
                    {
                        sErrorMsg = $"GetMomentInfo: rsp==null:{rsp == null},retCode={obj.retCode},vid={lCurVid},lMomId={lMomId}";
                        return;
                    }

                    MomentInfo temMomentInfo = rsp.tMoment;
                    lMomId = temMomentInfo.lMomId;
                    lFavorNums = temMomentInfo.iFavorCount;
                    if (temMomentInfo.iOpt == 1)
                    {
                        bFavored = true;
                    }
                    else if (temMomentInfo.iOpt == 0)
                    {
                        bFavored = false;
                    }

                    sErrorMsg = $"GetMomentInfo: vid={lCurVid},lMomId={lMomId},lFavorNums={lFavorNums},bFavored={bFavored}";
                    return;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                finally
                {
                    if (!string.IsNullOrEmpty(sErrorMsg))
                    {
                        LogHelper.LogInfo(sErrorMsg);
                    }
                }
            };

            NetService.Instance.Req(tafReq);
        }

        /// <summary>
        /// After login the like state is reloaded from the server; after logout it is only cleared,
        /// and lFavorNums keeps its last value.
        /// </summary>
        public void OnMomentLoginStateChange(bool bIsLogined)
        {
            if (bIsLogined)
            {
                GetMomentInfo();
            }
            else
            {
                bFavored = false;
            }
        }
        #endregion
    }
}
