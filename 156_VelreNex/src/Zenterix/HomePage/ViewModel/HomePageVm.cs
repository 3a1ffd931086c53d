/*
 * Drives the home page: a tab strip of fixed and user-chosen game categories, a paged list of live
 * rooms for the selected tab, and an embedded player for one room. Picking a tab sets
 * CurSelectTag, then UpdateLiveRadios either serves a list cached within the last minute or sends
 * a network request; replies for a tab that is no longer selected are dropped, and the rest are
 * cached, numbered, paged into vCurGameShowList, and their first room is played. Playing a room
 * stores its ids, asks for living info, checks the room's view limit, picks a line and bit rate,
 * fetches a CDN token and passes the built stream URL to PlayMediaAction. Every callback compares
 * its request against the current lPid, lTid and lSid, so late replies for a room the user has
 * already left do nothing. Settings are read once by Init and written by UnInit when the
 * application exits.
 */
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.HomePage.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Collections.Concurrent;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Wup;
using Wup.Jce;
using ZENTERIX;
using VelreNex;
using Zenterix.HomePage.VideoFunc;

namespace Zenterix.HomePage.ViewModel
{
    public partial class HomePageVm : ViewModelBase
    {
        #region public param 

        /// <summary>
        /// Read when a RefreshPage message arrives and by PlayTagFisrtLive; while it is false a
        /// refresh is ignored and a newly shown list plays nothing, going to the no-live state
        /// instead.
        /// </summary>
        public bool IsUiShow;
        /// <summary>
        /// Comes from the view-limit reply's "is_pay_live" extension value, true only when that
        /// value is "1"; ReqLivingInfo resets it to false for each room before asking again.
        /// </summary>
        public bool _bPayLiveRoom = false;
        /// <summary>
        /// Limit type from the view-limit reply; a value above zero makes the room count as
        /// restricted, so the player is stopped instead of started and the limit texts are filled
        /// in.
        /// </summary>
        private int _iPayLiveLimitType = 0;
        private bool _isInit;
        /// <summary>
        /// Taken from the start-up EnterHomePage config in Init and consumed once by NotPlay, which
        /// clears it so only the first automatic play is skipped.
        /// </summary>
        private bool _isStartHide { get; set; }
        /// <summary>
        /// Same start-up handling as _isStartHide: when false, NotPlay skips one automatic play and
        /// then sets it back to true.
        /// </summary>
        private bool _startAutoPlay { get; set; } = true;
        public string WelcomeStr { get; set; } = "您已关闭启动时自动播放";
        /// <summary>
        /// Factory for the single shared instance behind Instance; the view model is built on first
        /// access to Instance, and every later access returns that same object.
        /// </summary>
        private static readonly Lazy<HomePageVm> lazyVM = new Lazy<HomePageVm>(() =>
        {
            return new HomePageVm();
        });
        /// <summary>
        /// The limit title is cut into three bound parts (text before the highlight, the highlight
        /// itself, text after it) so the view can style the middle part differently.
        /// </summary>
        private string _sFirstLimitMessage = "";
        private string _sHighLightLimitMessage = "";
        private string _sSecondLimitMessage = "";
        private string _sLimitMessage = "";
        public string sPayLiveSessionId = "";
        private string _sPayLiveBtnTips = "去解锁";
        public string sFirstLimitMessage
        {
            get { return _sFirstLimitMessage; }
            set { Set(ref _sFirstLimitMessage, value); }
        }
        public string sHighLightLimitMessage
        {
            get { return _sHighLightLimitMessage; }
            set { Set(ref _sHighLightLimitMessage, value); }
        }
        public string sSecondLimitMessage
        {
            get { return _sSecondLimitMessage; }
            set { Set(ref _sSecondLimitMessage, value); }
        }
        public string sLimitMessage
        {
            get { return _sLimitMessage; }
            set { Set(ref _sLimitMessage, value); }
        }
        public int iPayLiveLimitType
        {
            get { return _iPayLiveLimitType; }
            set { Set(ref _iPayLiveLimitType, value); }
        }
        public string sPayLiveBtnTips
        {
            get { return _sPayLiveBtnTips; }
            set { Set(ref _sPayLiveBtnTips, value); }
        }

        /// <summary>
        /// Asks the server whether the current presenter's room has a viewing limit, and only then
        /// decides whether to play. The reply fills the limit fields, and the finally block either
        /// calls HandleLivingStream (no limit) or stops the player and only records the live state
        /// (limit present). The arguments from the living-info reply are captured by the callback
        /// and passed on unchanged.
        /// </summary>
        private void HandleGetPayLiveRoomViewLimit(BeginLiveNotice tNotice, int iLiving, int LiveBitRate, string sContext, int iSituation)
        {
            try
            {
                ZENTERIX.GetLiveViewLimitInfoReq req = new ZENTERIX.GetLiveViewLimitInfoReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = lPid;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getLiveViewLimitInfo");
                tafReq.OnCallRsp += (obj) =>
                {
                    try
                    {
                        // lPid may have changed while the request was in flight, or been cleared;
                        // the reply then belongs to another room and is ignored. The finally block
                        // repeats this check, so nothing is played either.
                        if (req.lPid != lPid || lPid == 0)
                        {
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveViewLimitInfoRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            return;
                        }
                        // A null tLimitInfo leaves iPayLiveLimitType at the 0 that ReqLivingInfo
                        // set, so the finally block treats the room as unrestricted and plays it.
                        var tLimitInfo = rsp.tLimitInfo;
                        if (tLimitInfo != null)
                        {
                            iPayLiveLimitType = tLimitInfo.iLimitType;
                            if (tLimitInfo.mpExtend != null)
                            {
                                if (tLimitInfo.mpExtend.ContainsKey("is_pay_live"))
                                {
                                    // Each extension key is read only when present, so a missing
                                    // key keeps the reset values from ReqLivingInfo (false and an
                                    // empty session id).
                                    _bPayLiveRoom = tLimitInfo.mpExtend["is_pay_live"] == "1";
                                }
                                 if (tLimitInfo.mpExtend.ContainsKey("session_id"))
                                {
                                    sPayLiveSessionId = tLimitInfo.mpExtend["session_id"];
                                }
                            }
                            // Limit texts are built only for a restricted room; otherwise the
                            // three title parts keep the empty values ReqLivingInfo gave them.
                            if (iPayLiveLimitType > 0)
                            {
                                sLimitMessage = tLimitInfo.sLimitMessage;

                                string sTmpHomeLimitTitle = "";
                                if (tLimitInfo.mpExtend != null)
                                {
                                    if (tLimitInfo.mpExtend.ContainsKey("highlight_text"))
                                    {
                                        sHighLightLimitMessage = tLimitInfo.mpExtend["highlight_text"];
                                    }
                                    if (tLimitInfo.mpExtend.ContainsKey("homepage_limit_text"))
                                    {
                                        sTmpHomeLimitTitle = tLimitInfo.mpExtend["homepage_limit_text"];
                                    }
                                }

                                // The homepage-specific title wins; the generic sLimitTitle is the
                                // fallback used when homepage_limit_text is missing or empty.
                                string sRealTitle = sTmpHomeLimitTitle;
                                if (string.IsNullOrEmpty(sRealTitle))
                                {
                                    sRealTitle = tLimitInfo.sLimitTitle;
                                }

                                // sHighLightLimitMessage was cleared in ReqLivingInfo, so it is
                                // non-empty here only when this reply carried highlight_text.
                                if (!string.IsNullOrEmpty(sHighLightLimitMessage))
                                {
                                    if (sRealTitle.Contains(sHighLightLimitMessage))
                                    {
                                        // Example: title "XYabc" with highlight "XY" gives an
                                        // empty first part and "abc" as the second part.
                                        if (sRealTitle.StartsWith(sHighLightLimitMessage))
                                        {
                                            sFirstLimitMessage = "";
                                            sSecondLimitMessage = sRealTitle.Substring(sHighLightLimitMessage.Length);
                                        }
                                        else if (sRealTitle.EndsWith(sHighLightLimitMessage))
                                        {
                                            // Example: title "abcXY" with highlight "XY" gives
                                            // first part "abc" and an empty second part.
                                            sFirstLimitMessage = sRealTitle.Substring(0, sRealTitle.IndexOf(sHighLightLimitMessage));
                                            sSecondLimitMessage = "";
                                        }
                                        else
                                        {
                                            // Example: title "abXYcd" with highlight "XY" gives
                                            // start index 2, first part "ab" and second part "cd";
                                            // only the first occurrence is used.
                                            int iHighLightLimitMessageStart = sRealTitle.IndexOf(sHighLightLimitMessage);
                                            sFirstLimitMessage = sRealTitle.Substring(0, iHighLightLimitMessageStart);
                                            sSecondLimitMessage = sRealTitle.Substring(iHighLightLimitMessageStart + sHighLightLimitMessage.Length);
                                        }
                                    }
                                    else
                                    {
                                        // The highlight text does not appear in the title, so the
                                        // whole title goes into the first part and the highlight
                                        // is cleared so the view does not show it on its own.
                                        sFirstLimitMessage = sRealTitle;
                                        sHighLightLimitMessage = "";
                                        sSecondLimitMessage = "";
                                    }
                                }
                                else
                                {
                                    // No highlight text: the whole title is shown as plain
                                    // first-part text.
                                    sFirstLimitMessage = sRealTitle;
                                    sHighLightLimitMessage = "";
                                    sSecondLimitMessage = "";
                                }

                           
                                LogHelper.LogInfo("sHighLightLimitMessage:" + sHighLightLimitMessage + " ,sTmpHomeLimitTitle:" + sTmpHomeLimitTitle);

                            }
                            // Logs for every reply that carried limit info, restricted or not.
                            LogHelper.LogInfo($"bPayLiveRoom:{_bPayLiveRoom} ,sLimitTitle:{tLimitInfo.sLimitTitle} ,sLimitMessage:{tLimitInfo.sLimitMessage}");
                        }
                    }
                    catch
                    {

                    }
                    finally
                    {
                        // Runs even after the early returns above, including a null or unparsable
                        // reply, so the room still gets played or stopped; a failed limit query
                        // ends up as an unrestricted room because iPayLiveLimitType stays 0.
                        try
                        {
                            if (req.lPid == lPid && lPid != 0)
                            {
                                // Zero or a negative type means no limit: the saved notice, bit
                                // rate, context and situation go on to stream-line selection and
                                // playback.
                                if (iPayLiveLimitType <= 0)
                                {
                                    HandleLivingStream(tNotice, LiveBitRate, sContext, iSituation);
                                }
                                else
                                {
                                    // Restricted room: the live flag follows the iLiving value
                                    // from the living-info reply and any running playback is
                                    // stopped, so the view can show the limit texts over the live
                                    // state.
                                    IsLiving = iLiving > 0;
                                    StopMediaAction?.Invoke();
                                }

                            }
                            LogHelper.LogInfo($"req.lPid: {req.lPid} ,lPid: {lPid}, iLiving: {iLiving}, iLimitType:{iPayLiveLimitType}");
                        }
                        catch
                        {

                        }
                    }
                };
                // Sends the request; all handling happens in the OnCallRsp callback above.
                NetService.Instance.Req(tafReq);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds report parameters from the current room. Note the mapping as coded: "live_id"
        /// carries the pay-live session id and "paylive_id" carries iLiveId. Values are the -1 and
        /// empty defaults ReqLivingInfo sets until a reply fills them in.
        /// </summary>
        public Dictionary<string, string> GetReportParams()
        {
            var dict = new Dictionary<string, string>();
            try
            {
                dict.Add("live_id", sPayLiveSessionId);
                dict.Add("paylive_id", iLiveId.ToString());
                dict.Add("scene", "0");
                dict.Add("anchor_uid", lPid.ToString());
                dict.Add("game_id", iGameId.ToString());
                dict.Add("room_id", iRoomId.ToString());
            }
            catch
            {

            }
            return dict;
        }

        /// <summary>
        /// Called after a login-state change to check again whether the current room's view limit
        /// is different now. If the room is restricted, or the limit type differs from the stored
        /// one, the whole room is loaded again through ReqLivingInfo, which reruns the limit check
        /// and playback.
        /// </summary>
        private void HandlePayLiveLoginStateChange()
        {
            try
            {
                // There is nothing to check for a dating-room live, a secret room, a room that is
                // not live, or when no presenter is selected.
                if (bIsJiaoyouLive || bIsSecretRoom || !IsLiving || lPid == 0)
                {
                    return;
                }
                ZENTERIX.GetLiveViewLimitInfoReq req = new ZENTERIX.GetLiveViewLimitInfoReq();
                req.tId = FXService.Instance.UserId();
                req.lPid = lPid;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getLiveViewLimitInfo");
                tafReq.OnCallRsp += (obj) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetLiveViewLimitInfoRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            return;
                        }
                        var tLimitInfo = rsp.tLimitInfo;
                        if (tLimitInfo != null)
                        {
                            // A positive type reloads even if it equals the stored one, so the
                            // limit texts and the login-dependent unlock button text are rebuilt
                            // for the new login state.
                            if (tLimitInfo.iLimitType > 0)
                            {
                                ReqLivingInfo(lTid, lSid, lPid, "", 0);
                            }
                            else if (tLimitInfo.iLimitType != iPayLiveLimitType)
                            {
                                ReqLivingInfo(lTid, lSid, lPid, "", 0);
                            }
                            LogHelper.LogInfo($"HandlePayLiveLoginStateChange: tLimitInfo.iLimitType:{tLimitInfo.iLimitType} ,iPayLiveLimitType:{iPayLiveLimitType}");
                        }

                    }
                    catch
                    {

                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {

            }
        }
        #endregion public param end 
        
        #region vm msgbus
        /// <summary>
        /// Message bus for this view model; Init sets its receive handler and registers it, and it
        /// is used to post subscribe, feedback and window messages.
        /// </summary>
        private MsgBusImpl _msgBus = new MsgBusImpl();
        /// <summary>
        /// Set by the UI once its controls exist; PlayTagFisrtLive waits on it for up to three
        /// seconds before starting the first room.
        /// </summary>
        public ManualResetEvent WaitUiCreate = new ManualResetEvent(false);
        /// <summary>
        /// Set in Init's finally block, so it is signalled even when initialisation throws.
        /// </summary>
        public ManualResetEvent WaitVmInit = new ManualResetEvent(false);

        public static HomePageVm Instance
        {
            get { return lazyVM.Value; }
        }

        /// <summary>
        /// Posts an UpdateTopMainWnd message on this view model's bus; no reply is expected.
        /// </summary>
        public void UpdateTopMainWnd()
        {
            _msgBus?.PostMsg(new VelreNex.SolvoVo.UpdateTopMainWnd());
        }

        #endregion vm msgbus end

        #region viewmodel public interface
        /// <summary>
        /// Each read creates a new command whose action is empty, which lets a key binding be
        /// handled without doing anything.
        /// </summary>
        public DelegateCommand AltDoNothingCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                });
            }
        }

        /// <summary>
        /// Runs its body once: later calls return at once because of _isInit. Order matters: the
        /// start-up flags are read first, then the bus is registered, then the saved config is
        /// loaded (or defaults used), then the tag strip is built and the first list is asked for.
        /// WaitVmInit is signalled at the end in every case.
        /// </summary>
        public void Init(Dictionary<string, object> cfg)
        {
            if (_isInit)
            {
                return;
            }
            _isInit = true;
            try
            {
                // The config dictionary is keyed by the message type's full name; when the entry
                // is missing the start-up flags keep their defaults (auto play on, no start hide).
                if (cfg.ContainsKey(typeof(VelreNex.SolvoVo.EnterHomePage).ToString()))
                {
                    var enterHomePage = WupHelper.JceToResp<VelreNex.SolvoVo.EnterHomePage>(cfg[typeof(VelreNex.SolvoVo.EnterHomePage).ToString()] as JceStruct);
                    _isStartHide = enterHomePage.bStartHide;
                    _startAutoPlay = enterHomePage.bStartAutoPlay;
                    // If both flags apply, the auto-play text set next replaces the start-hide
                    // text, because it is assigned last.
                    if (_isStartHide)
                    {
                        WelcomeStr = "主播打盹了下，重点列表试试";
                    }
                    if (!_startAutoPlay)
                    {
                        WelcomeStr = "您已关闭启动时自动播放";
                    }
                }

                // The handler is assigned before RegiserMsg so no message can arrive without a
                // receiver.
                _msgBus.InvokeBusRecv = InvokeBusRecv;
                _msgBus.RegiserMsg();
                // Setting IsLogin also raises ShowLoginPanel and starts or stops the living-icon
                // timer.
                IsLogin = FXService.Instance.bLogined;

                // The timer is only set up here; UpdateLivingTimer starts it. 70 ms per step over
                // kLivingAnimFrameCount frames gives one 490 ms loop of the animation.
                livingAminTimer.Interval = 70;
                livingAminTimer.Elapsed += LivingAminTimer_Elapsed;

                // LoadCfg returns false for a missing, empty, unreadable or tagless file; the
                // built-in tag list and default tag are used then.
                if (!LoadCfg())
                {
                    InitDefaultData();
                }
                // Builds CustomGameTags from the loaded list, giving each tag its Index, before
                // UpdateLiveRadios needs CurSelectTag.
                GameTagListToShow();
                // Ties saving to application exit: UnInit writes the config back.
                FXService.Instance.ActAppExit += this.UnInit;
                // Loads the list for the tag restored from the config or the default tag.
                UpdateLiveRadios();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            finally
            {
                // Any thread blocked on WaitVmInit is released even if initialisation failed.
                WaitVmInit.Set();
            }
        }

        /// <summary>
        /// Called through FXService's exit action; it only saves the config.
        /// </summary>
        public void UnInit()
        {
            SaveCfg();
        }

        /// <summary>
        /// Restores volume, last tag, custom tag list and chosen bit rate from homepage_config.json
        /// in the app config folder. Returns true only when the file exists, is not empty and has
        /// at least one custom tag; a null tag list or bad JSON throws, is logged, and also gives
        /// false.
        /// </summary>
        private bool LoadCfg()
        {
            try
            {
                string fileName = Path.Combine(FXService.Instance.AppConfigPath, "homepage_config.json");
                if (File.Exists(fileName))
                {
                    string strData = "";
                    using (StreamReader cfgJson = new StreamReader(fileName))
                    {
                        strData = cfgJson.ReadToEnd();
                    }

                    // An empty file counts as missing so Init falls back to the defaults.
                    if (string.IsNullOrEmpty(strData))
                    {
                        LogHelper.LogError("homepage_config.json isEmpty");
                        return false;
                    }
                    HomePageSetting homePageSetting = JsonSerializer.Deserialize<HomePageSetting>(strData);
                    // A saved empty tag list is rejected as a whole, so none of the other saved
                    // settings are applied either.
                    if (homePageSetting.vCustomTagList.Count == 0)
                    {
                        LogHelper.LogError("homepage_config.json listCount isEmpty");
                        return false;
                    }
                    // Assigning iVolumeValue also calls VolumeMediaAction if a player is already
                    // attached.
                    iVolumeValue = homePageSetting.videoVolume;
                    _iOldVolumeValue = homePageSetting.oldvideoVolume;
                    
                    CurSelectTag = homePageSetting.iLastSelTagGameId;
                    // The lock is taken on the old list object, and the field is then pointed at
                    // the loaded list; other lockers later lock on the new object.
                    lock (_customGameTagList)
                    {
                        _customGameTagList = homePageSetting.vCustomTagList;
                    }
                    _iLastUserSelectBitRate = homePageSetting.iVideoQualitySetting;
                    return true;
                }
                else
                {
                    LogHelper.LogError("homepage_config.json not find");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return false;
        }
        /// <summary>
        /// Writes the current settings back to homepage_config.json, replacing the whole file. The
        /// write happens synchronously on the caller's thread; any IO or serialisation error is
        /// only logged.
        /// </summary>
        private void SaveCfg()
        {
            try
            {
                HomePageSetting homePageSetting = new HomePageSetting();
                homePageSetting.videoVolume = iVolumeValue;
                homePageSetting.oldvideoVolume = _iOldVolumeValue;
                homePageSetting.iLastSelTagGameId = CurSelectTag;
                // The list itself is stored, not copied, so what is written is whatever the list
                // holds at serialisation time.
                lock (_customGameTagList)
                {
                    homePageSetting.vCustomTagList = _customGameTagList;
                }
                homePageSetting.iVideoQualitySetting = _iLastUserSelectBitRate;
                string fileName = Path.Combine(FXService.Instance.AppConfigPath, "homepage_config.json");
                string strData = JsonSerializer.Serialize(homePageSetting);
                using (StreamWriter wj = new StreamWriter(fileName))
                {
                    wj.Write(strData);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #endregion viewmodel public interface end

        #region exactly vm member param
        /// <summary>
        /// The three fixed tabs that always come before the custom ones; their order matters
        /// because code selects the hot-recommended tab as SpecialGameTags[1].
        /// </summary>
        private ObservableCollection<GameTagItem> _specialGameTags =
            new ObservableCollection<GameTagItem> { new GameTagItem { sName = "我的订阅", iGameID = (int)TagGameIDEnum.SubscribeGameID },
                        new GameTagItem { sName = "热门推荐", iGameID = (int)TagGameIDEnum.HotRecGameID },
                        new GameTagItem { sName = "电竞赛事", iGameID = (int)TagGameIDEnum.MatchGameID } };
        /// <summary>
        /// Backing list of user-chosen tabs; it is loaded, saved, replaced by the tag dialog and
        /// read under a lock on the current list object.
        /// </summary>
        private List<GameTagItem> _customGameTagList = new List<GameTagItem>();
        /// <summary>
        /// Bound copy of _customGameTagList rebuilt by GameTagListToShow; items are the same
        /// objects, with Index set.
        /// </summary>
        private ObservableCollection<GameTagItem> _customGameTags = new ObservableCollection<GameTagItem>();
        private bool _isLogin;
        private bool _bIsJiaoyouLive;
        private int _curSelectTag;
        /// <summary>
        /// Minimum tag button width; UpdateTagItemWidth fits as many of these plus TagSpace as the
        /// view allows.
        /// </summary>
        private double _tagMinWidth = 90;
        public readonly double TagSpace = 10;
        private double _gameTagControlWidth = 100;
        /// <summary>
        /// Handles messages arriving on this view model's bus. Types are matched by comparing full
        /// type names as strings. Login changes update the subscribed tab or the current item's
        /// subscription, subscription updates from other senders change matching list items, a
        /// refresh reloads the list while the page is shown, and experiment info is stored.
        /// </summary>
        private void InvokeBusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(LoginStateChangeNotcie).ToString())
                {
                    var changeNotic = WupHelper.JceToResp<LoginStateChangeNotcie>(jce);
                    IsLogin = changeNotic.bLogined;
                    // On the subscribed tab the whole list depends on login, so a login reloads it
                    // and a logout switches to the hot-recommended tab.
                    if (CurSelectTag == (int)TagGameIDEnum.SubscribeGameID)
                    {
                        if(changeNotic.bLogined)
                        {
                            ReqMySubscribeList();
                        }
                        else
                        {
                            GameTagCommand.Execute(SpecialGameTags[1]);
                        }
                        return;
                    }
                    else
                    {
                        // On other tabs only the playing item's subscription mark can change with
                        // login, so just that item is queried, found by its Index matching
                        // CurLiveIndex.
                        if (changeNotic.bLogined)
                        {
                            foreach (GameInfoItem item in vCurGameShowList)
                            {
                                if (item.Index == CurLiveIndex)
                                {
                                    FetchUserSubscribeState(item);
                                    break;
                                }
                            }
                        }

                        // After a login change the current room's view limit may differ, so it is
                        // queried again; this runs on logout too.
                        HandlePayLiveLoginStateChange();
                    }
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.WelriVo.UpdateSubscribeState).ToString())
                {
                    // Updates posted through this instance's own bus are skipped; only updates
                    // from other senders are applied to the list.
                    if (sender == _msgBus)
                    {
                        return;
                    }
                    var updateSubState = WupHelper.JceToResp<VelreNex.WelriVo.UpdateSubscribeState>(jce);
                    UpdateSubscribe(updateSubState.lPid, updateSubState.bSubscribe);
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.SolvoVo.RefreshPage).ToString())
                {
                    // Forces a fresh request and scrolls the list back to the start, but only
                    // while the page is visible.
                    if (IsUiShow)
                    {
                        UpdateLiveRadios(true);
                    }
                }
                else if (jce.GetType().ToString() == typeof(VelreNex.WelriVo.ExperimentInfo).ToString())
                {
                    // Nested try so a bad experiment message is ignored without logging.
                    try
                    {
                        var exRsp = WupHelper.JceToResp<VelreNex.WelriVo.ExperimentInfo>(jce);
                        if (exRsp != null)
                        {
                            sABExperimentInfo = exRsp.sExperiment;
                        }
                    }
                    catch
                    {

                    }

                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Lets other code send a message through this view model's bus.
        /// </summary>
        public void PostMsg(JceStruct jce)
        {
            _msgBus.PostMsg(jce);
        }

        /// <summary>
        /// Login state; besides notifying, the setter refreshes ShowLoginPanel and starts or stops
        /// the living-icon animation, which both depend on it.
        /// </summary>
        public bool IsLogin
        {
            get { return _isLogin; }
            set
            {
                Set(ref _isLogin, value);
                RaisePropertyChanged("ShowLoginPanel");
                UpdateLivingTimer();
            }
        }

        public bool bIsJiaoyouLive
        {
            get { return _bIsJiaoyouLive; }
            set
            {
                Set(ref _bIsJiaoyouLive, value);
            }
        }
        private bool _gameTagLeftEnable = true;
        public bool GameTagLeftEnable
        {
            get { return _gameTagLeftEnable; }
            set
            {
                Set(ref _gameTagLeftEnable, value);
            }
        }
        private bool _gameTagRightEnable = true;
        public bool GameTagRightEnable
        {
            get { return _gameTagRightEnable; }
            set
            {
                Set(ref _gameTagRightEnable, value);
            }
        }

        /// <summary>
        /// Selected tab id, either a special TagGameIDEnum value or a custom game id. Changing it
        /// updates the background, the login panel and subscribed-tab flags, and the living-icon
        /// timer. Network callbacks compare against it to drop replies for tabs the user left.
        /// </summary>
        public int CurSelectTag
        {
            get { return _curSelectTag; }
            set
            {
                Set(ref _curSelectTag, value);
                UpdateBackgroundImage();
                RaisePropertyChanged("ShowLoginPanel");
                RaisePropertyChanged("IsMySubScribedTag");
                UpdateLivingTimer();
        }
        }
        public ObservableCollection<GameTagItem> SpecialGameTags
        {
            get { return _specialGameTags; }
            set { Set(ref _specialGameTags, value); }
        }
        public ObservableCollection<GameTagItem> CustomGameTags
        {
            get { return _customGameTags; }
            set { Set(ref _customGameTags, value); }
        }
        /// <summary>
        /// Fallback when no usable config exists: picks a default tab and fills the custom list
        /// with a fixed set of game ids and names.
        /// </summary>
        private void InitDefaultData()
        {
            // The default selection is one of the ids in the list built below, so CurTagOffset
            // finds it.
            CurSelectTag = 2135;

            lock (_customGameTagList)
            {
                _customGameTagList = new List<GameTagItem> { new GameTagItem { iGameID = 1, sName = "英雄联盟" },
                        new GameTagItem { iGameID = 2793, sName = "绝地求生" },
                        new GameTagItem { iGameID = 4079, sName = "交友" },
                        new GameTagItem { iGameID = 2135, sName = "一起看" },
                        new GameTagItem { iGameID = 2336, sName = "王者荣耀" },
                        new GameTagItem { iGameID = 3203, sName = "和平精英" },
                        new GameTagItem { iGameID = 1663, sName = "星秀" },
                        new GameTagItem { iGameID = 2165, sName = "户外" },
                        new GameTagItem { iGameID = 2752, sName = "美食" },
                        new GameTagItem { iGameID = 100032, sName = "主机游戏" },
                        new GameTagItem { iGameID = 4, sName = "穿越火线" },
                        new GameTagItem { iGameID = 3090, sName = "堡垒之夜" },
                        new GameTagItem { iGameID = 2168, sName = "颜值" }
                       };
            }
        }
        /// <summary>
        /// Copies the custom tags into a new bound collection and numbers them. Replacing the whole
        /// CustomGameTags collection gives the view one change notification instead of one per
        /// item.
        /// </summary>
        private void GameTagListToShow()
        {
            ObservableCollection<GameTagItem> temp = new ObservableCollection<GameTagItem>();
            lock (_customGameTagList)
            {
                // Numbering starts at 3 because indices 0 to 2 are taken by the three special
                // tags; CurTagOffset uses these indices to scroll the strip.
                int i = 3;
                foreach (var item in _customGameTagList)
                {
                    item.Index = i++;
                    temp.Add(item);
                }
            }
            CustomGameTags = temp;
        }


        /// <summary>
        /// Returns the stored list itself, not a copy, so callers see and can change the live tag
        /// list.
        /// </summary>
        public List<GameTagItem> GetCustomTagList()
        {
            lock (_customGameTagList)
            {
                return _customGameTagList;
            }
        }
        /// <summary>
        /// Opens the tag editing dialog modally on the main window. When the dialog reports a
        /// change, its selection replaces the custom list; if the selected tab is neither special
        /// nor in the new list, the hot-recommended tab is selected and the strip scrolled to the
        /// start. The strip is then rebuilt.
        /// </summary>
        public DelegateCommand CustomGameTagButtonCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        try
                        {
                            WelriTo.ReportEventWithPropParam("click/tab_more", "点击tab列表中更多选项按钮", null, "首页", "更多按钮");

                        }
                        catch
                        {

                        }
                        // The dialog gets the live list from GetCustomTagList and hands back a new
                        // list with GetSelectedTagItemList.
                        CustomGameTagWnd tagWnd = new CustomGameTagWnd(GetCustomTagList());
                        tagWnd.Owner = FXService.Instance.GetMainWnd();
                        tagWnd.ShowDialog();

                        // ShowDialog blocks until the dialog closes; without a change nothing is
                        // rebuilt.
                        if (!tagWnd.HasModify())
                        {
                            return;
                        }
                        lock (_customGameTagList)
                        {
                            _customGameTagList = tagWnd.GetSelectedTagItemList();
                            // Example: a selected custom tab whose game id the user just removed
                            // is not found by Any, so the view falls back to SpecialGameTags[1].
                            if (!IsSpecialTag(CurSelectTag) &&
                                !_customGameTagList.Any(item => item.iGameID == CurSelectTag))
                            {
                                GameTagCommand.Execute(SpecialGameTags[1]);
                                _listCtrl?.TagScrollView.ScrollToHome();
                            }
                        }
                        GameTagListToShow();


                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// True only for the three special tab ids; these tabs are not part of the custom list and
        /// must not be checked against it.
        /// </summary>
        private bool IsSpecialTag(int gameid)
        {
            return (gameid == (int)TagGameIDEnum.MatchGameID ||
                gameid == (int)TagGameIDEnum.HotRecGameID ||
                gameid == (int)TagGameIDEnum.SubscribeGameID);
        }
        /// <summary>
        /// Selects a tab. CurSelectTag is set first, so replies still pending for the previous tab
        /// are dropped by their CurSelectTag checks; then a tab-click report is sent and
        /// UpdateLiveRadios loads the new list.
        /// </summary>
        public DelegateCommand GameTagCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameTagItem gameTag = obj as GameTagItem;
                        if (gameTag == null)
                        {
                            return;
                        }

                        CurSelectTag = gameTag.iGameID;


                        try
                        {
                            // The special tabs report fixed names; custom tabs report their own
                            // sName.
                            string sTmpTabName = string.Empty;
                            switch (gameTag.iGameID)
                            {
                                case (int)TagGameIDEnum.SubscribeGameID:
                                    sTmpTabName = "我的订阅";
                                    break;
                                case (int)TagGameIDEnum.HotRecGameID:
                                    sTmpTabName = "热门推荐";
                                    break;
                                case (int)TagGameIDEnum.MatchGameID:
                                    sTmpTabName = "电竞赛事";
                                    break;
                                default:
                                    sTmpTabName = gameTag.sName;
                                    break;
                            }
                            // Kept for the live-card report in GameLiveCommand, so that report
                            // names the tab the card came from.
                            sReportTabName = sTmpTabName;

                            List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                            param?.Add(new Tuple<string, string>("tab_name", sTmpTabName));
                            WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮",param,"首页","tab列表");
                        }
                        catch
                        {

                        }

                        // Outside the report's own try, so a failed report does not stop the list
                        // from loading.
                        UpdateLiveRadios();
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }


                });
            }
        }
        /// <summary>
        /// "~" marks "not yet known"; GameLiveCommand then finds the name from the tag collections.
        /// </summary>
        public string sReportTabName
        {
            get;set;
        } = "~";
        /// <summary>
        /// Shows the list for CurSelectTag. The subscribed tab is always asked from the server; the
        /// match tab and game tabs use the cache unless a refresh is forced, the cache is empty, or
        /// it is older than NeedRequest allows. Loaded lists reach the view through
        /// TagAllGameListToShow, which also starts the first room.
        /// </summary>
        public void UpdateLiveRadios(bool bRefresh = false)
        {
            if (CurSelectTag == (int)TagGameIDEnum.SubscribeGameID)
            {
                ReqMySubscribeList();
            }
            else
            {
                List<GameInfoItem> cacheList = GetLocalCacheList(CurSelectTag);
                // An empty cache always requests, because UpdateLocalCache never stores empty
                // lists.
                if (bRefresh || cacheList.Count == 0 || NeedRequest(CurSelectTag))
                {
                    switch ((TagGameIDEnum)CurSelectTag)
                    {
                        case TagGameIDEnum.MatchGameID:
                            ReqRecommendMatchGameLiveList();
                            break;
                        default:
                            ReqGameList(CurSelectTag);
                            break;
                    }
                }
                else
                {
                    // Cached list: shown at once without a network call; it is also numbered again
                    // and its first room played.
                    TagAllGameListToShow(CurSelectTag, cacheList);
                    
                }
            }

            // Only a forced refresh scrolls the room list back to the start, on the UI thread
            // because this may run from a message handler.
            if (bRefresh)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    _listCtrl?.liveScrollView.ScrollToHome();
                });
            }
        }
        /// <summary>
        /// True when the tab was never cached or its cache is older than 60 seconds. Example:
        /// cached at 10:00:00, checked at 10:00:45, 45 s gives false; at 10:01:05, 65 s gives true.
        /// </summary>
        private bool NeedRequest(int gameId)
        {
            lock (_cacheDateTimes)
            {
                if (!_cacheDateTimes.ContainsKey(gameId))
                {
                    return true;
                }
                var nowtime = DateTime.Now;
                var tempTime = _cacheDateTimes[gameId];
                TimeSpan ts = nowtime - tempTime;
                if (ts.TotalSeconds > 60)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts the first room of a freshly shown list, unless the start-up flags or page state
        /// say not to.
        /// </summary>
        private void PlayTagFisrtLive(List<GameInfoItem> list)
        {
            // Blocks the calling thread for up to 3 seconds while the UI is not yet created; after
            // the timeout it carries on anyway.
            WaitUiCreate.WaitOne(3000);
            // NotPlay consumes the one-time start-up flags, so this skip happens only for the
            // first list shown after start.
            if (NotPlay())
            {
                return;
            }
            // An empty list or a hidden page clears the player into the no-live state instead of
            // playing.
            if (list.Count == 0 || !IsUiShow)
            {
                HandleNoneLiving();
                return;
            }
            // Only the first item is played; its Index is 0 after TagAllGameListToShow renumbered
            // the list.
            var tempItem = list.First();
            PlayGameLiveItem(tempItem, "");//直播排序
        }

        #region UI控制相关
        /// <summary>
        /// Horizontal scroll offset of the selected custom tab. Example: Index 3 (first custom
        /// tab), width 100 and space 10 give 3 * 110 = 330. A special tab is not in the custom
        /// list, so the result is 0.
        /// </summary>
        public double CurTagOffset()
        {
            int iTempIndex = 0;
            lock (_customGameTagList)
            {
                foreach (GameTagItem item in _customGameTagList)
                {
                    if (item.iGameID == CurSelectTag)
                    {
                        iTempIndex = item.Index;
                    }
                }
            }
            return iTempIndex * (GameTagControlWidth + TagSpace);
        }

        /// <summary>
        /// The login prompt appears only on the subscribed tab while logged out.
        /// </summary>
        public bool ShowLoginPanel
        {
            get { return !IsLogin && CurSelectTag == (int)TagGameIDEnum.SubscribeGameID; }
        }

        public double GameTagControlWidth
        {
            get { return _gameTagControlWidth; }
            set { Set(ref _gameTagControlWidth, value); }
        }

        #endregion 界面调整相关
        #endregion Vm member end

        #region Vm member list
        /// <summary>
        /// Minimum room card width; UpdateLiveRadioItemWidth fits as many of these plus
        /// LiveRadioSpace as the view allows.
        /// </summary>
        private double _liveRadioMinWidth = 236;
        public readonly double LiveRadioSpace = 14;
        private double _gameTagLiveRadioWidth = 240;
        public double GameTagLiveRadioWidth
        {
            get { return _gameTagLiveRadioWidth; }
            set
            {
                Set(ref _gameTagLiveRadioWidth, value);
                RaisePropertyChanged("GameTagLiveRadioSelectedWidth");
            }
        }
        /// <summary>
        /// Width one room card takes in the list including its gap; CurLiveIndex uses the same sum
        /// when scrolling.
        /// </summary>
        public double GetLiveRadioTotalWidth()
        {
            return GameTagLiveRadioWidth + LiveRadioSpace;
        }
        public double GetTagRadioTotalWidth()
        {
            return GameTagControlWidth + TagSpace;
        }
        /// <summary>
        /// The selected card is drawn 10 units wider than the others.
        /// </summary>
        public double GameTagLiveRadioSelectedWidth
        {
            get { return GameTagLiveRadioWidth + 10; }
        }
        /// <summary>
        /// Stretches the tags so a whole number of them fill the view. Example: view 1050, min 90
        /// plus space 10 gives 100, so 10 tags fit and each becomes 1050 / 10 - 10 = 95.
        /// </summary>
        public void UpdateTagItemWidth(double viewWidth)
        {
            double realtempwid = _tagMinWidth + TagSpace;
            // Both widths are cut to whole numbers before dividing, so the result is a floor count
            // of tags.
            int iRealShowCount = (int)viewWidth / (int)realtempwid;
            GameTagControlWidth = viewWidth / iRealShowCount - TagSpace;
        }
        /// <summary>
        /// Same fitting for room cards, and it also sets how many items a page holds. Example: view
        /// 1000, 236 + 14 = 250, so 4 cards fit, each becomes 1000 / 4 - 14 = 236, and iShowCount
        /// becomes 6.
        /// </summary>
        public void UpdateLiveRadioItemWidth(double viewWidth)
        {
            double realtempwid = _liveRadioMinWidth + LiveRadioSpace;
            int iRealShowCount = (int)viewWidth / (int)realtempwid;
            GameTagLiveRadioWidth = viewWidth / iRealShowCount - LiveRadioSpace;
            // Two more than the visible count are loaded, so the next cards are ready before they
            // scroll in.
            iShowCount = iRealShowCount + 2;
        }
        /// <summary>
        /// Items currently placed in the room list; filled a page at a time from
        /// vInscreasGameInfoItem.
        /// </summary>
        private ObservableCollection<GameInfoItem> _vCurGameShowList = new ObservableCollection<GameInfoItem>();
        public ObservableCollection<GameInfoItem> vCurGameShowList
        {
            get
            {
                return _vCurGameShowList;
            }
            set
            {
                Set(ref _vCurGameShowList, value);
            }
        }
        /// <summary>
        /// True on the subscribed tab; the setter of CurSelectTag raises its change notification.
        /// </summary>
        public bool IsMySubScribedTag
        {
            get { return CurSelectTag == (int)TagGameIDEnum.SubscribeGameID; }
        }

        private LiveTagList _listCtrl;
        /// <summary>
        /// The list control is needed for scrolling; calls use _listCtrl?. so nothing happens
        /// before it is set.
        /// </summary>
        public void SetTagListCtrl(LiveTagList ctrl)
        {
            _listCtrl = ctrl;
        }
        /// <summary>
        /// Index of the playing item in the shown list, -1 when none. The setter updates the switch
        /// buttons and scrolls the list so the playing card is in view.
        /// </summary>
        private int _curLiveIndex = -1;
        public int CurLiveIndex
        {
            get
            {
                return _curLiveIndex;
            }
            set
            {
                Set(ref _curLiveIndex, value);

                // Example with 5 shown items: index 0 gives left disabled, right enabled; index 4
                // gives left enabled, right disabled, since 4 is not below 5 - 1.
                bSwitchLiveLeftBtnEnable = _curLiveIndex > 0 && vCurGameShowList.Count > 0;
                bSwitchLiveRightBtnEnable = _curLiveIndex < vCurGameShowList.Count - 1;

                // Negative indices only update the buttons and do not scroll.
                if (CurLiveIndex < 0)
                {
                    return;
                }
                Helper.InvokeOnUIAsync(() =>
                {
                    // Scroll offset is index times card width plus gap. Example: index 3, width
                    // 236, gap 14 gives 750.
                    _listCtrl?.UpdateLivePage((GameTagLiveRadioWidth + LiveRadioSpace) * Math.Max(0, CurLiveIndex));
                });
            }
        }
        /// <summary>
        /// Page size for the room list; UpdateLiveRadioItemWidth resets it to visible cards plus
        /// two.
        /// </summary>
        public int iShowCount = 5;
        /// <summary>
        /// Loads the subscribed presenters and turns each into a list item, live or not. When
        /// logged out, an empty list is shown right away without a request. The finally block shows
        /// whatever was built, even a partial list after an exception; a failed network status
        /// returns before the try, so the view keeps its previous list then.
        /// </summary>
        private void ReqMySubscribeList()
        {
            List<GameInfoItem> tempList = new List<GameInfoItem>();
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    TagAllGameListToShow((int)TagGameIDEnum.SubscribeGameID, tempList);
                    return;
                }

                ZENTERIX.SubscribeToListReq req = new ZENTERIX.SubscribeToListReq();

                req.tId = FXService.Instance.UserId();
                // The subscriber is identified by type 1 and the user's uid as text.
                req.tFrom = new ZENTERIX.Subscriber { iType = 1, sKey = FXService.Instance.UserId().lUid.ToString() };
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList");
                tafReq.OnCallRsp = delegate (TafRsp tafRsp)
                {
                    if (tafRsp.iSuccess != 0)
                    {
                        return;
                    }

                    try
                    {
                        // The user left the subscribed tab while waiting; TagAllGameListToShow in
                        // finally then rejects the empty list because the tab no longer matches.
                        if (CurSelectTag != (int)TagGameIDEnum.SubscribeGameID)
                        {
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<ZENTERIX.SubscribeToUserListRsp>(tafRsp.rspPack);

                        if (rsp == null)
                        {
                            return;
                        }

                        // For a live presenter, room ids and audience come from tLive; for an
                        // offline one, profile fields fill name, sign and avatar, and there are no
                        // channel ids.
                        foreach (var sub in rsp.vSubscribers)
                        {
                            GameInfoItem item = new GameInfoItem();
                            item.bLive = sub.bLiving;
                            if (sub.bLiving)
                            {
                                item.lPresenterId = sub.tLive.lUid;
                                if (sub.tUserProfile != null && sub.tUserProfile.tUserBase != null)
                                {
                                    item.lUid = sub.tUserProfile.tUserBase.lUid;
                                }
                                else//兜底 主播uid
                                {
                                    // Without a profile the presenter uid from tLive is used as
                                    // the item uid too.
                                    item.lUid = sub.tLive.lUid;
                                }
                                item.lChannelId = sub.tLive.lChannelId;
                                item.lSubchannel = sub.tLive.lSubchannel;
                                item.sAudienceCount = GetAudienceCountShowString(sub.tLive.iAttendeeCount.ToString());
                                item.sNick = sub.tLive.sNick;
                                item.sLiveDesc = sub.tLive.sLiveDesc;
                                // The game name becomes the only label when it is not empty.
                                if (sub.tLive.sGameName.Length > 0)
                                {
                                    item.vLableList.Add(sub.tLive.sGameName);
                                }
                                item.sAvatarUrl = sub.tLive.sAvatarUrl;
                            }
                            else
                            {
                                item.lUid = sub.tUserProfile.tUserBase.lUid;
                                item.lPresenterId = item.lUid;
                                item.sNick = sub.tUserProfile.tPresenterBase.sPresenterName;
                                item.sLiveDesc = sub.tUserProfile.tUserBase.sSign;//主播个性签名
                                item.sAvatarUrl = sub.tUserProfile.tUserBase.sAvatarUrl;
                                if (sub.tLive != null && sub.tLive.sGameName.Length > 0)
                                {
                                    item.vLableList.Add(sub.tLive.sGameName);
                                }
                            }
                            // Everything in this list is subscribed by definition, so the mark is
                            // set without asking the server.
                            item.bSubscribe = true;
                            item.bShowAudienceCount = item.sAudienceCount.Length > 0;
                            tempList.Add(item);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                    finally
                    {
                        // Shown even when the reply could not be parsed; an empty list leads to
                        // the no-live state through PlayTagFisrtLive.
                        TagAllGameListToShow((int)TagGameIDEnum.SubscribeGameID, tempList);
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// Requests the first page of recommended rooms for one game id. A reply is used only while
        /// that game's tab is still selected; the converted list is cached and shown. Empty lists
        /// from errors still go to TagAllGameListToShow, but UpdateLocalCache does not store them.
        /// </summary>
        private void ReqGameList(int iGameId)
        {
            List<GameInfoItem> tempList = new List<GameInfoItem>();
            try
            {
                ZENTERIX.UserRecListReq userRecListReq = new ZENTERIX.UserRecListReq();
                userRecListReq.tId =FXService.Instance.UserId();
                // The request carries an empty context and page 0, so each call gets the first
                // page only.
                userRecListReq.vContext = new List<byte>();
                userRecListReq.iGameId =  iGameId;
                userRecListReq.iContentType = 0;
                userRecListReq.tLocation = new LocationPos();
                userRecListReq.sFilterTagId = "";
                ZENTERIX.PcUserRecListReq req = new ZENTERIX.PcUserRecListReq();
                req.iPage = 0;
                req.tSubReq = userRecListReq;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getPcRecListByGame");
                tafReq.OnCallRsp = delegate (TafRsp tafRsp)
                {
                    try
                    {
                        if (tafRsp.iSuccess != 0)
                        {
                            return;
                        }
                        // Tab changed while waiting; the finally block still runs, but the cache
                        // is skipped for an empty list and TagAllGameListToShow rejects the tab
                        // mismatch.
                        if (CurSelectTag != iGameId)
                        {
                            return;
                        }
                        var rsp = WupHelper.PacketToResp<ZENTERIX.PcUserRecListRsp>(tafRsp.rspPack);
                        if (rsp?.tSubRsp == null)
                        {
                            return;
                        }
                        // HandleGamePageLiveList gives null on an exception; the empty list is
                        // kept then.
                        tempList = HandleGamePageLiveList(rsp) ?? tempList;
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("异常" + e.Message);
                    }
                    finally
                    {
                        // Cached before it is shown, so revisiting this tab within 60 seconds can
                        // skip the request.
                        UpdateLocalCache(iGameId, tempList);
                        TagAllGameListToShow(iGameId, tempList);
                    }
                };

                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError("异常" + e.Message);
            }
        }
        /// <summary>
        /// Keeps only items with content type 1, and at most 40 of them. It returns null on an
        /// exception; the caller then keeps its empty list.
        /// </summary>
        private List<GameInfoItem> HandleGamePageLiveList(PcUserRecListRsp rsp)
        {
            try
            {
                List<GameInfoItem> tempList = new List<GameInfoItem>();
                if (rsp.tSubRsp.vItems == null)
                {
                    return tempList;
                }
                foreach (UserRecItem item in rsp.tSubRsp.vItems)
                {
                    if (tempList.Count >= 40)
                    {
                        break;
                    }
                    if (item != null && item.iContentType == 1)
                    {
                        GameInfoItem video_item = new GameInfoItem();
                        // An empty cover URL is replaced with the packaged default image so the
                        // card always has a picture.
                        video_item.sVideoCaptureUrl = item.sCoverUrl;
                        if (video_item.sVideoCaptureUrl == "")
                        {
                            video_item.sVideoCaptureUrl = "pack://application:,,,/Zenterix.HomePage;Component/Resources/default_video_icon.png";
                        }
                        video_item.sLiveDesc = item.sTitle;
                        video_item.sAvatarUrl = item.sAvatar;//主播头像
                        video_item.sNick = item.sNickName;
                        // The room ids come only from the query part of sAction; without it the
                        // item keeps its default ids.
                        Dictionary<string, string> sActionDic = AnalysisActionString(item.sAction);
                        if (sActionDic != null && sActionDic.Count > 0)
                        {
                            if (sActionDic.ContainsKey("channelid"))
                            {
                                // long.Parse throws on a non-numeric value, which ends the whole
                                // conversion with null.
                                video_item.lChannelId = long.Parse(sActionDic["channelid"]);
                            }
                            if (sActionDic.ContainsKey("subid"))
                            {
                                video_item.lSubchannel = long.Parse(sActionDic["subid"]);
                            }
                            if (sActionDic.ContainsKey("liveuid"))
                            {
                                video_item.lPresenterId = long.Parse(sActionDic["liveuid"]);
                                video_item.lUid = video_item.lPresenterId;
                            }
                            // Corner marks are only read when the action string gave at least one
                            // parameter.
                            if (item.vCornerMarks != null)
                            {
                                string sBluRayInfo = "";
                                foreach (CornerMark mark in item.vCornerMarks)
                                {
                                    // A mark at position 4 sets the audience text; a later one at
                                    // the same position replaces it.
                                    if (mark.iPos == 4)// 右上角热度值
                                    {
                                        video_item.sAudienceCount = mark.sText;
                                    }
                                    else if (mark.iPos == 2 && video_item.vLableList.Count < 2)//左下角才艺
                                    {
                                        // Position 2 marks are taken only while there are fewer
                                        // than 2 labels; blu-ray text is held back so it can be
                                        // added last.
                                        if (!string.IsNullOrEmpty(mark.sText))
                                        {
                                            if (mark.sText.IndexOf("蓝光", StringComparison.Ordinal) != -1)
                                            {
                                                sBluRayInfo = mark.sText;
                                            }
                                            else
                                            {
                                                video_item.vLableList.Add(mark.sText);
                                            }
                                        }
                                    }
                                    else if (mark.iPos == 1 && !string.IsNullOrEmpty(mark.sText) &&
                                        mark.sText.IndexOf("上电视", StringComparison.Ordinal) == -1 && mark.sText.IndexOf("海上寻宝", StringComparison.Ordinal) == -1)
                                    {
                                        // Position 1 marks are added without the two-label cap,
                                        // except those containing either of the two excluded
                                        // phrases.
                                        video_item.vLableList.Add(mark.sText); //标签
                                    }
                                }
                                // The held-back blu-ray text is added only if there is still room
                                // for it under two labels.
                                if (sBluRayInfo.Length > 0 && video_item.vLableList.Count < 2)
                                {
                                    video_item.vLableList.Add(sBluRayInfo);
                                }
                            }
                        }

                        // The count is shown only when some position-4 mark gave a non-empty text.
                        video_item.bShowAudienceCount = video_item.sAudienceCount.Length > 0;
                        tempList.Add(video_item);
                    }
                }
                return tempList;
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Parses "key=value" pairs from the query part of an action string. Example:
        /// "scheme?channelid=1&amp;subid=2&amp;liveuid=3" gives channelid 1, subid 2 and liveuid 3.
        /// Any problem gives an empty or partial dictionary instead of an exception.
        /// </summary>
        private Dictionary<string, string> AnalysisActionString(string sAction)
        {
            Dictionary<string, string> retDictionary = new Dictionary<string, string>();
            try
            {
                if (string.IsNullOrEmpty(sAction))
                {
                    return retDictionary;
                }

                // No "?" means no parameters at all.
                if (!sAction.Contains("?"))
                {
                    return retDictionary;
                }

                char split = '?';
                // More than one "?" gives more than two parts, which is rejected as a whole.
                string[] sActions = sAction.Split(split);
                if (sActions == null || sActions.Length != 2)
                {
                    return retDictionary;
                }
                split = '&';
                string[] sAnalysisBody = sActions[1].Split(split);
                if (sAnalysisBody == null || sAnalysisBody.Length <= 0)
                {
                    return retDictionary;
                }
                split = '=';
                foreach (var subAyalysis in sAnalysisBody)
                {
                    // A pair with more than one "=" splits into more than two parts and is
                    // skipped; a repeated key makes Add throw, and the pairs read before it are
                    // returned.
                    if (subAyalysis.Contains("="))
                    {
                        string[] suban = subAyalysis.Split(split);
                        if (suban != null && suban.Length == 2)
                        {
                            retDictionary.Add(suban[0], suban[1]);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return retDictionary;
        }
        /// <summary>
        /// Turns a numeric count string into display text. Empty, zero and negative give "", counts
        /// up to 9999 are returned unchanged, larger ones are shown in units of ten thousand with
        /// one decimal. A non-numeric string throws from long.Parse.
        /// </summary>
        private string GetAudienceCountShowString(string sCount)
        {
            if (sCount.Length <= 0)
            {
                return "";
            }

            long iAudienceCount = long.Parse(sCount);
            if (iAudienceCount <= 0)
            {
                return "";
            }

            if (iAudienceCount > 9999)
            {
                // Adding 500 rounds to the nearest thousand before splitting. Example: 12345 + 500
                // = 12845, giving 1 and 2, shown as "1.2" with the suffix; 19600 + 500 = 20100
                // gives 2 and 0, shown as "2" with the suffix.
                long iTempValue = iAudienceCount + 500;
                long iTempShow = iTempValue / 10000;
                long iHouShow = iTempValue % 10000 / 1000;
                if (iHouShow > 0)
                {
                    return $"{iTempShow}.{iHouShow}万";
                }
                return iTempShow.ToString() + "万";
            }
            return sCount;
        }
        /// <summary>
        /// Fills the shown list up to iShowCount by moving items from the front of the pending
        /// list, then starts avatar downloads for shown items that have no image yet.
        /// </summary>
        public void AdjustListShowCount()
        {
            try
            {
                if (vInscreasGameInfoItem == null || vInscreasGameInfoItem.Count <= 0)
                {
                    return;
                }

                // The list is already full enough; nothing moves.
                if (vCurGameShowList.Count >= iShowCount)
                {
                    return;
                }

                //需要补几个
                int iRealCount = Math.Min(iShowCount - vCurGameShowList.Count, vInscreasGameInfoItem.Count);
                // Example: iShowCount 6, 2 shown and 10 pending give min(4, 10) = 4 moved and 6
                // left pending.
                var liveItem = vInscreasGameInfoItem.GetRange(0, iRealCount);

                // Moved items are removed from the pending list, so each item is added to the
                // shown list once.
                vInscreasGameInfoItem.RemoveRange(0, iRealCount);

                if (liveItem == null)
                {
                    return;
                }
                foreach (GameInfoItem item in liveItem)
                {
                    vCurGameShowList.Add(item);
                }
                // Downloads are started for every shown item still lacking an image, including
                // earlier ones whose download has not finished, so an avatar can be asked for more
                // than once.
                foreach (GameInfoItem item in vCurGameShowList.Where(item => item.ImagePic == null))
                {
                    ImageFunc.GetPCDNImageOnCallBack("homePage", item.sAvatarUrl, 0, item.sAvatarUrl, DownloadCallBack, true, false); //开始异步加载图片
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Appends the next page of iShowCount pending items to the shown list, regardless of how
        /// many are shown already. Example: 6 per page and 3 pending gives 3 moved and none left.
        /// </summary>
        internal void InscreaseSubscribeItem()
        {
            try
            {
                if (vInscreasGameInfoItem == null || vInscreasGameInfoItem.Count <= 0)
                {
                    return;
                }

                //需要补几个
                int iRealCount = Math.Min(iShowCount, vInscreasGameInfoItem.Count);
                var liveItem = vInscreasGameInfoItem.GetRange(0, iRealCount);

                vInscreasGameInfoItem.RemoveRange(0, iRealCount);

                if (liveItem == null)
                {
                    return;
                }
                foreach (GameInfoItem item in liveItem)
                {
                    vCurGameShowList.Add(item);
                }
                foreach (GameInfoItem item in vCurGameShowList.Where(item => item.ImagePic == null))
                {
                    ImageFunc.GetPCDNImageOnCallBack("homePage", item.sAvatarUrl, 0, item.sAvatarUrl, DownloadCallBack, true, false); //开始异步加载图片
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Items already fetched but not yet shown; TagAllGameListToShow replaces it, and the two
        /// paging methods take from its front.
        /// </summary>
        public List<GameInfoItem> vInscreasGameInfoItem = new List<GameInfoItem>();
        /// <summary>
        /// Shows a loaded list for one tab and starts its first room. The list is rejected if
        /// another tab was selected meanwhile. Items are numbered 0, 1, 2… in place, which also
        /// renumbers the cached objects. The UI-thread update clears the shown list and fills the
        /// first page, while the first room is started on the calling thread right away.
        /// </summary>
        private void TagAllGameListToShow(int gameId, List<GameInfoItem> list)
        {
            // Every loader ends here, so this check discards replies that arrive after the user
            // switched tabs.
            if (CurSelectTag != gameId)
            {
                LogHelper.LogError($"CurSelectTag {CurSelectTag} is not to show GameId {gameId}");
                return;
            }

            List<GameInfoItem> tempList = new List<GameInfoItem>();
            int iIndex = 0;
            foreach (GameInfoItem item in list)
            {
                // Index is what CurLiveIndex, NextOne and PreviousOne match against, so it must
                // follow list order.
                item.Index = iIndex++;
                tempList.Add(item);
            }
            // ObservableCollection changes must happen on the UI thread, while this method is
            // called from network callbacks.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // The pending list is replaced by the whole new list; AdjustListShowCount then
                    // moves the first page across.
                    vInscreasGameInfoItem = tempList;
                    vCurGameShowList.Clear();
                    AdjustListShowCount();
                }
                catch
                {

                }

            });

            // Runs without waiting for the UI update above; PlayTagFisrtLive may block this thread
            // up to 3 seconds.
            PlayTagFisrtLive(list);
        }
        /// <summary>
        /// Image download callback. It is matched to items by avatar URL, so all shown items
        /// sharing that URL get the image, and an item already moved out of the shown list gets
        /// nothing.
        /// </summary>
        private void DownloadCallBack(BitmapImage img, string url)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                foreach (GameInfoItem item in vCurGameShowList)
                {
                    if (item.sAvatarUrl == url)
                    {
                        item.ImagePic = img;
                    }
                }
            });
        }

        private bool _tagGameLiveBtnVisible;
        public bool TagGameLiveBtnVisible
        {
            get { return _tagGameLiveBtnVisible; }
            set
            {
                Set(ref _tagGameLiveBtnVisible, value);
            }
        }

        /// <summary>
        /// Applies a subscription change to every shown item with that uid; items still pending are
        /// not touched.
        /// </summary>
        private void UpdateSubscribe(long lUid, bool bSub)
        {
            foreach (GameInfoItem item in vCurGameShowList)
            {
                if (item.lUid == lUid)
                {
                    item.bSubscribe = bSub;
                }
            }
        }

        private bool _tagGameLiveLeftBtnEnable;
        public bool TagGameLiveLeftBtnEnable
        {
            get { return _tagGameLiveLeftBtnEnable; }
            set
            {
                Set(ref _tagGameLiveLeftBtnEnable, value);
            }
        }
        private bool _tagGameLiveRightBtnEnable;
        public bool TagGameLiveRightBtnEnable
        {
            get { return _tagGameLiveRightBtnEnable; }
            set
            {
                Set(ref _tagGameLiveRightBtnEnable, value);
            }
        }
        //订阅状态
        public void FetchUserSubscribeState(GameInfoItem videoItem)
        {
                try
                {
                    // Asks the server for the user's relation to the item's uid and sets the
                    // item's subscribe mark from the reply.
                    ZENTERIX.GetRelationReq getRelationReq = new ZENTERIX.GetRelationReq();
                    getRelationReq.tId = FXService.Instance.UserId();
                    getRelationReq.lUid = videoItem.lUid;

                    TafReq tafReq = new TafReq();
                    tafReq.reqPack = WupHelper.MakeupPacket(getRelationReq, "huyauserui", "getRelation");
                    tafReq.OnCallRsp = delegate (TafRsp pack)
                    {
                        try
                        {
                            if (pack.iSuccess != 0)
                            {
                                return;
                            }

                            var resp = WupHelper.PacketToResp<ZENTERIX.GetRelationRsp>(pack.rspPack);
                            if (resp == null)
                            {
                                return;
                            }
                            // Only the lowest bit of iRelation is read: 1 means subscribed.
                            // Example: 3 gives true, 2 gives false.
                            bool bRealSubscribe = (resp.tItem.iRelation & 1) == 1;
                            videoItem.bSubscribe = bRealSubscribe;
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogError("异常:" + e.Message);
                        }
                    };
                    NetService.Instance.Req(tafReq);
                }
                catch (Exception e)
                {
                    LogHelper.LogError("异常:" + e.Message);
                }
        }
        /// <summary>
        /// Does nothing while logged out; otherwise posts an add-subscription request on the bus.
        /// The list item itself is not changed here; a later UpdateSubscribeState from another
        /// sender updates it.
        /// </summary>
        private void ReqSubscribe(GameInfoItem videoItem)
        {
                try
                {
                    if (!FXService.Instance.bLogined)
                    {
                        return;
                    }
                    // The request is sent as a bus message, not a direct network call, so this
                    // view model does not wait for a result.
                    VelreNex.WelriVo.SubscribeReq tReq = new VelreNex.WelriVo.SubscribeReq();
                    tReq.sSource = "HomePage";
                    tReq.lUserId = videoItem.lUid;
                    tReq.iSubscribeType = (int)SubscribeActionType.SubscribeAdd;
                    _msgBus?.PostMsg(tReq);

                }
                catch (Exception e)
                {
                    LogHelper.LogError("异常:" + e.Message);
                }
        }

        /// <summary>
        /// Cancel counterpart of ReqSubscribe, with the same login check and bus message, using the
        /// cancel action type.
        /// </summary>
        public void ReqDelSubscribe(GameInfoItem videoItem)
        {
                try
                {
                    if (!FXService.Instance.bLogined)
                    {
                        return;
                    }

                    VelreNex.WelriVo.SubscribeReq tReq = new VelreNex.WelriVo.SubscribeReq();
                    tReq.sSource = "HomePage";
                    tReq.lUserId = videoItem.lUid;
                    tReq.iSubscribeType = (int)SubscribeActionType.SubscribeCancel;
                    _msgBus?.PostMsg(tReq);
                }
                catch (Exception e)
                {
                    LogHelper.LogError("异常:" + e.Message);
                }
        }
        /// <summary>
        /// Asks for confirmation in an asynchronous message box; the unsubscribe request is sent
        /// only when the user confirms.
        /// </summary>
        public DelegateCommand GameLiveDelSubScribeCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameInfoItem item = obj as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }
                        MsgBoxOption option = new MsgBoxOption { MsgText = "取消订阅将收不到开播通知，是否取消？", OkContent = "取消订阅", CancelContent = "否" };
                        option.Act += ret =>
                        {
                            if (ret)
                            {
                                ReqDelSubscribe(item);
                            }
                        };
                        MsgBoxService.ShowAsync(option);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("异常：" + e.Message);
                    }
                });
            }
        }
        /// <summary>
        /// Subscribes to a list item; while logged out it opens the login window instead, and the
        /// user has to press again after logging in.
        /// </summary>
        public DelegateCommand GameLiveSubScribeCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameInfoItem item = obj as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }
                        if (!FXService.Instance.bLogined)
                        {
                            LoginService.Instance.Login(FXService.Instance.GetMainWnd());
                            return;
                        }
                        ReqSubscribe(item);
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("异常：" + e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Plays a clicked room card, then sends a per-tab click event and a live-card report with
        /// the card's presenter, tab and position.
        /// </summary>
        public DelegateCommand GameLiveCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameInfoItem item = obj as GameInfoItem;
                        if (item == null)
                        {
                            return;
                        }


                        // Starts the entry-room quality trace for this click; the returned context
                        // is passed down through playback so later steps belong to the same trace.
                        var sReportContext = EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.ClickItem,
                            item.lUid, "", "home page", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                        PlayGameLiveItem(item, sReportContext);
                        // The special tabs each report their own event; every custom tab shares
                        // one.
                        switch (CurSelectTag)
                        {
                            case (int)TagGameIDEnum.SubscribeGameID:
                                WelriTo.ReportEvent("Audience/HomePage_New/CategoriesPage/SubscribeTab/List", "");
                                break;
                            case (int)TagGameIDEnum.HotRecGameID:
                                WelriTo.ReportEvent("Audience/HomePage_New/CategoriesPage/HotRecommendTab/List", "");
                                break;
                            case (int)TagGameIDEnum.MatchGameID:
                                WelriTo.ReportEvent("Audience/HomePage_New/CategoriesPage/MatchTab/List", "");
                                break;
                            default:
                                WelriTo.ReportEvent("Audience/HomePage_New/CategoriesPage/OtherTab/List", "");
                                break;
                        }
                        try
                        {
                            // The tab name is only known once a tab was clicked; before that it is
                            // found by matching CurSelectTag against the special tabs, then the
                            // custom ones.
                            if (sReportTabName == "~")
                            {
                                foreach (var gameitem in SpecialGameTags)
                                {
                                    if (CurSelectTag == gameitem.iGameID)
                                    {
                                        sReportTabName = gameitem.sName;
                                        break;
                                    }
                                }

                                if (sReportTabName == "~")
                                {
                                    foreach (var gameitem in CustomGameTags)
                                    {
                                        if (CurSelectTag == gameitem.iGameID)
                                        {
                                            sReportTabName = gameitem.sName;
                                            break;
                                        }
                                    }
                                }

                            }

                            List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                            param?.Add(new Tuple<string, string>("anchor_uid", item.lPresenterId.ToString()));
                            param?.Add(new Tuple<string, string>("game_id", CurSelectTag.ToString()));
                            // Position is the card's place in the shown list, -1 if it is no
                            // longer there.
                            param?.Add(new Tuple<string, string>("indexpos", vCurGameShowList.IndexOf(item).ToString()));
                            param?.Add(new Tuple<string, string>("tab_name", sReportTabName));
                            WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", param, "首页", "直播卡片");
                        }
                        catch
                        {
                        }


                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// Current frame of the living icon; LivingAminTimer_Elapsed replaces it with frame 0 to 6
        /// in turn.
        /// </summary>
        private string _sLivingIcon = @"pack://application:,,,/Zenterix.HomePage;Component/Resources/FirstScreen/anim_living/0.png";
        public string sLivingIcon
        {
            get { return _sLivingIcon; }
            set { Set(ref _sLivingIcon, value); }
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so sLivingIcon changes off
        /// the UI thread.
        /// </summary>
        public System.Timers.Timer livingAminTimer = new System.Timers.Timer();
        private int iLivingIconIndex;
        /// <summary>
        /// Number of icon frames; frame files are named 0 to 6.
        /// </summary>
        private int kLivingAnimFrameCount = 7;
        /// <summary>
        /// Shows the current frame and then moves to the next. Example: index 6 shows frame 6 and
        /// wraps to (6 + 1) % 7 = 0.
        /// </summary>
        private void LivingAminTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            sLivingIcon = @"pack://application:,,,/Zenterix.HomePage;Component/Resources/FirstScreen/anim_living/" +
                iLivingIconIndex + ".png";
            iLivingIconIndex = (iLivingIconIndex + 1) % kLivingAnimFrameCount;
        }
        /// <summary>
        /// Animates the living icon only on the subscribed tab while logged in; otherwise stops it.
        /// Called from both IsLogin and CurSelectTag setters.
        /// </summary>
        private void UpdateLivingTimer()
        {
            if (CurSelectTag == (int)TagGameIDEnum.SubscribeGameID && IsLogin)
            {
                // The Enabled check avoids starting a timer that is already running.
                if (!livingAminTimer.Enabled)
                {
                    livingAminTimer.Start();
                }
            }
            else
            {
                livingAminTimer.Stop();
            }
        }

        /// <summary>
        /// Loads the match tab's rooms from a recommendation service, then caches and shows them in
        /// finally, including an empty list after an error. Only the first block of the reply,
        /// rsp.vLive[0], is used.
        /// </summary>
        private void ReqRecommendMatchGameLiveList()
        {
            try
            {
                LiveConfig.HomeLiveRecommendReq req = new LiveConfig.HomeLiveRecommendReq();
                req.tId = FXService.Instance.UserId();
                // Type 2 selects what the service returns; the value is passed through as is.
                req.iType = 2;
                var postReq = new TafReq();
                postReq.reqPack = WupHelper.MakeupPacket(req, "webLiveUI", "getHomeLiveRecommend");
                postReq.reqContext = false;
                postReq.OnCallRsp += (tafRsp =>
                {
                    List<GameInfoItem> templist = new List<GameInfoItem>();
                    try
                    {
                        // A failed call or missing packet returns inside the try, so finally still
                        // runs with an empty list.
                        if (tafRsp.iSuccess != 0 || tafRsp.rspPack == null)
                        {
                            LogHelper.LogError($"getHomeLiveRecommend error, iSuccess:{tafRsp.iSuccess}，retCode:{tafRsp.retCode}");
                            return;
                        }

                        if (tafRsp.iSuccess == 0)
                        {

                            var rsp = WupHelper.PacketToResp<LiveConfig.HomeLiveRecommendResp>(tafRsp.rspPack);
                            if (rsp == null)
                            {
                                LogHelper.LogError("HomeLiveRecommendResp Rsp=NULL");
                                return;
                            }

                            foreach (var item in rsp.vLive[0].vLive)
                            {
                                // Channel and subchannel ids are both filled with the presenter
                                // uid; ReqLivingInfo sends these as the room ids.
                                GameInfoItem gameitem = new GameInfoItem()
                                {
                                    sAvatarUrl = item.sAvatar180,
                                    sNick = item.sNick,
                                    sAudienceCount = GetAudienceCountShowString(item.lTotalCount.ToString()),
                                    sLiveDesc = item.sIntroduction,
                                    lPresenterId = item.lUid,
                                    lUid = item.lUid,
                                    lChannelId = item.lUid,
                                    lSubchannel = item.lUid,
                                };
                                // Up to two labels: the recommend tag name, then a blu-ray label
                                // built from the rate text when the room is flagged as blu-ray.
                                if (!string.IsNullOrEmpty(item.sRecommendTagName))
                                {
                                    gameitem.vLableList.Add(item.sRecommendTagName);
                                }
                                if (item.iIsBluRay == 1 && !string.IsNullOrEmpty(item.sBluRayMBitRate))
                                {
                                    gameitem.vLableList.Add("蓝光" + item.sBluRayMBitRate);
                                }
                                gameitem.bShowAudienceCount = item.lTotalCount > 0;
                                templist.Add(gameitem);
                            }
                        }
                    }
                    catch
                    {

                    }
                    finally
                    {
                        // There is no tab check in this callback; TagAllGameListToShow drops the
                        // list if the match tab is no longer selected.
                        UpdateLocalCache((int)TagGameIDEnum.MatchGameID, templist);
                        TagAllGameListToShow((int)TagGameIDEnum.MatchGameID, templist);
                    }

                });
                NetService.Instance.Req(postReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }
        /// <summary>
        /// Runs the blocking HttpUtils.HttpGet on a thread-pool thread and returns its text.
        /// </summary>
        private async Task<string> GetHttpReq(string url)
        {
            return await Task.Run(() =>
            {
                return HttpUtils.HttpGet(url, "");
            });
        }
        /// <summary>
        /// Stores a tab's list and the time it was stored, for GetLocalCacheList and NeedRequest.
        /// Empty lists are not stored, which leaves the old entry and time as they were.
        /// </summary>
        private void UpdateLocalCache(int gameId, List<GameInfoItem> list)
        {
            if (list.Count == 0)
            {
                LogHelper.LogError($"request list is empty, gameid is {gameId}");
                return;
            }
            lock (_localGameLiveCache)
            {
                _localGameLiveCache[gameId] = list;
            }
            lock (_cacheDateTimes)
            {
                _cacheDateTimes[gameId] = DateTime.Now;
            }
        }

        /// <summary>
        /// Time each tab's list was cached; NeedRequest treats entries older than 60 seconds as
        /// stale.
        /// </summary>
        private Dictionary<int, DateTime> _cacheDateTimes = new Dictionary<int, DateTime>();
        private Dictionary<int, List<GameInfoItem>> _localGameLiveCache = new Dictionary<int, List<GameInfoItem>>();
        /// <summary>
        /// Returns the cached list itself or a new empty list; the empty result makes
        /// UpdateLiveRadios send a request.
        /// </summary>
        private List<GameInfoItem> GetLocalCacheList(int gameId)
        {
            lock (_localGameLiveCache)
            {
                if (_localGameLiveCache.ContainsKey(gameId))
                {
                    return _localGameLiveCache[gameId];
                }
                else
                {
                    return new List<GameInfoItem>();
                }
            }
        }
        private bool _bSwitchLiveBtnVisible = false;
        public bool bSwitchLiveBtnVisible
        {
            get { return _bSwitchLiveBtnVisible; }
            set
            {
                Set(ref _bSwitchLiveBtnVisible, value);
            }
        }
        private bool _bSwitchLiveLeftBtnEnable = true;
        public bool bSwitchLiveLeftBtnEnable
        {
            get { return _bSwitchLiveLeftBtnEnable; }
            set
            {
                Set(ref _bSwitchLiveLeftBtnEnable, value);
            }
        }
        private bool _bSwitchLiveRightBtnEnable = true;
        public bool bSwitchLiveRightBtnEnable
        {
            get { return _bSwitchLiveRightBtnEnable; }
            set
            {
                Set(ref _bSwitchLiveRightBtnEnable, value);
            }
        }
        /// <summary>
        /// Plays the item whose Index is one more than the current one. Items still pending are not
        /// searched, so the end of the shown list logs an error and plays nothing.
        /// </summary>
        public DelegateCommand NextOne
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        int iNextIndex = CurLiveIndex + 1;

                        // The target is capped at the shown count. Example: 5 shown items, current
                        // 4: target 5 has no item, so an error is logged.
                        iNextIndex = Math.Min(vCurGameShowList.Count, iNextIndex);
                        GameInfoItem videoItem = null;
                        foreach (GameInfoItem item in vCurGameShowList)
                        {
                            if (item.Index == iNextIndex)
                            {
                                videoItem = item;
                                break;
                            }
                        }
                        if (videoItem == null)
                        {
                            LogUtils.Error("HomePage", string.Format("not find index , CurLiveIndex = {0}, nextIndex = {1}",CurLiveIndex, iNextIndex));
                        }
                        else
                        {
                            PlayGameLiveItem(videoItem, "");
                        }

                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }
        /// <summary>
        /// Plays the item whose Index is one less than the current one, capped at 0, so on the
        /// first item it plays that item again.
        /// </summary>
        public DelegateCommand PreviousOne
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        int iPreviousIndex = CurLiveIndex - 1;
                        iPreviousIndex = Math.Max(0, iPreviousIndex);

                        foreach ( GameInfoItem item in vCurGameShowList)
                        {
                            if (item.Index == iPreviousIndex)
                            {
                                PlayGameLiveItem(item, "");
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }
        private string _backgroundImage = @"/Zenterix.HomePage;Component/Resources/FirstScreen/default_background.jpg";
        public string BackgroundImage
        {
            get { return _backgroundImage; }
            set { Set(ref _backgroundImage, value); }
        }
        /// <summary>
        /// Picks the background image for the selected tab; three game ids have their own image and
        /// every other tab uses the default. The property is only assigned when the path changes.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            try
            {
                string sFinalBg;
                switch (CurSelectTag)
                {
                    case (int)TagGameIDEnum.WZRY_GAMEID:
                        sFinalBg = @"/Zenterix.HomePage;Component/Resources/FirstScreen/bg_wangzhe.jpg";
                        break;
                    case (int)TagGameIDEnum.LOL_GAMEID:
                        sFinalBg = @"/Zenterix.HomePage;Component/Resources/FirstScreen/bg_lol.jpg";
                        break;
                    case (int)TagGameIDEnum.CJZC_GAMEID:
                        sFinalBg = @"/Zenterix.HomePage;Component/Resources/FirstScreen/bg_chiji.jpg";
                        break;
                    default:
                        sFinalBg = @"/Zenterix.HomePage;Component/Resources/FirstScreen/default_background.jpg";
                        break;
                }
                if (BackgroundImage != sFinalBg)
                {
                    BackgroundImage = sFinalBg;
                }
            }
            catch
            {

            }
        }
        #endregion

        #region From MainView file
        /// <summary>
        /// Player hooks set by the view; every call uses ?.Invoke, so with no player attached the
        /// calls do nothing.
        /// </summary>
        public Action<VideoStartInfo, VideoStreamItem, string, int> PlayMediaAction { get; set; }
        public Action StopMediaAction { get; set; }
        public Action PauseMediaAction { get; set; }
        public Action<int> VolumeMediaAction{ get; set; }

        /// <summary>
        /// Presenter, channel and subchannel of the room being played. PlayGameLiveItem sets them
        /// before requesting, and callbacks compare against them to drop stale replies.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        internal ProcessManager _processManager;

        public string sNick
        { get; set; } = "";

        public int iGameId
        { get; set; } = -1;

        public int iRoomId
        { get; set; } = -1;

        public long iLiveId
        { get; set; } = -1;

        /// <summary>
        /// Player volume, default 10; the setter also pushes the value to the player, and SaveCfg
        /// stores it.
        /// </summary>
        private int _iVolumeValue = 10;
        public int iVolumeValue
        {
            get
            {
                return _iVolumeValue;
            }
            set
            {
                Set(ref _iVolumeValue, value);
                VolumeMediaAction?.Invoke(_iVolumeValue);
            }
        }
        /// <summary>
        /// Bit rate the user last chose, -1 when none; SelectPlayOutStream uses it to cap the
        /// server default, and it is saved in the config.
        /// </summary>
        public int _iLastUserSelectBitRate = -1;
        /// <summary>
        /// Returns true once for each start-up flag that is set and clears that flag, so only the
        /// first automatic play after start is skipped. Example: start hide set and auto play off:
        /// the first call gives true and clears both; the next gives false.
        /// </summary>
        private bool NotPlay()
        {
            bool bRet = false;
            if (_isStartHide)
            {
                _isStartHide = false;
                bRet = true;
            }

            if (!_startAutoPlay)
            {
                _startAutoPlay = true;
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Starts playing a list item. Order matters: the subscription state is queried,
        /// sensitive-mute detection is removed, the list selection and scroll are updated, the
        /// current player is stopped, and the room ids are stored before ReqLivingInfo, whose
        /// callback checks against them.
        /// </summary>
        public void PlayGameLiveItem(GameInfoItem videoItem, string sContext)
        {
            try
            {
                FetchUserSubscribeState(videoItem);
                if (_processManager != null)
                {
                    _processManager.UnRegisterSensitiveMute(); //重新切房间的时候去掉声音检测
                }

                // Sets the selection from the item's Index, which also updates the switch buttons
                // and scrolls the list.
                CurLiveIndex = videoItem.Index;
                StopMediaAction?.Invoke();
                lPid = videoItem.lPresenterId;
                lTid = videoItem.lChannelId;
                lSid = videoItem.lSubchannel;
                // 0 marks playback not started by a stream choice; ItemStreamCmd sets it to 1.
                Instance.iUserBehavior = 0;
                ReqLivingInfo(lTid, lSid, lPid, sContext, 0);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private bool _bIsSecretRoom;
        public bool bIsSecretRoom
        {
            get { return _bIsSecretRoom; }
            set { Set(ref _bIsSecretRoom, value); }
        }
        /// <summary>
        /// Requests living info for a room and routes the result. It resets every room field first,
        /// times the call for quality reports, then checks the reply: stale replies are dropped,
        /// secret rooms and rooms without usable streams go to the no-live state, dating rooms stop
        /// playback, and other rooms with streams go on to the view-limit check, which leads to
        /// playback.
        /// </summary>
        private void ReqLivingInfo(long tid, long sid, long pid, string sContext, int iSituation)
        {
            try
            {
                long lTick;
                //清空参数
                iGameId = -1;
                iRoomId = -1;
                iLiveId = -1;
                // Limit fields are cleared here so values from the previous room cannot remain if
                // the new limit reply is missing fields or fails.
                sFirstLimitMessage = "";
                sHighLightLimitMessage = "";
                sSecondLimitMessage = "";
                sLimitMessage = "";
                sPayLiveSessionId = "";
                iPayLiveLimitType = 0;
                _bPayLiveRoom = false;
                // The button text depends on login at request time; HandlePayLiveLoginStateChange
                // reloads through here when login changes.
                if (FXService.Instance.bLogined)
                {
                    sPayLiveBtnTips = "去解锁";
                }
                else
                {
                    sPayLiveBtnTips = "去登录";
                }

                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = FXService.Instance.UserId();
                req.lTopSid = tid;
                req.lSubSid = sid;
                req.lPresenterUid = pid;

                // Start time in ticks; the callback subtracts it to report how long the call took.
                lTick = DateTime.Now.Ticks;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingReq, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                tafReq.OnCallRsp = delegate (TafRsp tafRsp)
                {
                    // Maps the call status to a report state: 0 success, -1 timeout, -2 and any
                    // other value failure, -3 not connected.
                    BrasaVia.SendDataState eSendDataState = BrasaVia.SendDataState.failt;
                    switch (tafRsp.iSuccess)
                    {
                        case 0:
                            eSendDataState = BrasaVia.SendDataState.success;
                            break;
                        case -1:
                            eSendDataState = BrasaVia.SendDataState.timeout;
                            break;
                        case -2:
                            eSendDataState = BrasaVia.SendDataState.failt;
                            break;
                        case -3:
                            eSendDataState = BrasaVia.SendDataState.unconnet;
                            break;
                        default:
                            break;
                    }
                    ZenterixReportHelper.getLivingInfoQuality(eSendDataState, "");
                    // One tick is 100 ns, so 5,000,000 ticks give 500 ms.
                    TimeSpan eTimeSpan = new TimeSpan(DateTime.Now.Ticks - lTick);
                    ZenterixReportHelper.getLivingInfotConstTimeQuality(eSendDataState, "", String.Format("{0}", eTimeSpan.TotalMilliseconds));

                    if (tafRsp.iSuccess == 0)
                    {
                        EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingInfoAfterNet, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");

                        // The user moved to another room while waiting; only a quality event is
                        // recorded.
                        if (pid != lPid || tid != lTid || sid != lSid)
                        {

                            EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingFail, pid, sContext, "req living info pid or tid not match", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            return;
                        }

                        // A secret room is told apart by the call's return code, not by the reply
                        // body.
                        bIsSecretRoom = tafRsp.retCode == REPORT_KEY.ESecretRoomRetCode;
                        if (bIsSecretRoom)
                        {
                            EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingIsLiving0, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");

                            HandleNoneLiving();
                            LogHelper.LogInfo($"IsSecretRoom, lpid={pid}");
                            return;
                        }

                        // A reply that cannot be parsed is treated like an offline room.
                        ZENTERIX.GetLivingInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(tafRsp.rspPack);
                        if (rsp == null)
                        {
                            EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingFail, pid, sContext, "req living info param invalid", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            HandleNoneLiving();
                            return;
                        }
                        // Set before the stream checks so reports and feedback have the room's ids
                        // whichever branch follows.
                        iGameId = rsp.tNotice.iGameId;
                        iRoomId = rsp.tNotice.iRoomId;
                        iLiveId = rsp.tNotice.lLiveId;

                        // Branch order: with streams (dating room or normal room), then a live
                        // dating room without streams, then a live room with an empty stream list,
                        // then everything else.
                        if (rsp?.tNotice?.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0)
                        {
                            bIsJiaoyouLive = rsp.tNotice.iSourceType == (int)REPORT_KEY.ESourceType.SourceTypeJiaoYouRoom;
                            if (bIsJiaoyouLive)
                            {
                                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingIsLiving0, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                                HandleJiaoyouLive();
                                return;
                            }
                            else
                            {
                                // A normal room that is not live still goes through the limit
                                // check; with no limit, HandleGetPayLiveRoomViewLimit then calls
                                // HandleLivingStream for it.
                                if(rsp.bIsLiving != (int)LivingStatus.IS_LIVE)
                                {
                                    EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingIsLiving0, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");

                                }
                                // The bit rate from the stream-setting notice is passed on as the
                                // live bit rate used for line building.
                                HandleGetPayLiveRoomViewLimit(rsp.tNotice, rsp.bIsLiving, rsp.tStreamSettingNotice.iBitRate, sContext, iSituation);
                                return;
                            }
                        }
                        else if (rsp?.tNotice != null && rsp.tNotice.iSourceType == (int)REPORT_KEY.ESourceType.SourceTypeJiaoYouRoom && rsp.bIsLiving == (int)LivingStatus.IS_LIVE)
                        {
                            // A live dating room without stream info still counts as a dating room
                            // and stops playback.
                            EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingIsLiving0, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            bIsJiaoyouLive = true;
                            HandleJiaoyouLive();
                        }
                        else if (rsp?.tNotice?.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count == 0 && rsp.bIsLiving == (int)LivingStatus.IS_LIVE)
                        {

                            // Live but with an empty stream list: nothing can be played.
                            EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingFail, pid, sContext, "req living info not stream line", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            HandleNoneLiving();

                        }
                        else
                        {
                            // Remaining cases differ only in the quality event recorded; both end
                            // in the no-live state.
                            if (rsp.bIsLiving != (int)LivingStatus.IS_LIVE)
                            {
                                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingIsLiving0, pid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");

                            }
                            else
                            {

                                EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingFail, pid, sContext, "req living info param invalid", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            }
                            HandleNoneLiving();
                        }

                        // Reached only by the three non-returning branches above.
                        LogHelper.LogError("Not living Info !!!");
                    }
                    else
                    {
                        // Network failure records a quality event only; the view keeps its
                        // previous state.
                        EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingFail, pid, sContext, "req living info net error", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);

            }
        }

        /// <summary>
        /// Dating rooms are not played here: the player is stopped and the line switcher hidden.
        /// </summary>
        private void HandleJiaoyouLive()
        {
            StopMediaAction?.Invoke();
            ShowChangeLine = false;
        }
        /// <summary>
        /// Puts the player area into the no-live state: hides play, refresh, stream and line
        /// controls, drops the lines and playing stream, stops playback and shows the no-live text.
        /// </summary>
        private void HandleNoneLiving()
        {
            bPlayBtnVisible = false;
            ShowFresh = false;
            IsLiving = false;
            ShowStream = false;
            // New empty objects are assigned, not cleared, so the bindings receive change
            // notifications.
            vLineItems = new ObservableCollection<VideoLineItem>();
            PlayingStreamItem = new VideoStreamItem();
            StopMediaAction?.Invoke();

            bNoLiveTextVisible = true;
            bIsJiaoyouLive = false;

            ShowChangeLine = false;
        }


        private bool _isLiving;
        public bool IsLiving
        {
            get { return _isLiving; }
            set { Set(ref _isLiving, value); }
        }
        private bool _bPlayBtnVisible;
        public bool bPlayBtnVisible
        {
            get { return _bPlayBtnVisible; }
            set { Set(ref _bPlayBtnVisible, value); }
        }
        private bool _showFresh;
        public bool ShowFresh
        {
            get { return _showFresh; }
            set { Set(ref _showFresh, value); }
        }
        private bool _showStream;
        public bool ShowStream
        {
            get { return _showStream; }
            set { Set(ref _showStream, value); }
        }
        private bool _bNoLiveTextVisible;
        public bool bNoLiveTextVisible
        {
            get { return _bNoLiveTextVisible; }
            set { Set(ref _bNoLiveTextVisible, value); }
        }

        private bool _showChangeLine;
        private ObservableCollection<VideoLineItem> _vLineItems = new ObservableCollection<VideoLineItem>();
        private VideoStreamItem _playingStreamItem = new VideoStreamItem();
        public int iUserBehavior = 0;
        private bool _bVideoControlVisible;
        private bool _bVideoControlPopupVisible;

        public ObservableCollection<VideoLineItem> vLineItems
        {
            get=> _vLineItems;
            set => Set(ref _vLineItems, value);
        }

        public VideoStreamItem PlayingStreamItem
        {
            get => _playingStreamItem;
            set => Set(ref _playingStreamItem, value);
        }

        private bool _bCanChangeLine = true;
        public bool bCanChangeLine
        {
            get => _bCanChangeLine;
            set => Set(ref _bCanChangeLine, value);
        }
        public bool ShowChangeLine
        {
            get { return _showChangeLine; }
            set { Set(ref _showChangeLine, value); }
        }
        public Action ActPopupLineStream
        {
            get;set;
        }
        public bool bVideoControlVisible
        {
            get => _bVideoControlVisible;
            set => Set(ref _bVideoControlVisible, value);
        }
        public bool bVideoControlPopupVisible
        {
            get => _bVideoControlPopupVisible;
            set => Set(ref _bVideoControlPopupVisible, value);
        }

        public int _iDefaultBitRateFromServer = 0;
        public string sABExperimentInfo = "";
        /// <summary>
        /// Builds the stream lines for a room with no view limit, picks the stream to play, updates
        /// the player UI on the UI thread, and then asks for the CDN token through PlayingCndUri.
        /// </summary>
        private void HandleLivingStream(BeginLiveNotice tNotice, int LiveBitRate, string sContext, int iSituation)
        {
            try
            {
                ObservableCollection<VideoLineItem> vlines = new ObservableCollection<VideoLineItem>();

                VideoLineItem defaultLine = null;
                // Stored for SelectPlayOutStream, which reads it as the starting bit rate.
                _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
                // StreamFunc fills the default line and the line list through ref parameters.
                StreamFunc.GetStreamLine(tNotice, ref defaultLine, ref vlines, LiveBitRate, bPlayerSupportH265);

                // A null default line makes SelectPlayOutStream throw internally and return null,
                // which ends here.
                var outstream = SelectPlayOutStream(defaultLine);

                if (outstream == null)
                {
                    LogHelper.LogError("SelectPlayOutStream return null");
                    EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingFail,
                        tNotice.lPresenterUid, sContext, "not line stream", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                    return;
                }

                // Set before the UI update so the name is ready for the view.
                sNick = tNotice.sNick;

                // Bound collections and flags are replaced on the UI thread because this runs in a
                // network callback.
                Helper.InvokeOnUIAsync(()=> {
                    try
                    {
                        IsLiving = true;
                        ShowFresh = true;
                        ShowStream = true;
                        ShowChangeLine = false;
                        vLineItems = vlines;
                        PlayingStreamItem = outstream;
                        UpdatevLineItemsCheckState();


                        // Line switching is allowed when there are several lines, or one line with
                        // at least one stream.
                        if (vLineItems == null || vLineItems.Count == 0)
                        {
                            bCanChangeLine = false;
                        }
                        else
                        {
                            if (vLineItems.Count == 1)
                            {
                                if (vLineItems[0].vStreamItems == null || vLineItems[0].vStreamItems.Count == 0)
                                {
                                    bCanChangeLine = false;
                                }
                                else
                                {
                                    bCanChangeLine = true;
                                }
                            }
                            else
                            {
                                bCanChangeLine = true;
                            }

                        }

                        LogHelper.LogInfo($"HandleLivingStream success, lPresenterUid is {tNotice.lPresenterUid}");
                    }
                    catch
                    {

                    }

                });

                // The heart keys get the previous stored values here; the fields are updated right
                // after, and PlayingCndUri sets the keys again with the new values once the token
                // arrives.
                BelvaTra.Report.WelriTo.SetHeartKey("cid", string.Format("{0}/{1}", lLastLivingTid, lLastLivingSid), false);
                 BelvaTra.Report.WelriTo.SetHeartKey("ayyuid", lLastLivingPid.ToString(), false);
                 BelvaTra.Report.WelriTo.SetHeartKey("game_id", iLastLivingGameId.ToString(), false);
                // Remember this room's ids for the next heartbeat keys.
                iLastLivingGameId = tNotice.iGameId;
                lLastLivingPid = tNotice.lPresenterUid;
                lLastLivingTid = tNotice.lChannelId;
                lLastLivingSid = tNotice.lSubChannelId;

                PlayingCndUri(outstream, sContext, iSituation);
            }
            catch
            {
                
            }
        }

        private long lLastLivingPid = 0;
        internal long lLastLivingTid = 0;
        internal long lLastLivingSid = 0;
        private long iLastLivingGameId = 0;
        
        /// <summary>
        /// Picks the stream to play from a line by bit rate. The target is the server default,
        /// capped by the user's last choice when there is one, or 2500 if both give nothing. The
        /// first stream whose rate is at or below the target wins; if none is, the line's first
        /// stream is used.
        /// </summary>
        private VideoStreamItem SelectPlayOutStream(VideoLineItem curSelectLine)
        {
            try
            {
                // An empty line gives null; a null line throws and is caught, also giving null.
                if (curSelectLine.vStreamItems.Count <= 0)
                {
                    return null;
                }
                int iRate = _iDefaultBitRateFromServer;

                // Example: server default 4000, user choice 2000: target min(4000, 2000) = 2000.
                // With no user choice (-1) the target stays 4000.
                if (_iLastUserSelectBitRate > 0)
                {
                    iRate = Math.Min(_iDefaultBitRateFromServer, _iLastUserSelectBitRate);
                }
                if (iRate <= 0)
                {
                    iRate = 2500;
                }
                // A stream's rate is its multi-stream bit rate when above zero, otherwise
                // LiveRate. Example: rates 4000, 2000, 500 with target 2000 pick the second
                // stream, so the list order decides the result.
                foreach (VideoStreamItem item in curSelectLine.vStreamItems)
                {
                    int iTempBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                    if (iTempBitRate <= iRate)
                    {
                        return item;
                    }
                }
                return curSelectLine.vStreamItems[0];
            }
            catch
            {

            }
            return null;
        }
        /// <summary>
        /// Marks as checked every stream in every line whose sCheckTag equals the playing stream's
        /// tag, and unchecks the rest.
        /// </summary>
        private void UpdatevLineItemsCheckState()
        {
            if (vLineItems.Count <= 0 || PlayingStreamItem == null)
            {
                return;
            }

            foreach (var item in vLineItems)
            {
                //标识所有首个播放的线路为选中
                foreach (var subitem in item.vStreamItems)
                {
                    //用tag唯一标识新的流到旧的流对应的选中标识
                    subitem.bItemChecked = (PlayingStreamItem.sCheckTag == subitem.sCheckTag);
                }
            }

        }
         /// <summary>
         /// Asks for a CDN token for the stream and, when the reply still belongs to the current
         /// presenter, builds the FLV URL and passes it to PlayMediaAction together with the
         /// stream, context and situation. Called for first playback, stream changes and replays.
         /// </summary>
         void PlayingCndUri(VideoStreamItem item, string sContext, int iSituation)
        {
            try
            {
                // Both stream-info parts are needed to build the URL; without them only a quality
                // event is recorded.
                if (item?.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    EntryRoomQuality.HomepageViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.GetLivingIsLiving0, item?.StreamInfo?.lPresenterUid ?? 0, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                    return;
                }

                ZENTERIX.GetCdnTokenExReq req = new ZENTERIX.GetCdnTokenExReq();
                req.sStreamName = item.StreamInfo.sStreamName;
                req.tId = FXService.Instance.UserId();
                // The returned context replaces the caller's, so later events of this step carry
                // it.
                sContext = EntryRoomQuality.HomepageViewVideoQuality(
                    EntryRoomQuality.EntryRoomToViewVideoStep.HandelGetLiving, item.StreamInfo.lPresenterUid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");


                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfoEx");
                tafReq.OnCallRsp += delegate (TafRsp tafRsp)
                {
                    try
                    {
                        if (tafRsp.iSuccess != 0)
                        {
                            EntryRoomQuality.HomepageViewVideoQuality(
                                        EntryRoomQuality.EntryRoomToViewVideoStep.RequestCdnTokenFail,
                                        item.StreamInfo.lPresenterUid, sContext, "req cdn token net error", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            return;
                        }
                        EntryRoomQuality.HomepageViewVideoQuality(
                                EntryRoomQuality.EntryRoomToViewVideoStep.RequestCdnTokenBack,
                                item.StreamInfo.lPresenterUid, sContext, "", 0L, "pc.hypcexe.kiwi.entryroom.qs2");

                        // The user switched rooms before the token arrived; playback for the old
                        // stream is skipped.
                        if (item.StreamInfo.lPresenterUid != lPid)
                        {

                            EntryRoomQuality.HomepageViewVideoQuality(
                                EntryRoomQuality.EntryRoomToViewVideoStep.RequestCdnTokenFail,
                                item.StreamInfo.lPresenterUid, sContext, "req cdn token pid not match", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            return;
                        }

                        ZENTERIX.GetCdnTokenExRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetCdnTokenExRsp>(tafRsp.rspPack);

                        if (rsp == null)
                        {
                            EntryRoomQuality.HomepageViewVideoQuality(
                                        EntryRoomQuality.EntryRoomToViewVideoStep.RequestCdnTokenFail,
                                        item.StreamInfo.lPresenterUid, sContext, "req cdn token param invalid", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                            return;
                        }
                        int iFinalBitRate = 0;
                        bool bH265 = false;
                        string flvurl = "";
                        // Example: URL base "u", stream "s", token "t" give "u/s.flv?t"; with bit
                        // rate 2000 the URL gets "&ratio=2000" and the rate passed on becomes 2000
                        // instead of 0.
                        if (item.MultiStreamInfo.iBitRate == 0)
                        {
                            flvurl = item.StreamInfo.sFlvUrl + "/" + item.StreamInfo.sStreamName + ".flv?" + rsp.sFlvToken;

                        }
                        else
                        {
                            iFinalBitRate = item.MultiStreamInfo.iBitRate;
                            flvurl = $"{item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv?{rsp.sFlvToken}&ratio={item.MultiStreamInfo.iBitRate}";
                        }
                        // is_h265 is passed as false, the value set above.
                        var tempStruct = new VideoStartInfo
                        {
                            flv_url = flvurl,
                            is_h265 = bH265,
                            rate = iFinalBitRate,
                            rsp_flv_anticode = rsp.sFlvToken
                        };
                        
                        // The view's player does the actual playing; afterwards the play button is
                        // hidden and the refresh and stream controls shown.
                        PlayMediaAction?.Invoke(tempStruct, item, sContext, iSituation);

                        bPlayBtnVisible = false;
                        ShowFresh = true;
                        ShowStream = true;

                        // Here the heart keys get the ids HandleLivingStream just stored, with the
                        // flag set to true.
                        BelvaTra.Report.WelriTo.SetHeartKey("cid", string.Format("{0}/{1}", lLastLivingTid, lLastLivingSid), true);
                        BelvaTra.Report.WelriTo.SetHeartKey("ayyuid", lLastLivingPid.ToString(), true);
                        BelvaTra.Report.WelriTo.SetHeartKey("game_id", iLastLivingGameId.ToString(), true);
                        LogHelper.LogInfo($"flv={item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv,  IsHEVCSupport={item.StreamInfo.iIsHEVCSupport}, HEVCBitRate={item.MultiStreamInfo.iHEVCBitRate}, LineIndex={item.LineIndex}, IsH265={bH265}");

                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                };
                NetService.Instance.Req(tafReq);
                LogHelper.LogInfo("ZENTERIX.GetCdnTokenReq cdn_type=" + item.StreamInfo.sCdnType + ",stream_name=" + req.sStreamName);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Plays the current stream again with a new token, as situation 2; does nothing without a
        /// stream and both info parts.
        /// </summary>
        public void ReplayVideo()
        {
            if (PlayingStreamItem != null && PlayingStreamItem.MultiStreamInfo != null && PlayingStreamItem.StreamInfo != null)
            {
                PlayingCndUri(PlayingStreamItem, "", 2);
            }
        }

        /// <summary>
        /// Toggles pause. For non-dating rooms the player's pause action is called and the refresh
        /// and stream flags take the inverse of the play button before it flips; a stop report is
        /// sent when the play button becomes visible.
        /// </summary>
        public DelegateCommand PlayAndPauseStreamCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        if (!bIsJiaoyouLive)
                        {
                            PauseMediaAction?.Invoke();
                            ShowFresh = !bPlayBtnVisible;
                            ShowStream = !bPlayBtnVisible;
                        }
                        // The flip happens for dating rooms too, although no pause action is
                        // called for them.
                        bPlayBtnVisible = !bPlayBtnVisible;
                        if (bPlayBtnVisible)
                        {
                            WelriTo.ReportEvent("Audience/HomePage_New/Video/Stop", "");
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }
        /// <summary>
        /// Reloads the current room through ReqLivingInfo with the refresh situation, then reports
        /// the click with the room's ids.
        /// </summary>
        public DelegateCommand FreshStreamCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        ReqLivingInfo(lTid, lSid, lPid, "", (int)REPORT_KEY.EPlayLivingPageSituation.ERefreshSituation);

                        try
                        {
                            List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                            param?.Add(new Tuple<string, string>("anchor_uid", Instance.lPid.ToString()));
                            param?.Add(new Tuple<string, string>("game_id", Instance.iGameId.ToString()));
                            param?.Add(new Tuple<string, string>("room_id", Instance.iRoomId.ToString()));
                            
                            WelriTo.ReportEventWithPropParam("click/refresh", "点击刷新按钮", param, "首页", "播放器/刷新按钮");
                        }
                        catch
                        {
                        }


                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// Volume before muting, restored when unmuting; saved in the config so a muted state can
        /// be restored after restart.
        /// </summary>
        private int _iOldVolumeValue { get; set; }
        public DelegateCommand VolumeOpenCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // Parameter "1" mutes and any other number unmutes; a null or non-numeric
                        // parameter throws and is logged. Example: volume 40, mute stores 40 and
                        // sets 0; unmute sets 40 back.
                        if (Int32.Parse(obj.ToString() ?? string.Empty) == 1)
                        {
                            _iOldVolumeValue = iVolumeValue;
                            iVolumeValue = 0;
                        }
                        else
                        {
                            // Unmuting before any mute in this session restores the value loaded
                            // from the config, or 0 if none was loaded.
                            iVolumeValue = _iOldVolumeValue;
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }
        /// <summary>
        /// Posts a feedback request on the bus with the presenter and the selected tab id, then
        /// reports the click with the room's ids.
        /// </summary>
        public DelegateCommand FeedbackCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        // iGameId in this message carries CurSelectTag, the tab id, not the room's
                        // game id.
                        _msgBus.PostMsg(new VelreNex.WelriVo.ShowFeedBack() { lPid = this.lPid,iGameId = CurSelectTag });
                        
                        try
                        {
                            List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                            param?.Add(new Tuple<string, string>("anchor_uid", Instance.lPid.ToString()));
                            param?.Add(new Tuple<string, string>("game_id", Instance.iGameId.ToString()));
                            param?.Add(new Tuple<string, string>("room_id", Instance.iRoomId.ToString()));
                            
                            WelriTo.ReportEventWithPropParam("click/feedback", "点击意见反馈按钮", param, "首页", "播放器/意见反馈");
                        }
                        catch
                        {
                        }

                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("HomePage", "异常：" + e.Message);
                        return;
                    }
                });
            }
        }
        /// <summary>
        /// Switches to a stream the user picked from the line list, remembers its bit rate as the
        /// user's choice, starts it through PlayingCndUri and reports the line and quality.
        /// </summary>
        public DelegateCommand ItemStreamCmd
        {
            get
            {
                return new DelegateCommand((obj) =>
                {
                    try
                    {
                        var item = obj as VideoStreamItem;
                        if (item != null)
                        {
                           
                            PlayingStreamItem = item;
                            // Remembered choice is used by SelectPlayOutStream for later rooms and
                            // is saved by SaveCfg.
                            _iLastUserSelectBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                            Instance.iUserBehavior = 1;
                            // The situation passed on tells the player whether this came from the
                            // line switcher or a plain stream choice.
                            if (Instance.ShowChangeLine)
                            {
                                PlayingCndUri(item, "", (int)REPORT_KEY.EPlayLivingPageSituation.EChangeSituation);
                            }
                            else
                            {
                                PlayingCndUri(item, "", 0);
                            }
                            try
                            {
                                int iBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;

                                List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                                param?.Add(new Tuple<string, string>("anchor_uid", Instance.lPid.ToString()));
                                param?.Add(new Tuple<string, string>("game_id", Instance.iGameId.ToString()));
                                param?.Add(new Tuple<string, string>("room_id", Instance.iRoomId.ToString()));
                                param?.Add(new Tuple<string, string>("line", item.LineIndex.ToString()));
                                param?.Add(new Tuple<string, string>("quality", iBitRate.ToString()));

                                WelriTo.ReportEventWithPropParam("click/imageset", "点击画质设置按钮", param, "首页", "播放器/画质设置");
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError("异常：" + e.Message);
                    }
                });
            }
        }

        #endregion From Mainview file
    }
}
