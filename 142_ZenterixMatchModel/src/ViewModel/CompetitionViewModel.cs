/*
 * Backs a match page with three server-fed lists: a day-by-day match schedule shown through a
 * paged window of cards, a row of category tags, and a paged grid of live rooms that grows as the
 * view asks for more. DoRefresh, called directly or on an EnterMatch message, resets state and
 * starts three background HTTP requests whose JSON replies are parsed into item objects and handed
 * to the UI thread through DispatcherHelper.InvokeOnUIAsync. Live rooms beyond a batch of twenty
 * are parked in a locked waiting list that IncreaseLiveAsync drains, fetching the next page when
 * it runs low. Card sizes for both lists are computed from widths the view reports, and the stored
 * widths are reused when new data arrives. Each request method skips overlapping runs with its own
 * flag, and nearly every step swallows exceptions, so a failure leaves the previous content in
 * place.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.MatchModel.UI;
using Zenterix.MatchModel.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Timer = System.Timers.Timer;
using Zenterix.MsgBus;
using Wup;

namespace Zenterix.MatchModel.ViewModel
{
    /// <summary>
    /// Process-wide singleton: the constructor is private, so callers go through Instance().
    /// </summary>
    public class CompetitionViewModel : ViewModelBase
    {
        /// <summary>
        /// Null until the first call to Instance(), which creates it; it is public, so code can
        /// also read it directly once created.
        /// </summary>
        public static CompetitionViewModel _instance = null;
        /// <summary>
        /// Guards only the creation of _instance; the live waiting list uses itself as its lock.
        /// </summary>
        private static object LockInstance = new object();

        /// <summary>
        /// Double-checked locking: the unlocked test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from building two
        /// instances.
        /// </summary>
        public static CompetitionViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                        _instance = new CompetitionViewModel();
                }
            }
            return _instance;
        }

        public bool bLoaded { get; set; }

        /// <summary>
        /// 滚动到顶部
        /// </summary>
        public Action ScrollToHomeAction { get; internal set; }

        /// <summary>
        /// Set by the view; after the schedule window changes, its UpdataRow is called on the UI
        /// thread, and the null-conditional call skips this while no control is set.
        /// </summary>
        public MathScribeOwnDraw _mathScribeCtrl;

        /// <summary>
        /// Set by the view; its UpdataWidth is called after a new first page of live rooms replaces
        /// vLiveGameList, and is skipped while null.
        /// </summary>
        public MathListOwnDraw _mathListCtrl;

        /// <summary>
        /// Tag row bound to the view; RequestMatchListTags replaces the whole collection on the UI
        /// thread instead of editing it, so the change notification from this setter is what
        /// refreshes the bindings.
        /// </summary>
        public ObservableCollection<MatchListTagInfo> vMatchTagList
        {
            get
            {
                return _vMatchTagList;
            }
            set
            {
                _vMatchTagList = value;
                RaisePropertyChanged("vMatchTagList");
            }
        }

        /// <summary>
        /// Live rooms shown in the grid. A first-page load swaps in a new collection, while later
        /// pages and drained waiting items are appended one by one on the UI thread.
        /// </summary>
        public ObservableCollection<LiveGameInfo> vLiveGameList
        {
            get
            {
                return _vLiveGameList;
            }
            set
            {
                _vLiveGameList = value;
                RaisePropertyChanged("vLiveGameList");
            }
        }

        private bool _bIsLoading = false;

        /// <summary>
        /// Set by DoRefresh to block a second refresh and cleared only by
        /// RequestFirstPageLiveGameListByTagId, which clears it on every success and failure path
        /// past its start check; the refresh therefore counts as finished when the live list is
        /// done, regardless of the schedule and tag requests.
        /// </summary>
        public bool bIsLoading
        {
            get
            {
                return _bIsLoading;
            }
            set
            {
                _bIsLoading = value;
                RaisePropertyChanged("bIsLoading");
            }
        }

        /// <summary>
        /// Width of one live card, recomputed by AdjustGameLiveListItemShowWidthByListWidth; starts
        /// at the 240 minimum.
        /// </summary>
        public int iGameShowControlWidth
        {
            get
            {
                return _iGameShowControlWidth;
            }
            set
            {
                _iGameShowControlWidth = value;
                RaisePropertyChanged("iGameShowControlWidth");
            }
        }

        /// <summary>
        /// Full card height: image height plus the vertical inner margins plus a fixed 58 for the
        /// area below the image.
        /// </summary>
        public int iGameShowControlHeight
        {
            get
            {
                return _iGameShowControlHeight;
            }
            set
            {
                _iGameShowControlHeight = value;
                RaisePropertyChanged("iGameShowControlHeight");
            }
        }

        /// <summary>
        /// Height of the card's 16:9 image area, derived from the card width minus the horizontal
        /// inner margins.
        /// </summary>
        public int iGameShowControlImageHeight
        {
            get
            {
                return _iGameShowControlImageHeight;
            }
            set
            {
                _iGameShowControlImageHeight = value;
                RaisePropertyChanged("iGameShowControlImageHeight");
            }
        }

        /// <summary>
        /// Inner margin of each live card; its left plus right and top plus bottom sums feed the
        /// card size calculation, so changing it changes the grid layout.
        /// </summary>
        public Thickness GameShowControlInnerMargin
        {
            get
            {
                return _GameShowControlInnerMargin;
            }
            set
            {
                _GameShowControlInnerMargin = value;
                RaisePropertyChanged("GameShowControlInnerMargin");
            }
        }

        public Thickness SchedulCtrlMargin
        {
            get
            {
                return _SchedulCtrlMargin;
            }
            set
            {
                _SchedulCtrlMargin = value;
                RaisePropertyChanged("SchedulCtrlMargin");
            }
        }

        public Thickness GameLivePanelMargin
        {
            get
            {
                return _GameLivePanelMargin;
            }
            set
            {
                _GameLivePanelMargin = value;
                RaisePropertyChanged("GameLivePanelMargin");
            }
        }

        /// <summary>
        /// Base address shared by all three HTTP endpoints; each request appends cache.php with a
        /// module and an action in the query string.
        /// </summary>
        private string _sNetReqDomain = "http://www.livematch.example";

        private ObservableCollection<MatchListTagInfo> _vMatchTagList = new ObservableCollection<MatchListTagInfo>();

        private ObservableCollection<LiveGameInfo> _vLiveGameList = new ObservableCollection<LiveGameInfo>();

        //标签Id和当前page
        private string _sCurrentTagId = "";
        /// <summary>
        /// An empty tag id stands for the all tag; the page is the last page merged into the grid,
        /// so the next fetch asks for this value plus one.
        /// </summary>
        private int _iCurrentPage = 1;

        /// <summary>
        /// Live rooms received beyond the batch limit, waiting for IncreaseLiveAsync. The list
        /// object is its own lock for every access, and the same lock is held when the first-page
        /// request switches _sCurrentTagId.
        /// </summary>
        private List<LiveGameInfo> _vWaitForInsertLiveList = new List<LiveGameInfo>();

        /// <summary>
        /// Batch size: at most this many rooms reach the grid per page fetch or per
        /// IncreaseLiveAsync call, and the rest wait in _vWaitForInsertLiveList.
        /// </summary>
        private static int kMaxInsertCountOneTime = 20;

        /// <summary>
        /// Bounds for the card width: the minimum decides how many cards fit per row, and the
        /// maximum caps how far they stretch.
        /// </summary>
        public int iGameLiveItemMinWidth = 240;
        public int iGameLiveItemMaxWidth = 320;

        private int _iGameShowControlWidth = 240;
        private int _iGameShowControlHeight = 208;
        private int _iGameShowControlImageHeight = 135;
        private Thickness _GameShowControlInnerMargin = new Thickness(7, 7, 7, 7);
        private Thickness _SchedulCtrlMargin = new Thickness(15, 16, 15, 0);
        private Thickness _GameLivePanelMargin = new Thickness(10, 16, 0, 0);

        /// <summary>
        /// Last positive width reported by the view, kept so the grid can be resized when data
        /// arrives after the resize; 0 until the view reports one.
        /// </summary>
        private int _iGameLiveListPanelWidth = 0;

        /// <summary>
        /// Private, so Instance() is the only way to get the object. Subscribing to the EnterMatch
        /// message happens here; a failure there is swallowed and leaves the instance without that
        /// trigger.
        /// </summary>
        private CompetitionViewModel()
        {
            try
            {
                InitializeAction();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Puts schedule paging and live paging back to their start state and empties the waiting
        /// list and the schedule lists. The backing fields are reset at once on the calling thread,
        /// while the bound collections are cleared on the UI thread. vALLScheduleList may be the
        /// same List object as a day tab's vScheduleList, so clearing it also empties that tab.
        /// </summary>
        public void Cleanup()
        {
            try
            {
                _iCurrentScheduleItemIndex = 0;
                _iScheduleListMaxCount = 0;
                _iScheduleListShowCount = 0;
                vALLScheduleList.Clear();
                lock (_vWaitForInsertLiveList)
                {
                    _vWaitForInsertLiveList.Clear();
                }
                _sCurrentTagId = "";
                _iCurrentPage = 1;

                // Bound collections are changed only on the UI thread; this clear runs after the
                // caller continues, so requests started right after Cleanup can finish first only
                // if they also queue to the UI thread later.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        vShowScheduleList.Clear();
                        vDaliyScheduleList.Clear();
                    }
                    catch
                    {

                    }
                    return;
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registers a handler keyed by the EnterMatch type name. A message whose iLastGameId is -1
        /// is ignored, and any other value triggers DoRefresh; a message of another type makes the
        /// cast yield null, and the resulting exception is swallowed.
        /// </summary>
        private void InitializeAction()
        {
            UIDispatcher.Instance.RegisterAsync(typeof(UPWork.EnterMatch).ToString(), (obj) =>
            {
                try
                {
                    if ((obj as UPWork.EnterMatch).iLastGameId != -1)
                    {
                        DoRefresh();
                    }
                }
                catch
                {

                }
                return;
            }, null);
        }

        /// <summary>
        /// Starts a full reload unless one is already running. bIsLoading is set and the view
        /// scrolled to the top on the calling thread; then a background task runs Cleanup before
        /// the three requests, so their results land on reset state.
        /// </summary>
        public void DoRefresh()
        {
            try
            {
                if (!bIsLoading)
                {
                    bIsLoading = true;
                    ScrollToHomeAction?.Invoke();

                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            Cleanup();
                            // Each request starts its own Task.Run, so the schedule, tag and
                            // first-page downloads run in parallel and can finish in any order.
                            RequestScheduleList();
                            RequestMatchListTags();
                            RequestFirstPageLiveGameListByTagId("");
                        }
                        catch
                        {

                        }
                        return;
                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fits as many cards per row as the minimum width allows, then stretches them to fill the
        /// row up to the maximum, and derives heights from a 16:9 image. Example with 7-pixel
        /// margins (14 each way) and a 1000-wide panel: 1000/(240+14)=3 cards, 1000/3=333 capped to
        /// 320, image (320-14)*9/16=172, card 172+14+58=244.
        /// </summary>
        public void AdjustGameLiveListItemShowWidthByListWidth(int iListWidth)
        {
            try
            {
                // Non-positive widths are ignored, so a collapsed view does not overwrite the
                // stored width.
                if (iListWidth <= 0)
                {
                    return;
                }

                _iGameLiveListPanelWidth = iListWidth;

                // With no cards the width is still stored for later, but the sizes stay as they
                // are, since the card count limits the number of columns.
                if (vLiveGameList.Count <= 0)
                {
                    return;
                }

                int iGameLiveInnerHorInterval = (int)GameShowControlInnerMargin.Left + (int)GameShowControlInnerMargin.Right;
                int iGameLiveInnerVerInterval = (int)GameShowControlInnerMargin.Top + (int)GameShowControlInnerMargin.Bottom;
                // Fixed height of the part of a card below the image.
                int iGameLiveImageBottomOtherHeight = 58;

                int iItemWidth = iGameLiveItemMinWidth + iGameLiveInnerHorInterval;
                int iItemCanShowCount = _iGameLiveListPanelWidth / iItemWidth;
                // A panel narrower than one card still gets one column.
                if (iItemCanShowCount <= 0)
                {
                    iItemCanShowCount = 1;
                }
                // With fewer cards than columns, each card takes a larger share of the row instead
                // of leaving empty columns, still within the maximum width.
                if (iItemCanShowCount > vLiveGameList.Count)
                {
                    iItemCanShowCount = vLiveGameList.Count;
                }

                iGameShowControlWidth = _iGameLiveListPanelWidth / iItemCanShowCount;

                if (iGameShowControlWidth > iGameLiveItemMaxWidth)
                {
                    iGameShowControlWidth = iGameLiveItemMaxWidth;
                }

                double dImageHeight = iGameShowControlWidth - iGameLiveInnerHorInterval;
                dImageHeight = dImageHeight * 9 / 16;

                iGameShowControlImageHeight = (int)dImageHeight;
                iGameShowControlHeight = iGameShowControlImageHeight + iGameLiveInnerVerInterval + iGameLiveImageBottomOtherHeight;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reloads the live grid from page 1 for the clicked tag; the checked state of the tags is
        /// not changed here.
        /// </summary>
        public void ChangeMatchTagCommand(object obj)
        {
            MatchListTagInfo tagInfo = obj as MatchListTagInfo;

            if (tagInfo == null)
            {
                return;
            }

            RequestFirstPageLiveGameListByTagId(tagInfo.sTagId);
        }

        /// <summary>
        /// Enters the clicked room through DispatcherProxy.SwitchRoom with the card's presenter,
        /// nick, avatar, description and game id; the game name argument is passed empty.
        /// </summary>
        public void LiveGameCommand(object obj)
        {
            LiveGameInfo gameInfo = obj as LiveGameInfo;

            if (gameInfo == null)
            {
                return;
            }

            DispatcherProxy.SwitchRoom(true, gameInfo.lPresenterId, gameInfo.sNick, gameInfo.sAvatarUrl, gameInfo.sLiveDesc, gameInfo.iGameId, "");
        }

        //加载待刷新的数据
        public void IncreaseLiveAsync()
        {
            // Moves up to twenty waiting rooms into the grid on the UI thread, then asks for the
            // next page when fewer than twenty were waiting. Example: with 25 waiting, 20 move and
            // nothing is fetched; with 5 waiting, 5 move and FetchNextPageLives starts.
            try
            {
                int iCount;
                lock (_vWaitForInsertLiveList)
                {
                    // The count is read under the lock; the UI callback then takes items one at a
                    // time from the front, each under its own lock, which keeps arrival order.
                    iCount = _vWaitForInsertLiveList.Count;
                }
                if (iCount > kMaxInsertCountOneTime)
                {
                    iCount = kMaxInsertCountOneTime;
                }

                if (iCount > 0)
                {
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            for (int i = 0; i < iCount; i++)
                            {
                                LiveGameInfo redeemInfo = null;
                                lock (_vWaitForInsertLiveList)
                                {
                                    redeemInfo = _vWaitForInsertLiveList[0];
                                    _vWaitForInsertLiveList.Remove(redeemInfo);
                                }
                                if (redeemInfo != null)
                                {
                                    vLiveGameList.Add(redeemInfo);
                                }
                            }

                        }
                        catch
                        {

                        }
                        return;
                    });
                }

                // A short batch means the buffer is nearly empty, so the next page is requested;
                // its rooms arrive through FetchNextPageLives, not through this call.
                if (iCount < kMaxInsertCountOneTime)
                {
                    FetchNextPageLives();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Skip flag, so overlapping calls do not fetch the same page twice; cleared in the finally
        /// block.
        /// </summary>
        private bool bFetchNextPageLives = false;
        /// <summary>
        /// Downloads page _iCurrentPage + 1 for the current tag on a worker thread. The first
        /// twenty rooms are appended to the grid, any more go to the waiting list, and the page
        /// counter moves on only after a usable reply.
        /// </summary>
        private void FetchNextPageLives()
        {
            try
            {
                Task.Run(() =>
                {
                    if (bFetchNextPageLives)
                    {
                        return;
                    }
                    bFetchNextPageLives = true;

                    try
                    {
                        // Tag and page are captured before the request, so the reply can be
                        // checked against state that may change while it is in flight.
                        string tagId = _sCurrentTagId;
                        int iPage = _iCurrentPage + 1;
                        string url = _sNetReqDomain + "/cache.php?m=InternationMatchApi&do=getMatchLiveListByPage";
                        url += "&page=" + iPage.ToString();
                        if (tagId.Length > 0)
                        {
                            url += "&tagId=" + tagId;
                        }

                        {
                            HttpWebRequest rq = (HttpWebRequest)HttpWebRequest.Create(url);
                            rq.Timeout = 3000;
                            StreamReader reader = new StreamReader(((HttpWebResponse)rq.GetResponse()).GetResponseStream());
                            String retString = reader.ReadToEnd();

                            // Drops the reply if the tag was switched or another fetch moved the
                            // page on in the meantime, so a slow response cannot mix in rooms of
                            // another tag or repeat a page.
                            if ((retString.Length > 0) && (tagId == _sCurrentTagId) && ((_iCurrentPage + 1) == iPage))
                            {
                                string sTempString = "";
                                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(retString);
                                // The reply must have status 200 and a data member whose text is
                                // itself JSON holding a datas array; any missing piece ends the
                                // fetch with no change.
                                if (!GetJsonElementDataString(jsonObject, "status", ref sTempString))
                                {
                                    return;
                                }

                                if (sTempString != "200")
                                {
                                    return;
                                }

                                if (!GetJsonElementDataString(jsonObject, "data", ref sTempString))
                                {
                                    return;
                                }

                                // GetJsonElementDataString returns data as JSON text, so it is
                                // parsed again to reach its members.
                                JObject jDataObject = (JObject)JsonConvert.DeserializeObject(sTempString);
                                if (jDataObject == null)
                                {
                                    return;
                                }

                                if (!GetJsonElementDataString(jDataObject, "datas", ref sTempString))
                                {
                                    return;
                                }

                                List<LiveGameInfo> vTempList = new List<LiveGameInfo>();
                                JArray jsonTempArray = JArray.Parse(sTempString);

                                for (int i = 0; i < jsonTempArray.Count; i++)
                                {
                                    JObject JsItem = (JObject)jsonTempArray[i];
                                    if (JsItem != null)
                                    {
                                        LiveGameInfo gameInfo = GetLiveGameItemByJsonObject(JsItem);
                                        if (gameInfo != null)
                                        {
                                            // Overflow past the batch size is kept only while the
                                            // tag is still current, checked under the same lock
                                            // the first-page request holds while switching tags.
                                            if (vTempList.Count >= kMaxInsertCountOneTime)
                                            {
                                                lock (_vWaitForInsertLiveList)
                                                {
                                                    if (tagId == _sCurrentTagId)
                                                    {
                                                        _vWaitForInsertLiveList.Add(gameInfo);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                vTempList.Add(gameInfo);
                                            }
                                        }
                                    }
                                }

                                // With nothing to add, the page counter stays put, so the next
                                // call asks for the same page again.
                                if (vTempList.Count <= 0)
                                {
                                    return;
                                }

                                DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    try
                                    {
                                        for (int i = 0; i < vTempList.Count; i++)
                                        {
                                            vLiveGameList.Add(vTempList[i]);
                                        }

                                        // Runs on the UI thread after this page's rooms have been
                                        // appended.
                                        LiveGameInfo.UpdateDict();
                                    }
                                    catch
                                    {

                                    }
                                    return;
                                });

                                // Moved on by the worker right after the UI append is queued, so a
                                // further fetch can start before these rooms appear.
                                _iCurrentPage = iPage;
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        bFetchNextPageLives = false;
                    }
                });
            }
            catch
            {
            }
        }

        private bool bRequestMatchListTags = false;
        /// <summary>
        /// Fetches the tags and builds the tag row: a leading 全部 (all) tag with an empty id,
        /// checked and without a divider, then server tags until six entries exist, each indexed by
        /// its position. A successful reply also puts live paging back to the all tag and page 1.
        /// </summary>
        private void RequestMatchListTags()
        {
            try
            {
                Task.Run(() =>
                {
                    if (bRequestMatchListTags)
                    {
                        return;
                    }
                    bRequestMatchListTags = true;

                    try
                    {
                        //标签数据
                        {
                            HttpWebRequest rq = (HttpWebRequest)HttpWebRequest.Create(_sNetReqDomain + "/cache.php?m=InternationMatchApi&do=getMatchListTags");
                            rq.Timeout = 3000;
                            StreamReader reader = new StreamReader(((HttpWebResponse)rq.GetResponse()).GetResponseStream());
                            String retString = reader.ReadToEnd();

                            if (retString.Length > 0)
                            {
                                string sTempString = "";
                                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(retString);
                                if (GetJsonElementDataString(jsonObject, "status", ref sTempString)
                                    && (sTempString == "200")
                                    && GetJsonElementDataString(jsonObject, "data", ref sTempString))
                                {
                                    ObservableCollection<MatchListTagInfo> vTempList = new ObservableCollection<MatchListTagInfo>();

                                    MatchListTagInfo rInfo0 = new MatchListTagInfo();
                                    rInfo0.sTagId = "";
                                    rInfo0.sTagName = "全部";
                                    rInfo0.bIsChecked = true;
                                    rInfo0.bShowLine = false;
                                    rInfo0.iIndex = 0;
                                    vTempList.Add(rInfo0);

                                    JArray jsonTempArray = JArray.Parse(sTempString);
                                    for (int i = 0; i < jsonTempArray.Count; i++)
                                    {
                                        // Caps the row at six entries, so at most five server tags
                                        // are shown after the all tag.
                                        if (vTempList.Count >= 6)
                                        {
                                            break;
                                        }

                                        JObject JsItem = (JObject)jsonTempArray[i];
                                        if (JsItem != null)
                                        {
                                            MatchListTagInfo rInfo = GetMatchListTagInfoItemByJsonObject(JsItem);
                                            if (rInfo != null)
                                            {
                                                // The index equals the entry's position in the row,
                                                // as the all tag holds position 0.
                                                rInfo.iIndex = vTempList.Count;
                                                vTempList.Add(rInfo);
                                            }
                                        }
                                    }

                                    DispatcherHelper.InvokeOnUIAsync(() =>
                                    {
                                        try
                                        {
                                            vMatchTagList = vTempList;
                                        }
                                        catch
                                        {

                                        }
                                        return;
                                    });

                                    // The new row starts on the all tag, so paging state is set
                                    // back to match it.
                                    _sCurrentTagId = "";
                                    _iCurrentPage = 1;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    bRequestMatchListTags = false;
                    return;
                });
            }
            catch
            {
            }
        }

        private bool bRequestFirstPageLiveGameListByTagId = false;
        /// <summary>
        /// Loads page 1 of live rooms for sTagId (empty for all) and replaces the grid with them.
        /// It also clears the waiting list, sets paging to this tag and page 1, re-runs card sizing
        /// with the stored panel width and clears bIsLoading.
        /// </summary>
        private void RequestFirstPageLiveGameListByTagId(string sTagId)
        {
            try
            {
                Task.Run(() =>
                {
                    if (bRequestFirstPageLiveGameListByTagId)
                    {
                        return;
                    }
                    bRequestFirstPageLiveGameListByTagId = true;

                    try
                    {
                        //赛事直播
                        {
                            string url = _sNetReqDomain + "/cache.php?m=InternationMatchApi&do=getMatchLiveListByPage&page=1";
                            if (sTagId.Length > 0)
                            {
                                url += "&tagId=" + sTagId;
                            }

                            {
                                HttpWebRequest rq = (HttpWebRequest)HttpWebRequest.Create(url);
                                rq.Timeout = 3000;
                                StreamReader reader = new StreamReader(((HttpWebResponse)rq.GetResponse()).GetResponseStream());
                                String retString = reader.ReadToEnd();

                                // Each failed step clears bIsLoading, so a later DoRefresh is not
                                // blocked, and the grid keeps its old content.
                                if (retString.Length <= 0)
                                {
                                    bIsLoading = false;
                                }
                                else
                                {
                                    string sTempString = "";
                                    JObject jsonObject = (JObject)JsonConvert.DeserializeObject(retString);
                                    if (!GetJsonElementDataString(jsonObject, "status", ref sTempString))
                                    {
                                        bIsLoading = false;
                                    }
                                    else if (sTempString != "200")
                                    {
                                        bIsLoading = false;
                                    }
                                    else if (!GetJsonElementDataString(jsonObject, "data", ref sTempString))
                                    {
                                        bIsLoading = false;
                                    }
                                    else
                                    {
                                        JObject jDataObject = (JObject)JsonConvert.DeserializeObject(sTempString);
                                        if (jDataObject == null)
                                        {
                                            bIsLoading = false;
                                        }
                                        else if (!GetJsonElementDataString(jDataObject, "datas", ref sTempString))
                                        {
                                            bIsLoading = false;
                                        }
                                        else
                                        {
                                            ObservableCollection<LiveGameInfo> vTempList = new ObservableCollection<LiveGameInfo>();
                                            // Overflow from the previous tag is dropped before
                                            // parsing, so IncreaseLiveAsync cannot append it to
                                            // the new list.
                                            lock (_vWaitForInsertLiveList)
                                            {
                                                _vWaitForInsertLiveList.Clear();
                                            }
                                            JArray jsonTempArray = JArray.Parse(sTempString);

                                            // Unlike next-page fetches, page 1 goes into the new
                                            // collection in full, with no batch limit.
                                            for (int i = 0; i < jsonTempArray.Count; i++)
                                            {
                                                JObject JsItem = (JObject)jsonTempArray[i];
                                                if (JsItem != null)
                                                {
                                                    LiveGameInfo gameInfo = GetLiveGameItemByJsonObject(JsItem);
                                                    vTempList.Add(gameInfo);
                                                }
                                            }

                                            DispatcherHelper.InvokeOnUIAsync(() =>
                                            {
                                                try
                                                {
                                                    // Swapping in the collection instead of clearing it
                                                    // raises a single change notification; UpdataWidth
                                                    // then lets the list control react.
                                                    vLiveGameList = vTempList;
                                                    _mathListCtrl?.UpdataWidth();
                                                }
                                                catch
                                                {

                                                }
                                                return;
                                            });

                                            _iCurrentPage = 1;
                                            if (sTagId != null)
                                            {
                                                // Cleared again under the lock together with the tag
                                                // switch, so overflow that a running next-page fetch
                                                // added for the old tag meanwhile is removed, and
                                                // later fetches see the new tag.
                                                lock (_vWaitForInsertLiveList)
                                                {
                                                    _vWaitForInsertLiveList.Clear();
                                                    _sCurrentTagId = sTagId.ToString();
                                                }
                                            }

                                            // Re-applies card sizing with the width stored from
                                            // the last resize, since the number of cards has
                                            // changed.
                                            AdjustGameLiveListItemShowWidthByListWidth(_iGameLiveListPanelWidth);

                                            bIsLoading = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        bIsLoading = false;
                    }

                    bRequestFirstPageLiveGameListByTagId = false;
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a tag object: name goes to sTagName and tId to sTagId; absent members keep the
        /// empty defaults.
        /// </summary>
        private MatchListTagInfo GetMatchListTagInfoItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }

            try
            {
                string sTempString = "";
                MatchListTagInfo rInfo = new MatchListTagInfo();

                //标签
                {
                    if (GetJsonElementDataString(JsObj, "name", ref sTempString))
                    {
                        rInfo.sTagName = sTempString;
                    }

                    if (GetJsonElementDataString(JsObj, "tId", ref sTempString))
                    {
                        rInfo.sTagId = sTempString;
                    }
                }

                return rInfo;
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Maps one live-room JSON object to LiveGameInfo; each member is optional, and a missing
        /// one leaves the property's default. Ids are parsed to long with 0 for bad text, and the
        /// audience count is stored both as received and in display form.
        /// </summary>
        private LiveGameInfo GetLiveGameItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }

            try
            {
                string sTempString = "";
                LiveGameInfo gameInfo = new LiveGameInfo();

                //直播
                {
                    if (GetJsonElementDataString(JsObj, "avatar180", ref sTempString))
                    {
                        gameInfo.sAvatarUrl = sTempString;
                    }

                    if (GetJsonElementDataString(JsObj, "screenshot", ref sTempString))
                    {
                        gameInfo.sVideoCaptureUrl = sTempString;
                    }

                    if (GetJsonElementDataString(JsObj, "nick", ref sTempString))
                    {
                        gameInfo.sNick = sTempString;
                    }
                    if (GetJsonElementDataString(JsObj, "totalCount", ref sTempString))
                    {
                        gameInfo.sOrginalAudienceCount = sTempString;
                        gameInfo.sAudienceCount = GetAudienceCountShowString(sTempString);
                    }
                    if (GetJsonElementDataString(JsObj, "introduction", ref sTempString))
                    {
                        gameInfo.sLiveDesc = sTempString;
                    }

                    if (GetJsonElementDataString(JsObj, "uid", ref sTempString))
                    {
                        gameInfo.lPresenterId = GetLongVauleByString(sTempString);
                    }
                    if (GetJsonElementDataString(JsObj, "channel", ref sTempString))
                    {
                        gameInfo.lChannelId = GetLongVauleByString(sTempString);
                    }
                    if (GetJsonElementDataString(JsObj, "liveChannel", ref sTempString))
                    {
                        gameInfo.lSubChannelId = GetLongVauleByString(sTempString);
                    }
                    // Only the exact text "1" counts as gaming; the recommend badge below is shown
                    // only when the gaming icon is not.
                    if (GetJsonElementDataString(JsObj, "isGaming", ref sTempString))
                    {
                        gameInfo.bShowGamingIcon = (sTempString == "1");
                    }


                    // The blu-ray badge needs both isBluRay equal to "1" and a non-empty bitrate;
                    // its text is 蓝光 (blu-ray) followed by the bitrate.
                    bool bIsBluRay = false;
                    if (GetJsonElementDataString(JsObj, "isBluRay", ref sTempString))
                    {
                        bIsBluRay = (sTempString == "1");
                    }

                    if (GetJsonElementDataString(JsObj, "bluRayMBitRate", ref sTempString))
                    {
                        gameInfo.sBlueRayMBitRate = sTempString;
                    }
                    gameInfo.bShowBlueRay = bIsBluRay && (gameInfo.sBlueRayMBitRate.Length > 0);
                    if (gameInfo.bShowBlueRay)
                    {
                        gameInfo.sBlueRayText = "蓝光" + gameInfo.sBlueRayMBitRate;
                    }

                    if (GetJsonElementDataString(JsObj, "recommendTagName", ref sTempString))
                    {
                        gameInfo.sRecommendTag = sTempString;
                    }
                    gameInfo.bShowRecommendTag = (!gameInfo.bShowGamingIcon) && (gameInfo.sRecommendTag.Length > 0);
                }

                return gameInfo;
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Formats an audience count: a non-positive value becomes "0", values up to 9999 are
        /// returned as given, and larger ones become units of 万 (ten thousand) with one decimal.
        /// Example: 12345+500=12845 gives 1 and 2845/1000=2, so "1.2万"; 10400 becomes 10900, whose
        /// decimal is 0, so "1万". Text that is not a number is returned unchanged.
        /// </summary>
        private string GetAudienceCountShowString(string sCount)
        {
            try
            {
                long lCount = long.Parse(sCount);
                if (lCount <= 0)
                {
                    return "0";
                }

                if (lCount > 9999)
                {
                    // Adding 500 rounds to the nearest thousand before the split into whole 万 and
                    // a tenths digit; for example, 19960 becomes 20460, shown as "2万".
                    long lTempCount = lCount + 500;
                    long lDivVaule = lTempCount / 10000;
                    long lYVaule = (lTempCount % 10000) / 1000;

                    if (lYVaule > 0)
                    {
                        return String.Format("{0}.{1}万", lDivVaule, lYVaule);
                    }

                    return lDivVaule.ToString() + "万";
                }

                return sCount;
            }
            catch
            {

            }

            return sCount;
        }

        /// <summary>
        /// Parses a long, returning 0 for null, empty, non-numeric or out-of-range text.
        /// </summary>
        private long GetLongVauleByString(string sLongValue)
        {
            try
            {
                return long.Parse(sLongValue);
            }
            catch
            {

            }
            return 0;
        }

        /// <summary>
        /// Schedule card layout: a 10-pixel margin on each side and a 310 minimum width, used to
        /// work out how many cards fit.
        /// </summary>
        private static int kItemLeftMargin = 10;
        private static int kItemMinWidth = 310;
        /// <summary>
        /// Number of schedule cards that fit in the current width; at least 1 once a width and data
        /// exist.
        /// </summary>
        private int _iScheduleListMaxCount = 0;
        /// <summary>
        /// Number of cards actually shown: the smaller of the fit count and the size of the
        /// selected day's schedule.
        /// </summary>
        private int _iScheduleListShowCount = 0;
        /// <summary>
        /// Last width reported for the schedule strip; 0 until then, which makes re-layouts after a
        /// data load return early.
        /// </summary>
        private int _iScheduleListWidth = 0;
        /// <summary>
        /// Index in vALLScheduleList of the first shown card; moved by the arrow commands and
        /// clamped so that a full window fits.
        /// </summary>
        private int _iCurrentScheduleItemIndex = 0;

        /// <summary>
        /// All schedule entries of the selected day; vShowScheduleList is the window of it that is
        /// shown. It is assigned by reference from a day tab, not copied.
        /// </summary>
        private List<ScheduleInfo> vALLScheduleList = new List<ScheduleInfo>();
        private ObservableCollection<ScheduleInfo> _vShowScheduleList = new ObservableCollection<ScheduleInfo>();

        /// <summary>
        /// Day tabs built by RequestScheduleList.
        /// </summary>
        private ObservableCollection<DailyScheduleItemInfo> _vDaliyScheduleList = new ObservableCollection<DailyScheduleItemInfo>();

        /// <summary>
        /// Width of one schedule card, recomputed by AjustScheduleShowCount and capped at 500.
        /// </summary>
        private int _iItemScheduleWidth = 310;

        private bool _bShowScheduleLeftBtn = false;
        private bool _bShowScheduleRightBtn = false;

        public ObservableCollection<ScheduleInfo> vShowScheduleList
        {
            get
            {
                return _vShowScheduleList;
            }
            set
            {
                _vShowScheduleList = value;
                RaisePropertyChanged("vShowScheduleList");
            }
        }

        public ObservableCollection<DailyScheduleItemInfo> vDaliyScheduleList
        {
            get
            {
                return _vDaliyScheduleList;
            }
            set
            {
                _vDaliyScheduleList = value;
                RaisePropertyChanged("vDaliyScheduleList");
            }
        }

        public int iScheduleItemWidth
        {
            get
            {
                return _iItemScheduleWidth;
            }
            set
            {
                _iItemScheduleWidth = value;
                RaisePropertyChanged("iScheduleItemWidth");
            }
        }

        /// <summary>
        /// True when cards exist before the current window; set by AdjustShowScheduleItemList.
        /// </summary>
        public bool bShowScheduleLeftBtn
        {
            get
            {
                return _bShowScheduleLeftBtn;
            }
            set
            {
                _bShowScheduleLeftBtn = value;
                RaisePropertyChanged("bShowScheduleLeftBtn");
            }
        }

        /// <summary>
        /// True when cards exist after the current window; set by AdjustShowScheduleItemList.
        /// </summary>
        public bool bShowScheduleRightBtn
        {
            get
            {
                return _bShowScheduleRightBtn;
            }
            set
            {
                _bShowScheduleRightBtn = value;
                RaisePropertyChanged("bShowScheduleRightBtn");
            }
        }

        /// <summary>
        /// Stores the strip width, works out how many cards fit, then rebuilds the window. Example:
        /// 1400 wide leaves 1380 after the margins, and 1380/(310+20)=4 cards. With no schedule
        /// data the shown list is emptied instead; a non-positive width changes nothing.
        /// </summary>
        public void AjustScheduleShowCountOnListWidthChange(int iListWidth)
        {
            try
            {
                if (iListWidth <= 0)
                {
                    return;
                }

                _iScheduleListWidth = iListWidth;

                // Returning here keeps AjustScheduleShowCount from dividing by a show count of
                // zero.
                if (vALLScheduleList.Count <= 0)
                {
                    _iScheduleListShowCount = 0;
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            vShowScheduleList.Clear();
                            _mathScribeCtrl?.UpdataRow();
                        }
                        catch
                        {

                        }
                        return;
                    });
                    return;
                }

                int iLeftRigthMargin = kItemLeftMargin * 2;
                int iItemOneWidth = kItemMinWidth + iLeftRigthMargin;
                int iCanAdjustWidth = iListWidth - iLeftRigthMargin;
                _iScheduleListMaxCount = iCanAdjustWidth / iItemOneWidth;

                // A strip narrower than one card still shows one card.
                if (_iScheduleListMaxCount <= 0)
                {
                    _iScheduleListMaxCount = 1;
                }
                AjustScheduleShowCount();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the visible window from _iCurrentScheduleItemIndex, publishes it on the UI
        /// thread, then sets the arrow flags. Example with 6 entries, 4 shown and start 4: 4+4
        /// exceeds 6, so the start becomes 2 and entries 2 to 5 show; left is shown since 2&gt;0,
        /// and right is hidden since 2+4 is not at most 5.
        /// </summary>
        private void AdjustShowScheduleItemList()
        {
            ObservableCollection<ScheduleInfo> vTempList = new ObservableCollection<ScheduleInfo>();
            // Pulls the start back so the window stays inside the list.
            if ((_iCurrentScheduleItemIndex + _iScheduleListShowCount) > vALLScheduleList.Count)
            {
                _iCurrentScheduleItemIndex = vALLScheduleList.Count - _iScheduleListShowCount;
            }
            for (int i = 0; i < _iScheduleListShowCount; i++)
            {
                vTempList.Add(vALLScheduleList[i + _iCurrentScheduleItemIndex]);
            }

            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    vShowScheduleList = vTempList;
                    _mathScribeCtrl?.UpdataRow();
                }
                catch
                {

                }
                return;
            });

            bShowScheduleLeftBtn = (_iCurrentScheduleItemIndex > 0);
            // Right is offered only while the window's end falls short of the last entry.
            bShowScheduleRightBtn = ((_iCurrentScheduleItemIndex + _iScheduleListShowCount) <= (vALLScheduleList.Count - 1));
        }

        /// <summary>
        /// Picks how many cards to show and their width. Example continuing with 1380 usable width
        /// and 4 shown: 1380/4-20=325; a lone card in a wide strip is held to 500.
        /// </summary>
        private void AjustScheduleShowCount()
        {
            if (vALLScheduleList.Count > _iScheduleListMaxCount)
            {
                _iScheduleListShowCount = _iScheduleListMaxCount;
            }
            else
            {
                _iScheduleListShowCount = vALLScheduleList.Count;
            }

            AdjustShowScheduleItemList();

            int iLeftRigthMargin = kItemLeftMargin * 2;
            int iCanAdjustWidth = _iScheduleListWidth - iLeftRigthMargin;
            // Each card's share of the usable width, less its own two margins.
            iScheduleItemWidth = (iCanAdjustWidth / _iScheduleListShowCount) - (iLeftRigthMargin);
            if (iScheduleItemWidth > 500)
            {
                iScheduleItemWidth = 500;
            }
        }

        /// <summary>
        /// Pages back by one window, stopping at the first entry.
        /// </summary>
        public void ScheduleLeftButtonCommand()
        {
            _iCurrentScheduleItemIndex -= _iScheduleListShowCount;

            if (_iCurrentScheduleItemIndex < 0)
            {
                _iCurrentScheduleItemIndex = 0;
            }

            AdjustShowScheduleItemList();
        }

        /// <summary>
        /// Pages forward by one window. A start past the end is pulled back, and
        /// AdjustShowScheduleItemList clamps it further so the last window is full. Example: with 6
        /// entries and 4 shown, start 0 becomes 4, then is clamped to 2.
        /// </summary>
        public void ScheduleRightButtonCommand()
        {
            _iCurrentScheduleItemIndex += _iScheduleListShowCount;

            if (_iCurrentScheduleItemIndex >= vALLScheduleList.Count)
            {
                _iCurrentScheduleItemIndex = vALLScheduleList.Count - _iScheduleListShowCount;
            }

            AdjustShowScheduleItemList();
        }

        /// <summary>
        /// Id of the newest living-info request; replies with any other id are ignored.
        /// </summary>
        private int _iLastReqId = 0;
        /// <summary>
        /// Asks the live service for presenter lPid's current room and, through
        /// OnCallLivingInfoReqAsync, switches to it; non-positive ids are ignored. The request
        /// carries the user id from CenterInfo and is packed for the getLivingInfo call of the
        /// liveui service.
        /// </summary>
        public void ShowLiveByPresentUid(long lPid)
        {
            try
            {
                if(lPid<=0)
                {
                    return;
                }

                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = CenterInfo.Instance.UserId(false);
                req.lPresenterUid = lPid;

                TafReq rq = new TafReq();
                rq.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                rq.ActOnCall = this.OnCallLivingInfoReqAsync;

                // Stored so that only the reply to this latest request is acted on.
                _iLastReqId = NetImpl.Req(rq);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles the living-info reply: stale ids, missing packets and undecodable replies are
        /// dropped, so only the latest request can switch rooms. The switch uses the presenter,
        /// nick, avatar, description, game id and game name from the reply's tNotice.
        /// </summary>
        private void OnCallLivingInfoReqAsync(UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                if (reqid != _iLastReqId)
                {
                    return;
                }
                if (pack == null)
                {
                    return;
                }

                ZENTERIX.GetLivingInfoRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(pack);
                if (rsp == null)
                {
                    return;
                }

                DispatcherProxy.SwitchRoom(true, rsp.tNotice.lPresenterUid, rsp.tNotice.sNick, rsp.tNotice.sAvatarUrl, rsp.tNotice.sLiveDesc, rsp.tNotice.iGameId, rsp.tNotice.sGameName);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Skip flag for schedule requests.
        /// </summary>
        private bool bRequestScheduleList = false;
        /// <summary>
        /// Fetches the schedule and builds up to five day tabs, from today to four days ahead,
        /// keeping only days with entries. The first kept day is selected and becomes
        /// vALLScheduleList; the card window is then reset to the start and laid out again with the
        /// stored width.
        /// </summary>
        private void RequestScheduleList()
        {
            try
            {
                Task.Run(() =>
                {
                    if (bRequestScheduleList)
                    {
                        return;
                    }
                    bRequestScheduleList = true;

                    try
                    {
                        //赛事日程数据
                        {
                            HttpWebRequest rq = (HttpWebRequest)HttpWebRequest.Create(_sNetReqDomain + "/cache.php?m=InternationMatchApi&do=getMatchListSchedules");
                            rq.Timeout = 3000;
                            StreamReader reader = new StreamReader(((HttpWebResponse)rq.GetResponse()).GetResponseStream());
                            String retString = reader.ReadToEnd();

                            if (retString.Length > 0)
                            {
                                string sTempString = "";
                                JObject jsonObject = (JObject)JsonConvert.DeserializeObject(retString);
                                if (GetJsonElementDataString(jsonObject, "status", ref sTempString)
                                    && (sTempString == "200")
                                    && GetJsonElementDataString(jsonObject, "data", ref sTempString))
                                {
                                    JObject jDataObject = (JObject)JsonConvert.DeserializeObject(sTempString);
                                    if ((jDataObject != null) && GetJsonElementDataString(jDataObject, "dateSchedules", ref sTempString))
                                    {
                                        // dateSchedules is again JSON text, parsed into an object
                                        // keyed by date.
                                        JObject jdateObject = (JObject)JsonConvert.DeserializeObject(sTempString);
                                        if (jDataObject != null)
                                        {
                                            ObservableCollection<DailyScheduleItemInfo> vTempList = new ObservableCollection<DailyScheduleItemInfo>();

                                            // Days are looked up by local-date keys in yyyyMMdd
                                            // form. The first three offsets get the titles 今天, 明天
                                            // and 后天 (today, tomorrow, the day after), later days
                                            // get MM-dd, and iIndex is the offset plus one.
                                            for (int i = 0; i < 5; i++)
                                            {
                                                DateTime dateTime = DateTime.Now.AddDays(i);
                                                string sDateKey = dateTime.ToString("yyyyMMdd");
                                                if (GetJsonElementDataString(jdateObject, sDateKey, ref sTempString))
                                                {
                                                    DailyScheduleItemInfo dailyItem = GetDailyScheduleItemByJsonListString(sTempString);
                                                    if ((dailyItem != null) && (dailyItem.vScheduleList.Count != 0))
                                                    {

                                                        string title = dateTime.ToString("MM-dd");
                                                        if (i == 0)
                                                        {
                                                            title = "今天";
                                                        }
                                                        else if (i == 1)
                                                        {
                                                            title = "明天";
                                                        }
                                                        else if (i == 2)
                                                        {
                                                            title = "后天";
                                                        }
                                                        dailyItem.sTitle = title;
                                                        dailyItem.iIndex = i + 1;
                                                        vTempList.Add(dailyItem);
                                                    }
                                                }
                                            }


                                            // The first kept tab is marked selected and drawn
                                            // without its divider, as the all tag is in the tag
                                            // row.
                                            if (vTempList.Count > 0)
                                            {
                                                vTempList[0].bIsChecked = true;
                                                vTempList[0].bShowLine = false;

                                                // Shares the tab's list, so the card source and the
                                                // selected tab hold the same entries.
                                                vALLScheduleList = vTempList[0].vScheduleList;
                                                DispatcherHelper.InvokeOnUIAsync(() =>
                                                {
                                                    try
                                                    {
                                                        vDaliyScheduleList = vTempList;
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    return;
                                                });
                                            }
                                            else
                                            {
                                                // With no day holding entries the schedule becomes
                                                // empty, and once a width is known the re-layout
                                                // below turns that into an empty shown list.
                                                vALLScheduleList.Clear();
                                            }

                                            _iCurrentScheduleItemIndex = 0;
                                            // Reuses the stored strip width; if the view has not
                                            // reported one yet, the window is built later when it
                                            // does.
                                            AjustScheduleShowCountOnListWidthChange(_iScheduleListWidth);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    bRequestScheduleList = false;
                    return;
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses a JSON array of schedule entries into one day. Entries that fail to map are
        /// skipped, and a parse failure returns the day with whatever had been added before it.
        /// </summary>
        private DailyScheduleItemInfo GetDailyScheduleItemByJsonListString(string sDataString)
        {
            DailyScheduleItemInfo Info = new DailyScheduleItemInfo();
            try
            {
                JArray jsonTempArray = JArray.Parse(sDataString);

                for (int i = 0; i < jsonTempArray.Count; i++)
                {
                    JObject JsItem = (JObject)jsonTempArray[i];
                    if (JsItem != null)
                    {
                        ScheduleInfo rInfo = GetScheduleInfoByJsonObject(JsItem);
                        if (rInfo != null)
                        {
                            Info.vScheduleList.Add(rInfo);
                        }
                    }
                }
            }
            catch
            {

            }

            return Info;
        }

        //定义团战类型
        public enum ScheduleItemType
        {
            /// <summary>
            /// Two-team match card.
            /// </summary>
            kIsVs = 0,
            /// <summary>
            /// Any other card layout, used for type 2 entries and for type 1 entries without
            /// exactly two teams.
            /// </summary>
            kIsZenterixCustom = 1
        }

        /// <summary>
        /// One entry in the tag row; bIsChecked and bShowLine notify the view, while sTagId and
        /// sTagName are set once when the entry is built.
        /// </summary>
        public class MatchListTagInfo : ViewModelBase
        {
            /// <summary>
            /// An empty id stands for the all tag and means no tagId filter is sent.
            /// </summary>
            public string sTagId = "";

            public string sTagName { get; set; } = "";

            private bool _bIsChecked;
            public bool bIsChecked
            {
                get
                {
                    return _bIsChecked;
                }
                set
                {
                    _bIsChecked = value;
                    RaisePropertyChanged("bIsChecked");
                }
            }

            private bool _bShowLine = true;

            public bool bShowLine
            {
                get
                {
                    return _bShowLine;
                }
                set
                {
                    _bShowLine = value;
                    RaisePropertyChanged("bShowLine");
                }
            }

            public int iIndex
            {
                get;
                set;
            }
        }

        /// <summary>
        /// One schedule card, filled from JSON by GetScheduleInfoByJsonObject; its properties do
        /// not raise change notifications.
        /// </summary>
        public class ScheduleInfo
        {
            public ScheduleItemType eItemType { get; set; }
            /// <summary>
            /// Start time in Unix seconds; 0 if absent or not numeric.
            /// </summary>
            public int iStartTime { get; set; }
            public long lPresenterId { get; set; }
            public string sTitle { get; set; } = "";
            public string sTeamAAvatar { get; set; } = "";
            public string sTeamAName { get; set; } = "";
            public string sTeamBAvatar { get; set; } = "";
            public string sTeamBName { get; set; } = "";
            public string sStartTimeForShow { get; set; } = "";
            public string sMatchName { get; set; } = "";
            public string sMatchAvatar { get; set; } = "";
            public string sMatchStatus { get; set; } = "";
        }

        /// <summary>
        /// One day tab holding that day's schedule entries; its selection and divider state notify
        /// the view.
        /// </summary>
        public class DailyScheduleItemInfo : ViewModelBase
        {
            public List<ScheduleInfo> vScheduleList { get; set; } = new List<ScheduleInfo>();

            public string sTitle { get; set; } = "";

            private bool _bIsChecked;
            public bool bIsChecked
            {
                get
                {
                    return _bIsChecked;
                }
                set
                {
                    _bIsChecked = value;
                    RaisePropertyChanged("bIsChecked");
                }
            }

            private bool _bShowLine = true;

            public bool bShowLine
            {
                get
                {
                    return _bShowLine;
                }
                set
                {
                    _bShowLine = value;
                    RaisePropertyChanged("bShowLine");
                }
            }

            public int iIndex
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Maps a schedule JSON object and returns null when type is missing or not 1 or 2, so the
        /// entry is dropped. Type 1 with teamNum exactly 2 becomes a two-team card; other type 1
        /// entries and all type 2 entries use the other layout.
        /// </summary>
        private ScheduleInfo GetScheduleInfoByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }

            try
            {
                string sTempString = "";
                ScheduleInfo curInfo = new ScheduleInfo();

                long lTeamNum = 0;
                if (GetJsonElementDataString(JsObj, "teamNum", ref sTempString))
                {
                    lTeamNum = GetLongVauleByString(sTempString);
                }

                if (GetJsonElementDataString(JsObj, "type", ref sTempString))
                {
                    if (sTempString == "1")
                    {
                        if (lTeamNum == 2)
                        {
                            curInfo.eItemType = ScheduleItemType.kIsVs;
                        }
                        else
                        {
                            curInfo.eItemType = ScheduleItemType.kIsZenterixCustom;
                        }
                    }
                    else if (sTempString == "2")
                    {
                        curInfo.eItemType = ScheduleItemType.kIsZenterixCustom;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

                if (GetJsonElementDataString(JsObj, "startTime", ref sTempString))
                {
                    int iTime = 0;
                    if (int.TryParse(sTempString, out iTime))
                    {
                        curInfo.iStartTime = iTime;
                    }

                    // A start time that fails to parse leaves iStartTime at 0 and is shown as
                    // 0:00.
                    curInfo.sStartTimeForShow = GetScheduleShowStartTime(iTime);
                }

                if (GetJsonElementDataString(JsObj, "title", ref sTempString))
                {
                    curInfo.sTitle = sTempString;
                }

                if (GetJsonElementDataString(JsObj, "teamAAvatar", ref sTempString))
                {
                    curInfo.sTeamAAvatar = sTempString;
                }

                if (GetJsonElementDataString(JsObj, "teamAName", ref sTempString))
                {
                    curInfo.sTeamAName = sTempString;
                }

                if (GetJsonElementDataString(JsObj, "teamBAvatar", ref sTempString))
                {
                    curInfo.sTeamBAvatar = sTempString;
                }
                if (GetJsonElementDataString(JsObj, "teamBName", ref sTempString))
                {
                    curInfo.sTeamBName = sTempString;
                }
                if (GetJsonElementDataString(JsObj, "name", ref sTempString))
                {
                    curInfo.sMatchName = sTempString;
                }

                if (GetJsonElementDataString(JsObj, "matchStatus", ref sTempString))
                {
                    curInfo.sMatchStatus = sTempString;
                }
                if (GetJsonElementDataString(JsObj, "profileAvatar180", ref sTempString))
                {
                    curInfo.sMatchAvatar = sTempString;
                }

                if (GetJsonElementDataString(JsObj, "liveUid", ref sTempString))
                {
                    // Presenter id for the card, 0 when absent or not numeric, so
                    // ShowLiveByPresentUid would ignore it.
                    curInfo.lPresenterId = GetLongVauleByString(sTempString);
                }

                return curInfo;
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Converts Unix seconds to local time shown as an unpadded hour and two-digit minutes; for
        /// example, a local time of 9:05 gives "9:05" and 21:30 gives "21:30". Zero, negative or
        /// failing input gives "0:00".
        /// </summary>
        private string GetScheduleShowStartTime(int iTime)
        {
            try
            {
                if (iTime <= 0)
                {
                    return "0:00";
                }

                DateTime iTimeDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(iTime);
                DateTime timeShowDateTime = TimeZoneInfo.ConvertTime(iTimeDateTime, TimeZoneInfo.Local);

                int iHour = timeShowDateTime.Hour;
                int iMinute = timeShowDateTime.Minute;

                return String.Format("{0}:{1:D2}", iHour, iMinute);
            }
            catch
            {

            }

            return "0:00";
        }

        /// <summary>
        /// Reads one member as text. The output is reset to empty first, so callers that reuse one
        /// buffer cannot see a previous value. A null object or an absent member returns false.
        /// Nested objects and arrays come back as JSON text, which is why callers parse data and
        /// datas again, while plain values come back without quotes, so a numeric status 200
        /// compares equal to "200".
        /// </summary>
        private bool GetJsonElementDataString(JObject JsObj, string sElementName, ref string sDataString)
        {
            sDataString = "";
            try
            {
                if (JsObj == null)
                {
                    return false;
                }

                var eleValue = JsObj.GetValue(sElementName);
                if (eleValue == null)
                {
                    return false;
                }

                sDataString = eleValue.ToString();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects a day tab: its schedule becomes the card source, the window goes back to the
        /// first card and the layout is recomputed with the stored width. The tabs' checked and
        /// divider states are not changed here.
        /// </summary>
        public void ChangeDailyScheduleCommand(object obj)
        {
            if (obj == null)
            {
                return;
            }

            DailyScheduleItemInfo dItemInfo = obj as DailyScheduleItemInfo;
            if ((dItemInfo == null) || (dItemInfo.vScheduleList == null))
            {
                return;
            }

            // Shares the tab's list rather than copying it, so clearing the card source in Cleanup
            // also empties this tab.
            vALLScheduleList = dItemInfo.vScheduleList;
            _iCurrentScheduleItemIndex = 0;
            AjustScheduleShowCountOnListWidthChange(_iScheduleListWidth);
        }
    }
}
