/*
 * Handles the home page's card and banner interactions. Clicking a card either opens a live room
 * through the message bus or opens a promotion URL in the shell. Cards can be removed, the
 * following ad cards re-indexed, and their game reservation state updated when a GameStateChanged
 * message arrives. The file also throttles home page list requests, pauses rendering of the big
 * card once it scrolls out of view, and reads and writes INI settings through WinApi. It also
 * loads the order plugin on the TaskService.OneTask scheduler, places its views on the UI thread,
 * and cycles the banner's selected game module. The card lists in use depend on
 * iNaviSelectedGameId: -1 means vRecommendCardList and vCardList, any other value means
 * vRecommendLives and vLives.
 */
using ZENTERIX;
using Zenterix.HomePageEx2.Helper;
using Zenterix.HomePageEx2.Model.Banner;
using Zenterix.HomePageEx2.View;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Adorner;
using VelreNex.GameStation;
using VelreNex.SolvoVo;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Image = System.Drawing.Image;
using Process = System.Diagnostics.Process;
using Timer = System.Timers.Timer;
using Zenterix.HomePageEx2.Model;
using static BelvaTra.UI.Helper;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Acts on a clicked card according to its eCardType; cards of other types are ignored.
        /// iInteractiveTabType is passed into the enter-room request, and iArea is added to the
        /// click report as the "area" property. Any exception, such as a malformed jump URL, is
        /// caught and logged, so the caller never sees a failure.
        /// </summary>
        public void EnterCardLiveRoom(CardInfo item, int iInteractiveTabType = 0, int iArea = 1)
        {
            try
            {
                if (item.eCardType == CardType.kLive)
                {
                    // A presenter id of zero or below cannot identify a room, so the click is
                    // logged and dropped before any message is posted or reported.
                    if (item.lPresenterId <= 0)
                    {
                        LogHelper.LogError(string.Format("EnterCardLiveRoom click fali! pid is:{0}", item.lPresenterId));
                        return;
                    }

                    // bEnter = true asks to enter the room. sContext carries a quality-tracking
                    // string for the click step, and sRecommendTraceId links the entry back to the
                    // recommendation that produced the card.
                    EnterWatch reqEnterData = new EnterWatch
                    {
                        bEnter = true,
                        lPid = item.lPresenterId,
                        sNick = item.sNick,
                        BusinessName = "首页小卡",
                        sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.INTENT_TO_ENTRY_CLICK, item.lPresenterId, "", "home page to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2"),
                        sRecommendTraceId = item.sTraceId
                    };

                    // The server context is copied onto the request whether or not it is present;
                    // the two branches differ only in how its absence is logged.
                    if (item.mpContext != null && item.mpContext.Count > 0)
                    {
                        LogHelper.LogInfo($"EnterCardLiveRoom 存在item.mpContext, count={item.mpContext.Count}, pid={item.lPresenterId}");
                    }
                    else
                    {
                        LogHelper.LogError($"EnterCardLiveRoom 不存在item.mpContext, pid={item.lPresenterId}");
                    }
                    reqEnterData.mpServerContext = item.mpContext;

                    reqEnterData.iInteractiveTabType = iInteractiveTabType;
                    // Posting the message is what starts entering the room; this method does not
                    // wait for it, so the report and video stop below run straight away.
                    MsgService.PostMsg(reqEnterData);

                    // The click report is built from the card's live report properties plus the
                    // area, and is filed under the page name and location worked out from the card
                    // by GetPageLocation.
                    List<Tuple<string, string>> vProps = Instance.GetLiveCardReportPropList(item, 0, false);
                    vProps.Add(new Tuple<string, string>("area", iArea.ToString()));
                    GetPageLocation(item, out var page_name, out var page_location, out _);
                    WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", vProps, page_location, page_name);

                    // 点击直播小卡后停止视频
                    StopVideo();
                    // Marks the video as paused after StopVideo, so later scroll handling and
                    // resume logic treat it as deliberately stopped.
                    bIsPaused = true;
                }
                else if (item.eCardType == CardType.kPromotion)
                {
                    if (string.IsNullOrEmpty(item.sJumpUrl))
                    {
                        LogHelper.LogError("click small card, but url is null!");
                        return;
                    }

                    // The activity-card click is reported before the URL is checked, so a card
                    // whose URL is later rejected for its scheme is still counted as clicked.
                    List<Tuple<string, string>> vProps = Instance.GetActivityCardReportPropList(item);
                    WelriTo.ReportEventWithPropParam("click/activity_card", "点击活动卡片", vProps, "首页", "活动卡片");

                    string temp = item.sJumpUrl;
                    // new Uri throws on a relative or malformed string; the outer catch then logs
                    // it and nothing is opened.
                    Uri tmpuri = new Uri(temp);
                    // Only http and https are opened. Any other scheme returns here, so the shell
                    // is never asked to launch a non-web target.
                    if (tmpuri.Scheme != Uri.UriSchemeHttp && tmpuri.Scheme != Uri.UriSchemeHttps)
                    {
                        LogHelper.LogError(string.Format("click small card, but url scheme is not supported: {0}", tmpuri.Scheme));
                        return;
                    }
                    // For hosts ending in this domain, GetWebTokenUri may return a version of the
                    // URL carrying the login token. If it returns null or empty, the original
                    // sJumpUrl is used, so the page still opens without the token.
                    if (tmpuri.Host.EndsWith(".zenterix.com", StringComparison.OrdinalIgnoreCase))
                    {
                        temp = LoginService.Instance.GetWebTokenUri(temp);
                        if (string.IsNullOrEmpty(temp))
                        {
                            temp = item.sJumpUrl;
                        }
                    }
                    // UseShellExecute = true hands the URL to the shell, which opens it with the
                    // default handler for its scheme rather than starting an executable.
                    Process.Start(new ProcessStartInfo() { FileName = temp, UseShellExecute = true });
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.ToString() ?? "");
            }
        }

        /// <summary>
        /// Decides whether to request the home page list again and returns true only when a request
        /// was actually made. Without bForce, a repeat request for the same user within 1200
        /// seconds is skipped. For example, a call 600 seconds after the last request returns false
        /// and only reports the tab, while a call at 1300 seconds goes through. A change of user id
        /// always bypasses the throttle.
        /// </summary>
        public bool CheckRefreshHomePageList(bool bForce, bool bForcePlayVideo, bool bCleanContext, bool bResetAll)
        {
            try
            {
                if (!bForce && lReqUid == FXService.Instance.lUid)
                {
                    DateTime dtNow = DateTime.Now;
                    TimeSpan ts = dtNow.Subtract(dtHomepageLastReqList);
                    if (ts.TotalSeconds < 1200)
                    {
                        // iNeedRetryGameId is reset to -1 whenever a request is skipped by the
                        // throttle.
                        iNeedRetryGameId = -1;
                        // The first tab report is skipped once if it comes within 2 seconds of
                        // dtHomepageFirstEnter. bFirstBlockTabReport is cleared only on that path,
                        // so after 2 seconds have passed the flag stays set but no longer blocks
                        // anything.
                        if (bFirstBlockTabReport)
                        {
                            dtNow = DateTime.Now;
                            ts = dtNow.Subtract(dtHomepageFirstEnter);
                            if(ts.TotalSeconds < 2)
                            {
                                bFirstBlockTabReport = false;
                                return false;
                            }
                        }
                        ReportTabInterface();
                        return false;
                    }
                }

                // These resets run before the request is sent, so the new list is not mixed with
                // the old context or items.
                if (bCleanContext)
                    ResetContext();
                if (bResetAll)
                    ResetAllItems();

                // The uid and timestamp are recorded before ReqHomepageList, so any call arriving
                // meanwhile is throttled against this request.
                lReqUid = FXService.Instance.lUid;
                if (bForcePlayVideo)
                {
                    bPlayBtnVisible = false;
                }
                dtHomepageLastReqList = DateTime.Now;
                // The request key joins uid, force flag and a millisecond timestamp with
                // underscores. For uid 1001 and bForce false it reads 1001_False_ followed by the
                // time, which gives each request its own key.
                sCurReqKey = string.Format("{0}_{1}_{2}", lReqUid, bForce, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff"));
                ReqHomepageList();

                // The recommend, live and mini-game report lists and the virtual report indexes
                // are cleared after each new request, so exposure reports start again for the
                // fresh list.
                vRecommendReportPid.Clear();
                vLiveReportPid.Clear();
                AdvertiseVM.Instance.ClearMinGameReportList();
                iVirtualCurRepotIndex = iVirtualMaxRepotIndex = 0;

                return true;
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.ToString() ?? "");
            }
            return false;
        }

        /// <summary>
        /// Removes the card whose HashCode matches data. The recommend view is searched first, then
        /// the live view, and the search stops at the first match. Items with HashCode 0 are never
        /// matched. If no card matches, nothing changes.
        /// </summary>
        public void RemoveCard(CardInfo data)
        {
            try
            {
                if (RecommendCollectionView != null)
                {
                    foreach (var item in RecommendCollectionView)
                    {
                        if (item == null)
                            continue;
                        if (!(item is CardInfo card))
                            continue;
                        if (card.HashCode == 0)
                            continue;
                        if (data.HashCode == card.HashCode)
                        {
                            // The view only shows the list chosen by iNaviSelectedGameId, so the
                            // removal goes to the list behind that view. The view is then
                            // refreshed so the removed card disappears.
                            if (iNaviSelectedGameId == -1)
                            {
                                vRecommendCardList.Remove(data);
                            }
                            else
                            {
                                vRecommendLives.Remove(data);
                            }
                            RecommendCollectionView.Refresh();
                            return;
                        }
                    }
                }
                if (LiveCardsCollectionView != null)
                {
                    foreach (var item in LiveCardsCollectionView)
                    {
                        if (item == null)
                            continue;
                        if (!(item is CardInfo card))
                            continue;
                        if (card.HashCode == 0)
                            continue;
                        if (data.HashCode == card.HashCode)
                        {
                            if (iNaviSelectedGameId == -1)
                            {
                                vCardList.Remove(data);
                            }
                            else
                            {
                                vLives.Remove(data);
                            }
                            LiveCardsCollectionView.Refresh();
                            return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError("Adv", e.ToString());
            }
        }

        /// <summary>
        /// Walks both card views. Every ad card that comes after the card matching data has its
        /// tAdvInfo.iCloseCardNum reduced by one. For example, if the match is at position 2 and ad
        /// cards are at positions 4 and 6, both ad cards are reduced by one and earlier ad cards
        /// are left alone.
        /// </summary>
        public void SetRealIndex(CardInfo data)
        {
            try
            {
                bool bMatched = false;
                if (RecommendCollectionView != null)
                {
                    foreach (var item in RecommendCollectionView)
                    {
                        if (item == null)
                            continue;
                        if (!(item is CardInfo card))
                            continue;
                        // The decrement is checked before the HashCode 0 skip, so an ad card with
                        // HashCode 0 after the match is still decremented. The matched card itself
                        // is not, because it only sets bMatched and continues.
                        if (bMatched && card.eCardType == CardType.kAdvCard && card.tAdvInfo != null)
                        {
                            card.tAdvInfo.iCloseCardNum--;
                        }
                        if (card.HashCode == 0)
                            continue;
                        if (data.HashCode == card.HashCode)
                        {
                            bMatched = true;
                            continue;
                        }
                    }
                }

                // The flag is reset so that a match in the recommend view does not affect the live
                // view; each view is handled separately.
                bMatched = false;
                if (LiveCardsCollectionView != null)
                {
                    foreach (var item in LiveCardsCollectionView)
                    {
                        if (item == null)
                            continue;
                        if (!(item is CardInfo card))
                            continue;
                        if (bMatched && card.eCardType == CardType.kAdvCard && card.tAdvInfo != null)
                        {
                            card.tAdvInfo.iCloseCardNum--;
                        }
                        if (card.HashCode == 0)
                            continue;
                        if (data.HashCode == card.HashCode)
                        {
                            bMatched = true;
                            continue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError("Adv", e.ToString());
            }
        }

        /// <summary>
        /// Scroll handler for the page. It records the deepest vertical offset reached so far in
        /// iEverScorlledOffset, then pauses rendering while the view is scrolled more than 10 units
        /// past the big card's height and resumes it otherwise. Neither is done unless bPlaying is
        /// set. If the sender is not a ScrollViewer, the resulting exception is caught and logged.
        /// </summary>
        public void OnScChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                if (layoutBigCard == null)
                {
                    return;
                }
                ScrollViewer scrollViewer = sender as ScrollViewer;
                iEverScorlledOffset = Math.Max(iEverScorlledOffset, (int)scrollViewer.VerticalOffset);
                // With a big card 400 high, an offset of 411 pauses rendering and an offset of 410
                // resumes it. This handler runs on every scroll change, so ResumeRender and
                // PauseRender may be called many times in a row.
                if (scrollViewer.VerticalOffset > layoutBigCard.ActualHeight + 10)
                {
                    if (bPlaying)
                    {
                        PauseRender();
                    }
                }
                else
                {
                    if (bPlaying)
                    {
                        ResumeRender();
                    }
                }
            }
            catch (Exception e1)
            {
                LogHelper.AdvLogError("Adv", e1.ToString());
            }
        }

        /// <summary>
        /// Scrolls the virtual scroll viewer to the given offset. The call is ignored if that
        /// viewer has not been set yet.
        /// </summary>
        public void VirScChange(double offsect)
        {
            try
            {
                if (VirScrollViewer == null)
                {
                    return;
                }
                VirScrollViewer.ScrollToVerticalOffset(offsect);
            }
            catch (Exception e1)
            {
                LogHelper.AdvLogError("Adv", e1.ToString());
            }
        }

        /// <summary>
        /// Reads an integer from the DebugOption section of a fixed INI file. It returns -9999 when
        /// the key is missing or the read throws, so callers can tell "not set" apart from any real
        /// setting.
        /// </summary>
        public int GetDebugValue(string optionName)
        {
            try
            {
                return (int)WinApi.GetPrivateProfileInt("DebugOption", optionName, -9999, @"C:\huyatest1111.test");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("exception=>{0}", ex));
            }

            return -9999;
        }
        /// <summary>
        /// Reads a string from the same debug INI file into a 255-byte buffer. Only the count of
        /// bytes the API reports is decoded, so the rest of the buffer is not part of the result.
        /// On an exception the default value is returned.
        /// </summary>
        private string GetDebugString(string optionName, string defaultVal = "-9999")
        {
            try
            {
                byte[] buffer = new byte[255];
                int count = WinApi.GetPrivateProfileString("DebugOption", optionName, defaultVal, buffer, buffer.Length, @"C:\huyatest1111.test");
                return Encoding.UTF8.GetString(buffer, 0, count);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", string.Format("exception=>{0}", ex));
            }

            return defaultVal;
        }

        /// <summary>
        /// Builds the path of CommandConfig.ini under the user's application data folder, creating
        /// the folder if it is missing, and caches it in _configPath so later calls skip this work.
        /// If building the path throws, the exception is swallowed and the cached value, possibly
        /// null, is returned; callers check for empty.
        /// </summary>
        private string GetConfigPath()
        {
            try
            {
                if (string.IsNullOrEmpty(_configPath))
                {
                    string soPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"huyapclive\Config\User");

                    if (!Directory.Exists(soPath))
                    {
                        Directory.CreateDirectory(soPath);
                    }
                    _configPath = Path.Combine(soPath, "CommandConfig.ini");
                }
            }
            catch (Exception)
            {
            }
            return _configPath;
        }

        /// <summary>
        /// Reads a key from the Config section of the user config INI. It falls back to defaultVal
        /// when the path is unavailable or the read throws, and the API itself returns defaultVal
        /// when the key is absent.
        /// </summary>
        private string GetConfigString(string optionName, string defaultVal = "")
        {
            try
            {
                string configPath = GetConfigPath();
                if(string.IsNullOrEmpty(configPath))
                {
                    return defaultVal;
                }

                byte[] buffer = new byte[255];
                int count = WinApi.GetPrivateProfileString("Config", optionName, defaultVal, buffer, buffer.Length, configPath);
                return Encoding.UTF8.GetString(buffer, 0, count);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("exception=>{0}", ex));
            }

            return defaultVal;
        }

        /// <summary>
        /// Writes a key to the Config section of the user config INI and returns whatever
        /// WritePrivateProfileString reports. It returns false when there is no path or the call
        /// throws.
        /// </summary>
        private bool SetConfigString(string optionName, string val = "")
        {
            try
            {
                string configPath = GetConfigPath();
                if (string.IsNullOrEmpty(configPath))
                {
                    return false;
                }
                return WinApi.WritePrivateProfileString("Config", optionName, val, configPath);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(string.Format("exception=>{0}", ex));
            }

            return false;
        }

        /// <summary>
        /// Creates the live-card adorner on first use and returns the same instance after that. The
        /// card argument is only used on the first call; later calls ignore it. The three adorner
        /// getters share the same 0.16 animation setting and the same mouse-leave action.
        /// </summary>
        public AdornerView GetAdornerLiveView(FrameworkElement card)
        {
            if (_adornerLiveView == null)
            {
                _adornerLiveView = new AdornerView();
                _adornerLiveView.SetPageView(card);
                _adornerLiveView.InitAnimation(0.16);
                _adornerLiveView.OnMouseLeaveAction = LeaveRecommendBigCardAction;
            }
            return _adornerLiveView;
        }

        /// <summary>
        /// Lazily created single video adorner, set up like the live adorner; the card passed on
        /// later calls is ignored.
        /// </summary>
        public AdornerView GetAdornerVideoView(FrameworkElement card)
        {
            if (_adornerVideoView == null)
            {
                _adornerVideoView = new AdornerView();
                _adornerVideoView.SetPageView(card);
                _adornerVideoView.InitAnimation(0.16);
                _adornerVideoView.OnMouseLeaveAction = LeaveRecommendBigCardAction;
            }
            return _adornerVideoView;
        }

        /// <summary>
        /// Lazily created single ad adorner, set up like the live adorner; the card passed on later
        /// calls is ignored.
        /// </summary>
        public AdornerView GetAdornerAdvView(FrameworkElement card)
        {
            if (_adornerAdvView == null)
            {
                _adornerAdvView = new AdornerView();
                _adornerAdvView.SetPageView(card);
                _adornerAdvView.InitAnimation(0.16);
                _adornerAdvView.OnMouseLeaveAction = LeaveRecommendBigCardAction;
            }
            return _adornerAdvView;
        }

        /// <summary>
        /// Its current value is copied into each adorner's OnMouseLeaveAction when that adorner is
        /// created. Setting it afterwards does not change adorners that already exist.
        /// </summary>
        public Action LeaveRecommendBigCardAction { get; set; }
        /// <summary>
        /// Limits the recommend area to the number of full rows of five real cards, never more than
        /// iHomePageCardShowLine. For example, 12 cards give 12 / 5 = 2 rows; with a configured
        /// maximum of 3 the height becomes CardHeight * 2. With 4 cards the row count, and so the
        /// height, is 0.
        /// </summary>
        private void AdjustRecommendHeight()
        {
            try
            {
                iCardShowLine = iHomePageCardShowLine;
                int iCount = 0;
                if (RecommendCollectionView != null)
                {
                    foreach (var item in RecommendCollectionView)
                    {
                        if (item == null)
                            continue;
                        if (!(item is CardInfo card))
                            continue;
                        // Cards of type kUnknown are not counted, so placeholders do not add rows.
                        if (card.eCardType == CardType.kUnknown)
                            continue;
                        iCount++;
                    }
                }
                int temp = iCount / 5;
                if (temp < iCardShowLine)
                {
                    iCardShowLine = temp;
                }
                dRecommendTwoLineHeight = CardHeight * iCardShowLine;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Set after the face ad request has been handed to AdvertiseVM; it is never cleared in
        /// this file.
        /// </summary>
        public bool bFirstReqFactSuccess { get; set; } = false;

        /// <summary>
        /// Starts the face ad request at most once while bReqFaceAdv is set, since this method sets
        /// the flag and never clears it. The face ad view is loaded into FaceEntry before the
        /// request if AdvertiseVM does not have it yet. Being async void, failures cannot reach the
        /// caller, so they are caught and logged here.
        /// </summary>
        public async void ReqFaceAdvertiseInfo(int iGameId, string sGameName, PriviZa.EFaceAdSceneType type, bool needShowFace = true)
        {
            try
            {
                if (FaceEntry == null)
                {
                    return;
                }
                if (bReqFaceAdv)
                {
                    return;
                }
                // The flag is set before the await, so a second call made while the view is
                // loading returns at the check above instead of sending a second request.
                bReqFaceAdv = true;

                LogHelper.LogInfo($" 拍脸请求: needShowFace = {needShowFace}");

                if (!AdvertiseVM.Instance.hasFaceAdvCard)
                {
                    await AdvertiseVM.Instance.LoadFaceAdvCardView(FaceEntry);
                }

                AdvertiseVM.Instance.ReqFaceAdvertiseInfo(iGameId, sGameName, type, needShowFace);
                bFirstReqFactSuccess = true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString() ?? "");
            }
        }

        /// <summary>
        /// Clears the adorner hover state on the page. With switchUI true the work is queued to the
        /// UI thread without waiting; with false it runs inline, so the caller must already be on
        /// the UI thread.
        /// </summary>
        public void CleanAdornerHover(bool switchUI = true)
        {
            try
            {
                if (switchUI)
                {
                    InvokeOnUIAsync(() =>
                    {
                        pageEntry.CleanAdornerHover();
                    });
                }
                else
                {
                    pageEntry.CleanAdornerHover();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Handles game state messages. Only Reserved, Reserve and FailedDownload for a named
        /// package are acted on. A missing name or the placeholder name "待定" is ignored. It then
        /// applies the change to both lists that back the current view.
        /// </summary>
        private void OnGameStateChanged_Reserve(GameStateChanged rsp)
        {
            try
            {
                LogHelper.LogInfo(string.Format("eGameState:{0}, sPackageName:{1}", rsp.eGameState, rsp.sPackageName));
                if ((rsp.eGameState != GameState.Reserved && rsp.eGameState != GameState.Reserve && rsp.eGameState != GameState.FailedDownload) || string.IsNullOrEmpty(rsp.sPackageName) || rsp.sPackageName == "待定")
                {
                    return;
                }
                // The same iNaviSelectedGameId test as RemoveCard chooses between the general
                // lists and the per-game lists, so only the cards that can be on screen are
                // updated.
                if (iNaviSelectedGameId == -1)
                {
                    for (int i = 0; i < vRecommendCardList.Count; ++i)
                    {
                        CardInfo data = vRecommendCardList[i];
                        UpdateGameState(data, rsp);
                    }
                    for (int i = 0; i < vCardList.Count; ++i)
                    {
                        CardInfo data = vCardList[i];
                        UpdateGameState(data, rsp);
                    }
                }
                else
                {
                    for (int i = 0; i < vRecommendLives.Count; ++i)
                    {
                        CardInfo data = vRecommendLives[i];
                        UpdateGameState(data, rsp);
                    }
                    for (int i = 0; i < vLives.Count; ++i)
                    {
                        CardInfo data = vLives[i];
                        UpdateGameState(data, rsp);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Applies a game state to a card whose package name matches, following the card's
        /// interaction type. For handle-game cards, Reserved sets isReserve to 1, Reserve sets it
        /// to 0, and FailedDownload sets postStatus to 1. Simulator cards use bIsReserve true or
        /// false and iPostStatus 1 in the same way. Cards with missing interaction data are
        /// skipped.
        /// </summary>
        private void UpdateGameState(CardInfo data, GameStateChanged rsp)
        {
            try
            {
                if (data != null && data.tBaseInteractData != null)
                {
                    if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_GAME_HANDLE)
                    {
                        if (data.tHandleGameInteractData != null && data.tHandleGameInteractData.tApkInfo != null && data.tHandleGameInteractData.tHandleGameInfo != null)
                        {
                            if (data.tHandleGameInteractData.tApkInfo.apkName == rsp.sPackageName)
                            {
                                if (rsp.eGameState == GameState.Reserved)
                                {
                                    data.tHandleGameInteractData.tHandleGameInfo.isReserve = 1;
                                }
                                else if (rsp.eGameState == GameState.Reserve)
                                {
                                    data.tHandleGameInteractData.tHandleGameInfo.isReserve = 0;
                                }
                                else if (rsp.eGameState == GameState.FailedDownload)
                                {
                                    data.tHandleGameInteractData.tHandleGameInfo.postStatus = 1;
                                }
                            }
                        }
                    }
                    else if (data.tBaseInteractData.eType == EPCLiveItemInteractType.E_PCLIVE_ITEM_INTERACT_TYPE_SIMULATOR)
                    {
                        if (data.tSimulatorInteractData != null && data.tSimulatorInteractData.sAdrPackageName == rsp.sPackageName)
                        {
                            if (rsp.eGameState == GameState.Reserved)
                            {
                                data.tSimulatorInteractData.bIsReserve = true;
                            }
                            else if (rsp.eGameState == GameState.Reserve)
                            {
                                data.tSimulatorInteractData.bIsReserve = false;
                            }
                            else if (rsp.eGameState == GameState.FailedDownload)
                            {
                                data.tSimulatorInteractData.iPostStatus = 1;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Loads the order plugin if needed, then creates its recommend card view inside the given
        /// grid once, guarded by _hasAccompanyCardPage. It then passes both tAccompanyMaster as the
        /// refresh data and the created view to the plugin through SetBusData. When parent is null
        /// the plugin is still loaded, but nothing is shown.
        /// </summary>
        public async void LoadRecommendCardView(Grid parent)
        {
            try
            {
                if (orderEntryPlugin == null)
                {
                    // Plugin loading runs on the TaskService.OneTask scheduler and is awaited, so
                    // later steps only run once the load attempt has finished.
                    await Task.Factory.StartNew(LoadOrderModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }

                if (parent == null)
                {
                    return;
                }
                AccompanyCards = parent;
                // CreateElement adds a visual element to the grid, so it has to run on the UI
                // thread. The SetBusData below runs only after that UI work has completed.
                await InvokeOnUIAsync2(() =>
                {
                    try
                    {
                        if (!_hasAccompanyCardPage)
                        {
                            _hasAccompanyCardPage = true;
                            Dictionary<string, object> cfg = new Dictionary<string, object>();
                            cfg.Add("RecommendCardView", null);
                            _recommendMasterCardView = orderEntryPlugin.CreateElement(AccompanyCards.Children, cfg);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });

                Dictionary<string, object> cfg1 = new Dictionary<string, object>();
                cfg1.Add("RefreshCardView", tAccompanyMaster);
                cfg1.Add("RecommendCardView", _recommendMasterCardView);
                orderEntryPlugin.SetBusData(cfg1);


            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Loads the order module DLL through PluginService under _orderPluginLock. A failed load
        /// is logged and leaves orderEntryPlugin as it was.
        /// </summary>
        private void LoadOrderModule()
        {
            try
            {
                lock (_orderPluginLock)
                {
                    orderEntryPlugin = PluginService.Instance.LoadPlugin("Zenterix.OrderModule.dll");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Asks the order plugin for its list view and moves that view into GuruItemsLayout on the
        /// UI thread. The call to place the view is not awaited, so this method may return before
        /// the view appears.
        /// </summary>
        public async void LoadGuruItemsLayout(Grid GuruItemsLayout)
        {
            Dictionary<string, object> cfg;

            try
            {
                if (orderEntryPlugin == null)
                {
                    await Task.Factory.StartNew(LoadOrderModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }

                cfg = new Dictionary<string, object>();
                cfg.Add("GuruListView", 1);
                InvokeOnUIAsync(() =>
                {
                    try
                    {
                        FrameworkElement view = orderEntryPlugin.CreateElement(null, cfg);
                        // The plugin may return an element that is already attached to another
                        // grid. A WPF element can only have one parent, so it is detached before
                        // being added here.
                        if (view.Parent != null)
                        {
                            if (view.Parent is Grid grid)
                            {
                                grid.Children.Remove(view);
                            }
                        }

                        if (view.Parent == null)
                        {
                            GuruItemsLayout.Children.Add(view);
                        }
                        else if (view.Parent != GuruItemsLayout)
                        {
                            if (view.Parent is Grid grid)
                            {
                                grid.Children.Remove(view);
                            }
                            GuruItemsLayout.Children.Add(view);
                        }
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.ToString());
                    }
                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Refreshes the accompany recommend card on a background task, but only after
        /// LoadRecommendCardView has created the page. If the grid has been emptied, the view is
        /// created again on the UI thread before the new card is sent to the plugin.
        /// </summary>
        public void UpdateRecommendCardView(MasterRecommendCard card)
        {
            try
            {
                _ = Task.Run(async () =>
                {
                    if (!_hasAccompanyCardPage)
                    {
                        return;
                    }
                    if (orderEntryPlugin == null)
                    {
                        await Task.Factory.StartNew(LoadOrderModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                    }

                    if (orderEntryPlugin != null)
                    {
                        Dictionary<string, object> cfg = new Dictionary<string, object>();

                        await InvokeOnUIAsync2(() =>
                        {
                            try
                            {
                                if (AccompanyCards.Children.Count == 0)
                                {

                                    cfg.Add("RecommendCardView", null);
                                    _recommendMasterCardView = orderEntryPlugin.CreateElement(AccompanyCards.Children, cfg);
                                }
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                        });

                        // The UI step may already have added the RecommendCardView key. Assigning
                        // through the indexer sets it either way, where a second Add would throw
                        // for a duplicate key.
                        cfg.Add("RefreshCardView", card);
                        cfg["RecommendCardView"] = _recommendMasterCardView;
                        orderEntryPlugin.SetBusData(cfg);
                    }

                });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// Banner type shown in the view; changes go through SetProperty.
        /// </summary>
        public int BannerType
        {
            get => _bannerType;
            set => SetProperty(ref _bannerType, value);
        }

        /// <summary>
        /// Plain auto-property; unlike the properties around it, setting it does not go through
        /// SetProperty.
        /// </summary>
        public long BannerGameId { get; set; }

        public double BannerHeight
        {
            get => _bannerHeight;
            set => SetProperty(ref _bannerHeight, value);
        }

        public double InfoHeight
        {
            get => _infoHeight;
            set => SetProperty(ref _infoHeight, value);
        }

        /// <summary>
        /// Game modules the banner cycles through. BannerPageChangeByTimer uses each item's Index
        /// as its position in this list.
        /// </summary>
        public ObservableCollection<GameModuleInfo> GameModuleList
        {
            get =>_gameModuleList;
            set
            {
                SetProperty(ref _gameModuleList, value);
            }

        }

        public GameModuleInfo SelectedGameModule
        {
            get { return _selectedGameModule; }
            set
            {
                SetProperty(ref _selectedGameModule, value);
            }
        }

        /// <summary>
        /// Makes info the only selected module: all modules are cleared first, then info is marked.
        /// If info is null, the clearing has already happened when the exception is caught, so no
        /// module is left selected.
        /// </summary>
        public void BannerPageChange(GameModuleInfo info)
        {
            try
            {
                foreach (var item in GameModuleList)
                {
                    item.IsSelected = false;
                }
                SelectedGameModule = info;

                SelectedGameModule.IsSelected = true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Moves the banner to the next module and wraps at the end. With 3 modules and the
        /// selected one at Index 2, the next index 3 wraps to 0; with nothing selected it starts at
        /// 0. An empty list makes the index access throw, and that exception is caught and logged.
        /// </summary>
        public void BannerPageChangeByTimer()
        {
            try
            {
                int index = 0;
                if (SelectedGameModule != null)
                {
                    index = SelectedGameModule.Index + 1;
                }
                if (index >= GameModuleList.Count)
                {
                    index = 0;
                }
                GameModuleInfo info = GameModuleList[index];
                if (info == null)
                {
                    LogHelper.LogError("info is null.");
                    return;
                }
                BannerPageChange(info);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region DiamondLayout

        /// <summary>
        /// Positions used to lay out the diamond area; changes go through SetProperty.
        /// </summary>
        public ObservableCollection<DiamondPosition> DiamondPositions
        {
            get => _diamondPositions;
            set => SetProperty(ref _diamondPositions, value);
        }

        /// <summary>
        /// 游戏滑窗的总宽度
        /// </summary>
        public double DiamondWidth
        {
            get => _diamondWidth;
            set => SetProperty(ref _diamondWidth, value);
        }

        /// <summary>
        /// 游戏item的高度
        /// </summary>
        public double DiamondItemHeight
        {
            get => _diamondItemHeight;
            set => SetProperty(ref _diamondItemHeight, value);
        }

        /// <summary>
        /// 游戏item的实际高度
        /// </summary>
        public double DiamondItemActualHeight
        {
            get => _diamondItemActualHeight;
            set => SetProperty(ref _diamondItemActualHeight, value);
        }

        /// <summary>
        /// 游戏item的宽度
        /// </summary>
        public double DiamondItemWidth
        {
            get => _diamondItemWidth;
            set => SetProperty(ref _diamondItemWidth, value);
        }

        /// <summary>
        /// 钻石底板中各个节点的标题文字字体大小
        /// </summary>
        public int DiamondTitleFontSize
        {
            get => _diamondTitleFontSize;
            set => SetProperty(ref _diamondTitleFontSize, value);
        }
        #endregion

        #region 切换游戏按钮

        /// <summary>
        /// 是否展示切换游戏按钮
        /// </summary>
        public bool IsShowGameBtn
        {
            get => _isShowGameBtn;
            set => SetProperty(ref _isShowGameBtn, value);
        }
        #endregion
    }
}
