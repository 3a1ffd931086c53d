/*
 * Backs a match page with three data sets fetched over HTTP from one domain: room tags, a paged
 * list of live games, and up to five days of match schedules. DoRefresh runs on the UI thread,
 * either when called directly or when a refresh message arrives after the page is loaded. It
 * resets paging state through Cleanup and issues the three requests, whose callbacks parse nested
 * JSON through GetJsonElementDataString and publish results to the bound collections via
 * DispatcherHelper. The live list is filled with a first page, then grown by IncreaseLiveAsync,
 * which drains a pending buffer in batches of 20 and fetches the next page when the buffer runs
 * short. The schedule strip shows a window of vALLScheduleList sized from the view's width and
 * moved by the left and right commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Windows;
using Zenterix.MatchContainer.UI;
using Zenterix.MatchContainer.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.MatchContainer.ViewModel
{
    /// <summary>
    /// One shared instance, obtained through Instance(); the constructor is private, so all pages
    /// and views share the same lists and paging state.
    /// </summary>
    public class CompetitionViewModel : ViewModelBase
    {
        #region 单例模式
        /// <summary>
        /// Created lazily by Instance() and read without the lock once it is set.
        /// </summary>
        public static CompetitionViewModel _instance = null; 
        private static object LockInstance = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under LockInstance stops two threads that both saw null from each
        /// constructing one.
        /// </summary>
        public static CompetitionViewModel Instance()
        {

            if ( _instance == null ) 
            { 
                lock ( LockInstance ) 
                { 
                    if ( _instance == null ) 
                    { 
                        _instance = new CompetitionViewModel(); 
                    } 
                } 
            } 
            return _instance; 
        } 
        #endregion

        #region Property相关

        /// <summary>
        /// Views that host the schedule strip and the live list; they may stay null, so every call
        /// on them here goes through ?. .
        /// </summary>
        public MathScribeOwnDraw _mathScribeCtrl;
        public MathListOwnDraw _mathListCtrl;

        /// <summary>
        /// 域名,
        /// </summary>
        private string _sNetReqDomain = "http://www.live.example";

        /// <summary>
        /// 房间tag列表
        /// </summary>
        private ObservableCollection<MatchListTagInfo> _vMatchTagList = new ObservableCollection<MatchListTagInfo>();
        /// <summary>
        /// Replaced as a whole by OnRequestMatchListTagsFinish on the UI thread, so the setter's
        /// change notification is what updates the tag bar.
        /// </summary>
        public ObservableCollection<MatchListTagInfo> vMatchTagList
        {
            get { return _vMatchTagList; }
            set
            {
                Set(() => this.vMatchTagList, ref _vMatchTagList, value);
            }
        }

        private ObservableCollection<LiveGameInfo> _vLiveGameList = new ObservableCollection<LiveGameInfo>();
        /// <summary>
        /// Replaced wholesale by the first-page callback; later pages and the pending buffer are
        /// then appended to it item by item on the UI thread.
        /// </summary>
        public ObservableCollection<LiveGameInfo> vLiveGameList
        {
            get { return _vLiveGameList; }
            set
            {
                Set(() => this.vLiveGameList, ref _vLiveGameList, value);
            }
        }


        private bool _bIsLoading = true;
        /// <summary>
        /// Starts true so the page shows loading before the first response; DoRefresh sets it, and
        /// every exit path of OnRequestFirstPageLiveGameListFinish clears it.
        /// </summary>
        public bool bIsLoading
        {
            set
            {
                Set(() => this.bIsLoading, ref _bIsLoading, value);
            }
            get
            {
                return _bIsLoading;
            }
        }

        #endregion

        #region 游戏直播展示

       
        /// <summary>
        /// 当前选择的tag
        /// </summary>
        private string _sCurrentTagId = "";

        /// <summary>
        /// 当前已经加载到第几页
        /// </summary>
        private int _iCurrentPage = 1;

        /// <summary>
        /// 已经取到了数据准备插入到vLiveGameList里显示的列表
        /// </summary>
        private List<LiveGameInfo> _vWaitForInsertLiveList = new List<LiveGameInfo>();

        /// <summary>
        /// 每次最多插入的直播项数
        /// </summary>
        private static int kMaxInsertCountOneTime = 20;

        /// <summary>
        /// 直播列表宽度
        /// </summary>
        private int _iGameLiveListPanelWidth;
        
        
        /// <summary>
        /// 直播封面最小宽度
        /// </summary>
        public int iGameLiveItemMinWidth = 240;

        /// <summary>
        /// 直播封面最大宽度
        /// </summary>
        public int iGameLiveItemMaxWidth = 320;


        private int _iGameShowControlWidth = 240;
        /// <summary>
        /// Width of one live card, recomputed by AdjustGameLiveListItemShowWidthByListWidth; its
        /// default equals iGameLiveItemMinWidth until the first layout pass.
        /// </summary>
        public int iGameShowControlWidth
        {
            set
            {
                // MVVM Light's Set raises PropertyChanged only when the new value differs, so
                // repeated layout passes with the same result do not re-render.
                Set(() => this.iGameShowControlWidth, ref _iGameShowControlWidth, value);
            }
            get
            {
                return _iGameShowControlWidth;
            }
        }


        private int _iGameShowControlHeight = 208;
        /// <summary>
        /// Recomputed as image height plus the top and bottom inner margins plus 58 for the text
        /// area.
        /// </summary>
        public int iGameShowControlHeight
        {
            set
            {
                Set(() => this.iGameShowControlHeight, ref _iGameShowControlHeight, value);
            }
            get
            {
                return _iGameShowControlHeight;
            }
        }

        private int _iGameShowControlImageHeight = 135;
        /// <summary>
        /// Keeps a 16:9 ratio to the card width minus the horizontal inner margins.
        /// </summary>
        public int iGameShowControlImageHeight
        {
            set
            {
                Set(() => this.iGameShowControlImageHeight, ref _iGameShowControlImageHeight, value);
            }
            get
            {
                return _iGameShowControlImageHeight;
            }
        }

        /// <summary>
        /// 每个子项距离上下左右的间距
        /// </summary>
        private Thickness _GameShowControlInnerMargin = new Thickness(7);
        /// <summary>
        /// Both the horizontal and vertical sides of this margin feed the card size math, so
        /// changing it also changes how many columns fit.
        /// </summary>
        public Thickness GameShowControlInnerMargin
        {
            set
            {
                Set(() => this.GameShowControlInnerMargin, ref _GameShowControlInnerMargin, value);
            }
            get
            {
                return _GameShowControlInnerMargin;
            }
        }


        private Thickness _SchedulCtrlMargin = new Thickness(15, 16, 15, 0);

        public Thickness SchedulCtrlMargin
        {
            set
            {
                Set(() => this.SchedulCtrlMargin, ref _SchedulCtrlMargin, value);
            }
            get
            {
                return _SchedulCtrlMargin;
            }
        }

        //左边距离
        private Thickness _GameLivePanelMargin = new Thickness(10, 16, 0, 0) ; 
        public Thickness GameLivePanelMargin
        {
            set
            {
                Set(() => this.GameLivePanelMargin, ref _GameLivePanelMargin, value);
            }
            get
            {
                return _GameLivePanelMargin;
            }
        }
        #endregion

        #region 今日赛程

        /// <summary>
        /// 所有已经加载的直播项集合
        /// </summary>
        private List<ScheduleInfo> vALLScheduleList = new List<ScheduleInfo>();

        private ObservableCollection<ScheduleInfo> _vShowScheduleList = new ObservableCollection<ScheduleInfo>();
        /// <summary>
        /// The slice of vALLScheduleList currently visible; rebuilt by AdjustShowScheduleItemList
        /// and swapped in on the UI thread.
        /// </summary>
        public ObservableCollection<ScheduleInfo> vShowScheduleList
        {
            get { return _vShowScheduleList; }
            set
            {
                Set(() => this.vShowScheduleList, ref _vShowScheduleList, value);
            }
        }
        

        /// <summary>
        /// 日期赛程列表
        /// </summary>
        private ObservableCollection<DailyScheduleItemInfo> _vDaliyScheduleList = new ObservableCollection<DailyScheduleItemInfo>();
        /// <summary>
        /// Day tabs built by OnRequestScheduleListFinish, one per day that has at least one
        /// schedule item.
        /// </summary>
        public ObservableCollection<DailyScheduleItemInfo> vDaliyScheduleList
        {
            get { return _vDaliyScheduleList; }
            set
            {
                Set(() => this.vDaliyScheduleList, ref _vDaliyScheduleList, value);
            }
        }

        private int _iItemScheduleWidth = 310;
        /// <summary>
        /// Set by AjustScheduleShowCount so the shown items fill the strip evenly, capped at 500.
        /// </summary>
        public int iScheduleItemWidth
        {
            get { return _iItemScheduleWidth; }
            set
            {
                Set(() => this.iScheduleItemWidth, ref _iItemScheduleWidth, value);
            }
        }
        

        private bool _bShowScheduleLeftBtn = false;
        /// <summary>
        /// Derived in AdjustShowScheduleItemList: left shows when the window does not start at
        /// index 0, right when items remain past the window.
        /// </summary>
        public bool bShowScheduleLeftBtn
        {
            get { return _bShowScheduleLeftBtn; }
            set
            {
                Set(() => this.bShowScheduleLeftBtn, ref _bShowScheduleLeftBtn, value);
            }
        }

        private bool _bShowScheduleRightBtn = false;
        public bool bShowScheduleRightBtn
        {
            get { return _bShowScheduleRightBtn; }
            set
            {
                Set(() => this.bShowScheduleRightBtn, ref _bShowScheduleRightBtn, value);
            }
        }
        #endregion
	
        #region 构造相关

        /// <summary>
        /// Registers the refresh handler first; any exception during setup is swallowed, which
        /// leaves the production domain in place.
        /// </summary>
        private CompetitionViewModel()
        {
            try
            {
                InitializeAction();

                // Every URL in this class is built from _sNetReqDomain, so test environments send
                // all requests to the separate test host.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                    _sNetReqDomain = "http://test.www.live.example";
            }
            catch
            { }

        }
        /// <summary>
        /// Resets paging state for both lists so responses after a refresh start from page 1 and
        /// index 0; vLiveGameList and vMatchTagList are not cleared here but replaced later by the
        /// request callbacks.
        /// </summary>
        public override void Cleanup()
        {
            try
            {
                //重置参数，防止意外的问题产生
                _iCurrentScheduleItemIndex = 0;
                _iScheduleListMaxCount = 0;
                _iScheduleListShowCount = 0;
                // vALLScheduleList may refer to the same List object as a day item's
                // vScheduleList, so this Clear empties that list too.
                vALLScheduleList.Clear();

                // Dropping the pending buffer stops IncreaseLiveAsync from appending items that
                // belong to the previous tag.
                _vWaitForInsertLiveList.Clear();
                _sCurrentTagId = "";
                // Page 1 means the next FetchNextPageLives asks for page 2.
                _iCurrentPage = 1;

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // Cleared on the UI thread; AdjustShowScheduleItemList later swaps in a
                        // new collection rather than refilling this one.
                        vShowScheduleList.Clear();
                        vDaliyScheduleList.Clear();
                    }
                    catch
                    { }
                });
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Subscribes to the bus refresh message; the handler does nothing until bLoaded is set, so
        /// refreshes before the page is shown are ignored.
        /// </summary>
        private void InitializeAction()
        {
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPage.Refresh), (m) =>
            {
                try
                {
                    if (!bLoaded)
                        return;

                    DoRefresh();
                }
                catch (Exception )
                {
                }
            });
        }

        /// <summary>
        /// Supplied by the view to scroll the page back to the top; invoked only if set.
        /// </summary>
        public Action ScrollToHomeAction { get; internal set; }
        /// <summary>
        /// Gate for the refresh message; set from outside this class.
        /// </summary>
        public bool bLoaded { get; set; } = false;
        /// <summary>
        /// All steps run inside one UI-thread dispatch in this order: mark loading, scroll home,
        /// reset state, then issue the schedule, tag and first-page requests, so the callbacks
        /// write into freshly reset state.
        /// </summary>
        public void DoRefresh()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        bIsLoading = true;
                        ScrollToHomeAction?.Invoke();
                        Cleanup();
                        RequestScheduleList();
                        RequestMatchListTags();
                        // An empty tag id adds no tagId parameter, giving the unfiltered list that
                        // the 全部 tag also selects.
                        RequestFirstPageLiveGameListByTagId("");
                    }
                    catch
                    { }
                });
            }
            catch
            { }
           
        }
        
        #endregion

        #region 直播展示代码
        /// <summary>
        /// 当列表的宽度发生变化的时候就调用这个方法
        /// </summary>
        /// <param name="iListWidth"></param>
        public void AdjustGameLiveListItemShowWidthByListWidth(int iListWidth)
        {
            try
            {
                // Non-positive widths are ignored, keeping the last good panel width.
                if (iListWidth <= 0)
                    return;

                // Stored even when the list is empty so OnRequestFirstPageLiveGameListFinish can
                // redo the layout with it once items arrive.
                _iGameLiveListPanelWidth = iListWidth;
                // With no items there is no count to clamp columns against, so the sizes keep
                // their previous values.
                if (vLiveGameList.Count <= 0)
                    return;

                //计算左右边距 带来的总宽度变化
                int iMarginHori = (int)GameShowControlInnerMargin.Left + (int)GameShowControlInnerMargin.Right;
                int iMarginVert = (int)GameShowControlInnerMargin.Top + (int)GameShowControlInnerMargin.Bottom;
                // Each column needs the minimum card width plus both horizontal margins.
                int iMinItemWidth = iGameLiveItemMinWidth + iMarginHori;

                //每行显示的项数
                int iColumCount = _iGameLiveListPanelWidth / iMinItemWidth;

                // A panel narrower than one minimum card still gets one column.
                if (iColumCount <= 0)
                    iColumCount = 1;

                // With fewer items than columns the cards widen to fill the row, up to the maximum
                // below.
                if (iColumCount > vLiveGameList.Count)
                    iColumCount = vLiveGameList.Count;

                // Example with the default 7 margins: panel 1000, min card 240+14=254, columns
                // 1000/254=3, width 1000/3=333 capped to 320, image (320-14)*9/16=172, card height
                // 172+14+58=244.
                iGameShowControlWidth = _iGameLiveListPanelWidth / iColumCount;
                if (iGameShowControlWidth > iGameLiveItemMaxWidth)
                    iGameShowControlWidth = iGameLiveItemMaxWidth;

                // Image height is taken from the card width inside its margins, then scaled to
                // 16:9 on the next line.
                double iNewImageHeight = (iGameShowControlWidth - iMarginHori);// 不考虑边框宽度
                iNewImageHeight = iNewImageHeight * 9 / 16;//设定窗口大小
                iGameShowControlImageHeight = (int)iNewImageHeight;
                // 58 is the fixed height added for the text under the image.
                iGameShowControlHeight = iGameShowControlImageHeight + iMarginVert + 58; //加上文字高度

            }
            catch
            { }
        }
        /// <summary>
        /// 切换比赛列表
        /// </summary>
        RelayCommand<object> _ChangeMatchTagCommand;
        /// <summary>
        /// Loads page 1 for the chosen tag; the current tag and page change only when that response
        /// arrives, with the tag handed through objCallback.
        /// </summary>
        public RelayCommand<object> ChangeMatchTagCommand
        {
            get
            {
                return _ChangeMatchTagCommand
                    ?? (_ChangeMatchTagCommand = new RelayCommand<object>
                    ((obj) =>
                   {
                       if (obj == null)
                           return;

                       MatchListTagInfo tagItemInfo = obj as MatchListTagInfo;
                       if (tagItemInfo == null)
                           return;

                       RequestFirstPageLiveGameListByTagId(tagItemInfo.sTagId);
                       // Click reporting covers only the first four tags: index 0 is the 全部 entry,
                       // and 1 to 3 report as Tag1 to Tag3; tags at positions 4 and 5 switch the
                       // list without an event.
                       if (tagItemInfo.iIndex >= 0 && tagItemInfo.iIndex < 4)
                       {
                           ClickEvent eventReport = new ClickEvent();
                           if (tagItemInfo.iIndex == 0)
                               eventReport.sEventKey = ("Audience/Match/AllMatch/All");
                           else
                               eventReport.sEventKey = ("Audience/Match/AllMatch/Tag" + tagItemInfo.iIndex.ToString());
                           Zenterix.MessageBus.CommImpl.Impl.PostMessage(eventReport);
                       }
                   }));
            }
        }

        /// <summary>
        /// 点击进入频道
        /// </summary>
        RelayCommand<object> _LiveGameCommand;
        /// <summary>
        /// Switches to the clicked live room using the presenter, channel and sub channel ids
        /// parsed in GetLiveGameItemByJsonObject, then posts a click event.
        /// </summary>
        public RelayCommand<object> LiveGameCommand
        {
            get
            {
                return _LiveGameCommand
                    ?? (_LiveGameCommand = new RelayCommand<object>
                    ((obj) =>
                   {
                       if (obj == null)
                           return;

                       LiveGameInfo itemInfo = obj as LiveGameInfo;
                       if (itemInfo == null)
                           return;

                       global::MsgBus.CenterInfo.Instance().SwitchRoom(itemInfo.lPresenterId, itemInfo.lChannelId, itemInfo.lSubChannelId, "");
                       Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = ("Audience/Match/AllMatch/List") });
                   }));
            }
        }

        /// <summary>
        /// Grows the live list: moves up to 20 buffered items into vLiveGameList on the UI thread,
        /// and when fewer than 20 were available also requests the next page. With 25 buffered, 20
        /// move and 5 stay; with 5 buffered, all 5 move and page _iCurrentPage+1 is fetched.
        /// </summary>
        public void IncreaseLiveAsync()
        {
            try
            {
                int iCount = _vWaitForInsertLiveList.Count;
                if (iCount > kMaxInsertCountOneTime)
                    iCount = kMaxInsertCountOneTime;


                if (iCount > 0)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            // Each pass takes the head of the buffer, so items keep server order;
                            // iCount was fixed when the work was queued, and ElementAtOrDefault
                            // yields null rather than throwing if the buffer has emptied in the
                            // meantime.
                            for (int i = 0; i < iCount; ++i)
                            {
                                LiveGameInfo tempInfo = null;
                                tempInfo = _vWaitForInsertLiveList.ElementAtOrDefault(0);
                                _vWaitForInsertLiveList.Remove(tempInfo);
                                if (tempInfo != null)
                                    vLiveGameList.Add(tempInfo);
                            }
                        }
                        catch
                        { }
                    });

                }

                if (iCount < kMaxInsertCountOneTime)
                {
                    FetchNextPageLives();
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Requests page _iCurrentPage+1 for the current tag; the tag and page number are captured
        /// now so the callback can tell whether its response is still wanted.
        /// </summary>
        private void FetchNextPageLives()
        {
            try
            {
                string sTagId = _sCurrentTagId;
                int iNextPage = _iCurrentPage + 1;

                HttpGetReq reqItem = new HttpGetReq();
                reqItem.sUrl = _sNetReqDomain + "/cache.php?m=InternationMatchApi&do=getMatchLiveListByPage";
                reqItem.sUrl += "&page=" + iNextPage.ToString();
                // An empty tag id leaves the filter off, matching the unfiltered first page.
                if( sTagId.Length >0)
                    reqItem.sUrl += "&tagId=" + sTagId;
                reqItem.actCallback = (sResponse, callbackObk) =>
                    {
                        try
                        {
              
                            if (sResponse.Length <= 0)
                                return;


                            // Drop the response if the tag changed after it was requested.
                            if (sTagId != _sCurrentTagId)
                                return;

                            // Drop it if another response already advanced the page, so
                            // overlapping fetches do not append the same page twice.
                            if ((_iCurrentPage + 1) != iNextPage)
                                return;

                            string sDispContet = " ";
                            // Expected shape: status equal to 200, and data holding an object
                            // whose datas member is an array of live items; each nested level
                            // comes back as JSON text from GetJsonElementDataString and is parsed
                            // again.
                            JObject JsonObj = (JObject)JsonConvert.DeserializeObject(sResponse);
                            if (!GetJsonElementDataString(JsonObj, "status", ref sDispContet))
                                return;
                            if (sDispContet.CompareTo("200") != 0)
                                return;

                            if (!GetJsonElementDataString(JsonObj, "data", ref sDispContet))
                                return;
                            JObject JsonDataObj = (JObject)JsonConvert.DeserializeObject(sDispContet);
                            if (JsonDataObj == null)
                                return;
                            if (!GetJsonElementDataString(JsonDataObj, "datas", ref sDispContet))
                                return;
                          
                            List<LiveGameInfo> vTempList = new List<LiveGameInfo>();
                            JArray jsonarray = JArray.Parse(sDispContet);
                            for (var i = 0; i < jsonarray.Count; i++)
                            {
                               
                                JObject jsonTempObj = (JObject)jsonarray[i];
                                if (jsonTempObj != null)
                                {
                                    LiveGameInfo itemInfo = GetLiveGameItemByJsonObject(jsonTempObj);
                                    if (itemInfo != null)
                                    {
                                        // Only the first 20 parsed items go straight to the list;
                                        // the rest wait in _vWaitForInsertLiveList for later
                                        // IncreaseLiveAsync calls, so 35 items give 20 now and 15
                                        // buffered.
                                        if (vTempList.Count >= kMaxInsertCountOneTime)
                                            _vWaitForInsertLiveList.Add(itemInfo);
                                        else
                                            vTempList.Add(itemInfo);
                                    }
                                }
                            }

                            // A page with no usable items leaves _iCurrentPage unchanged, so the
                            // same page is asked for on the next fetch.
                            if (vTempList.Count <= 0)
                                return;


                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    for (int i = 0; i < vTempList.Count; ++i)
                                    {
                                        vLiveGameList.Add(vTempList[i]);
                                    }
                                    LiveGameInfo.UpdateDict();
                                }
                                catch
                                { }
                            });

                            // Advanced only after a usable page; the staleness checks above
                            // compare against this value.
                            _iCurrentPage = iNextPage;
                        }
                        catch
                        { }
                    };
                Zenterix.MessageBus.NetImpl.Impl.HttpGetRequest(reqItem);
            }
            catch
            {
              
            }
        }
       
        /// <summary>
        /// Fetches the tag bar; OnRequestMatchListTagsFinish builds and publishes it.
        /// </summary>
        private void RequestMatchListTags()
        {
            HttpGetReq reqItem = new HttpGetReq();
            reqItem.sUrl = _sNetReqDomain  + "/cache.php?m=InternationMatchApi&do=getMatchListTags";
            reqItem.actCallback = OnRequestMatchListTagsFinish;
            Zenterix.MessageBus.NetImpl.Impl.HttpGetRequest(reqItem);
        }
        /// <summary>
        /// Always requests page 1; sTagId travels as objCallback so the callback records which tag
        /// the shown list belongs to.
        /// </summary>
        private void RequestFirstPageLiveGameListByTagId(string sTagId)
        {
            HttpGetReq reqItem = new HttpGetReq();
            reqItem.sUrl = _sNetReqDomain + "/cache.php?m=InternationMatchApi&do=getMatchLiveListByPage&page=1";
            if (sTagId.Length > 0)
                reqItem.sUrl += "&tagId=" + sTagId;

            reqItem.actCallback = OnRequestFirstPageLiveGameListFinish;
            reqItem.objCallback = sTagId;
            Zenterix.MessageBus.NetImpl.Impl.HttpGetRequest(reqItem);

        }

        /// <summary>
        /// Parses the tag array after the status check and puts a fixed 全部 entry first, with an
        /// empty id, checked and without a divider.
        /// </summary>
        private void OnRequestMatchListTagsFinish(string sResponse, object objCallback)
        {
            if (sResponse.Length <= 0)
                return;

            string sDispContet = " ";
            try
            {

                JObject JsonObj = (JObject)JsonConvert.DeserializeObject(sResponse);
                if (!GetJsonElementDataString(JsonObj, "status", ref sDispContet))
                    return;
                if (sDispContet.CompareTo("200") != 0)
                    return;

                if (!GetJsonElementDataString(JsonObj, "data", ref sDispContet))
                    return;

                ObservableCollection<MatchListTagInfo> vTempList = new ObservableCollection<MatchListTagInfo>();
                MatchListTagInfo itemAdd = new MatchListTagInfo();
                itemAdd.sTagId = "";
                itemAdd.sTagName = "全部";
                itemAdd.bIsChecked = true;
                itemAdd.bShowLine = false;
                itemAdd.iIndex = 0;
                vTempList.Add(itemAdd);

                JArray jsonCards = JArray.Parse(sDispContet);
                for (var i = 0; i < jsonCards.Count; i++)
                {
                    // Caps the bar at six entries, 全部 plus the first five parsed tags; entries
                    // that fail to parse take no slot.
                    if (vTempList.Count >= 6)
                        break;

                    JObject jsonCard = (JObject)jsonCards[i];
                    if (jsonCard != null)
                    {
                        MatchListTagInfo itemInfo = GetMatchListTagInfoItemByJsonObject(jsonCard);
                        if (itemInfo != null)
                        {
                            // iIndex is the tag's position in the bar, starting at 1 after 全部;
                            // ChangeMatchTagCommand uses it for click reporting.
                            itemInfo.iIndex = vTempList.Count;
                            vTempList.Add(itemInfo);
                        }
                    }
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vMatchTagList = vTempList;
                    }
                    catch
                    { }
                });

                // Reset to the unfiltered list, which is the tag checked in the new bar.
                _sCurrentTagId = "";
                _iCurrentPage = 1;

            }
            catch
            { }
        }
        /// <summary>
        /// Every early return and the catch clear bIsLoading, so a failed or malformed response
        /// still ends the loading state.
        /// </summary>
        private void OnRequestFirstPageLiveGameListFinish(string sResponse, object objCallback)
        {
            if (sResponse.Length <= 0)
            {
                bIsLoading = false;
                return;
            }
                

            string sDispContet = " ";
            try
            {
               
                JObject JsonObj = (JObject)JsonConvert.DeserializeObject(sResponse);
                if (!GetJsonElementDataString(JsonObj, "status", ref sDispContet))
                {
                    bIsLoading = false;
                    return;
                }
                if (sDispContet.CompareTo("200") != 0)
                {
                    bIsLoading = false;
                    return;
                }

                if (!GetJsonElementDataString(JsonObj, "data", ref sDispContet))
                {
                    bIsLoading = false;
                    return;
                }
                JObject JsonDataObj = (JObject)JsonConvert.DeserializeObject(sDispContet);
                if (JsonDataObj == null)
                {
                    bIsLoading = false;
                    return;
                }
                if (!GetJsonElementDataString(JsonDataObj, "datas", ref sDispContet))
                {
                    bIsLoading = false;
                    return;
                }


                ObservableCollection<LiveGameInfo> vTempList = new ObservableCollection<LiveGameInfo>();

                // Buffered items from the previous tag or page are discarded because the whole
                // list is being replaced.
                _vWaitForInsertLiveList.Clear();

                JArray jsonCards = JArray.Parse(sDispContet);
                // Unlike later pages, the first page is not split into batches of 20; every item
                // goes in at once.
                for (var i = 0; i < jsonCards.Count; i++)
                {

                    JObject jsonCard = (JObject)jsonCards[i];
                    if (jsonCard != null)
                    {
                        LiveGameInfo itemInfo = GetLiveGameItemByJsonObject(jsonCard);
                        vTempList.Add(itemInfo);
                    }
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The collection is swapped rather than cleared and refilled, so the view
                        // is notified once; the list control then updates its width.
                        vLiveGameList = vTempList;
                        _mathListCtrl?.UpdataWidth();

                    }
                    catch
                    { }
                });

                // Page 1 and the requested tag become the baseline that FetchNextPageLives builds
                // on.
                _iCurrentPage = 1;

                if (objCallback != null)
                    _sCurrentTagId = objCallback.ToString();

                // Redo card sizing with the last known panel width; it returns early if no width
                // was ever reported.
                AdjustGameLiveListItemShowWidthByListWidth(_iGameLiveListPanelWidth);
                bIsLoading = false;
            }
            catch
            {
                bIsLoading = false;
            }
        }
        /// <summary>
        /// Missing name or tId keep their defaults; returns null only on null input or an
        /// exception.
        /// </summary>
        private MatchListTagInfo GetMatchListTagInfoItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
                return null;
            try
            {
                string sData = "";

                MatchListTagInfo itemInfo = new MatchListTagInfo();
                if (GetJsonElementDataString(JsObj, "name", ref sData))
                    itemInfo.sTagName = sData;

                if (GetJsonElementDataString(JsObj, "tId", ref sData))
                    itemInfo.sTagId = sData;
                return itemInfo;
            }
            catch
            { }
            return null;
        }
        private LiveGameInfo GetLiveGameItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
                return null;

            try
            {
                string sData = "";

                LiveGameInfo itemInfo = new LiveGameInfo();
                //==========read ============================
                if (GetJsonElementDataString(JsObj, "avatar180", ref sData))
                    itemInfo.sAvatarUrl = sData;

                if (GetJsonElementDataString(JsObj, "screenshot", ref sData))
                    itemInfo.sVideoCaptureUrl = sData;

                if (GetJsonElementDataString(JsObj, "nick", ref sData))
                    itemInfo.sNick = sData;

                // totalCount keeps its raw text and also a shortened display form from
                // GetAudienceCountShowString.
                if (GetJsonElementDataString(JsObj, "totalCount", ref sData))
                {
                    itemInfo.sOrginalAudienceCount = sData;

                    itemInfo.sAudienceCount = GetAudienceCountShowString(sData);
                }

                if (GetJsonElementDataString(JsObj, "introduction", ref sData))
                    itemInfo.sLiveDesc = sData;

                // Ids that do not parse as long become 0 through GetLongVauleByString.
                if (GetJsonElementDataString(JsObj, "uid", ref sData))
                    itemInfo.lPresenterId = GetLongVauleByString(sData);

                if (GetJsonElementDataString(JsObj, "channel", ref sData))
                    itemInfo.lChannelId = GetLongVauleByString(sData);
                if (GetJsonElementDataString(JsObj, "liveChannel", ref sData))
                    itemInfo.lSubChannelId = GetLongVauleByString(sData);

                // These flags are true only for the exact text 1.
                if (GetJsonElementDataString(JsObj, "isGaming", ref sData))
                    itemInfo.bShowGamingIcon = sData.CompareTo("1") == 0 ? true : false;

                bool bIsBluRay = false;
                if (GetJsonElementDataString(JsObj, "isBluRay", ref sData))
                    bIsBluRay = sData.CompareTo("1") == 0 ? true : false;

                if (GetJsonElementDataString(JsObj, "bluRayMBitRate", ref sData))
                    itemInfo.sBlueRayMBitRate = sData;

                // The Blu-ray badge needs both the flag and a non-empty bitrate; its text is 蓝光
                // followed by the bitrate.
                itemInfo.bShowBlueRay = (bIsBluRay && itemInfo.sBlueRayMBitRate.Length > 0);
                if (itemInfo.bShowBlueRay)
                    itemInfo.sBlueRayText = "蓝光" + itemInfo.sBlueRayMBitRate;

                if (GetJsonElementDataString(JsObj, "recommendTagName", ref sData))
                    itemInfo.sRecommendTag = sData;

                // The recommend tag is hidden whenever the gaming icon is shown, so the two badges
                // never appear together.
                itemInfo.bShowRecommendTag = !itemInfo.bShowGamingIcon && (itemInfo.sRecommendTag.Length > 0);
                return itemInfo;
            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// Counts above 9999 are shown in units of 万 (10,000) with one decimal, rounded by adding
        /// 500 first: 12345 becomes 12845 and shows 1.2万, 19600 becomes 20100 and shows 2万 since
        /// the decimal is 0. 9999 stays as is, zero or negative gives 0, and unparseable text is
        /// returned unchanged.
        /// </summary>
        private string GetAudienceCountShowString(string sCount)
        {
            try
            {
                long lCount = long.Parse(sCount);
                if (lCount <= 0)
                    return "0";

                if (lCount > 9999)
                {

                    long lNewCount = lCount + 500;//四舍五入的
                    long lShowWan = lNewCount / 10000;
                    // The digit after the point is the thousands place of the rounded value.
                    long lShowQian = ( lNewCount %10000)/ 1000;
                    if (lShowQian > 0)
                        return String.Format("{0}.{1}万", lShowWan, lShowQian);
                    else
                        return lShowWan.ToString() + "万";
                }

                return (sCount);
            }
            catch
            {
            }
            return sCount;
        }
        /// <summary>
        /// Returns 0 for any text long.Parse rejects, including empty and out-of-range strings.
        /// </summary>
        private long GetLongVauleByString(string sLongValue)
        {
            try
            {
                return long.Parse(sLongValue);
            }
            catch { }
            return 0;
        }

        #endregion


        #region 赛程展示代码

        /// <summary>
        /// 前后翻页的时候每次翻动几个
        /// </summary>
        int _iScheduleListMaxCount = 0;
        /// <summary>
        /// 当前显示的条数
        /// </summary>
        int _iScheduleListShowCount = 0;
        /// <summary>
        /// 赛程总宽度
        /// </summary>
        int _iScheduleListWidth = 0;
        /// <summary>
        /// 列表改变的时候，要调整当前的显示子项列表数量，这里要调整，子项的尺寸和数量
        /// </summary>
        /// <param name="iListWidth"></param>
        public void AjustScheduleShowCountOnListWidthChange(int iListWidth)
        {
            try
            {
                // Width must be positive, so callers passing _iScheduleListWidth before the view
                // has reported a width do nothing.
                if (iListWidth <= 0)
                    return;

                _iScheduleListWidth = iListWidth;

                // With no schedules the visible list is emptied and the rows refreshed; the item
                // width keeps its previous value.
                if (vALLScheduleList.Count <= 0)
                {
                    _iScheduleListShowCount = 0;

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            this.vShowScheduleList.Clear();
                            _mathScribeCtrl?.UpdataRow();
                        }
                        catch
                        { }
                    });
                    return;
                }

                // Each item reserves kItemLeftMargin on both sides, and the strip loses the same
                // total at its edges.
                int iItemLeftMarginTotal = kItemLeftMargin * 2;
                int iMinItemWidth = kItemMinWidth + iItemLeftMarginTotal;

                int iShowWidth = iListWidth - iItemLeftMarginTotal;
               
                // Example: width 1000 gives show width 980, min item 310+20=330, and 980/330=2
                // items; at least one is always shown.
                _iScheduleListMaxCount = (iShowWidth / iMinItemWidth);
                if (_iScheduleListMaxCount <= 0)
                    _iScheduleListMaxCount = 1;

                AjustScheduleShowCount();
            }
            catch
            {
            }

        }

        /// <summary>
        /// 根据当前页更新对应的赛程列表
        /// </summary>
        private void AdjustShowScheduleItemList()
        {

            ObservableCollection<ScheduleInfo> vTempList = new ObservableCollection<ScheduleInfo>();
            // Clamp the start so the window never runs past the end: with 7 items, 3 shown and a
            // start of 6, the start becomes 4 and items 4 to 6 are shown.
            if (((_iCurrentScheduleItemIndex + _iScheduleListShowCount) > vALLScheduleList.Count))
                _iCurrentScheduleItemIndex = vALLScheduleList.Count - _iScheduleListShowCount;

            for (int i = 0; i < _iScheduleListShowCount; ++i)
            {
                vTempList.Add(vALLScheduleList[i + _iCurrentScheduleItemIndex]);
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    vShowScheduleList = vTempList;
                    _mathScribeCtrl?.UpdataRow();
                }
                catch
                { }
            });

          

            // Left shows when the window starts after 0; right shows while index plus shown count
            // is at most Count-1, meaning at least one item lies beyond the window.
            bShowScheduleLeftBtn = _iCurrentScheduleItemIndex > 0;
            bShowScheduleRightBtn = _iCurrentScheduleItemIndex + (_iScheduleListShowCount) <= vALLScheduleList.Count - 1;
        }

        /// <summary>
        /// 获取了所有的数据以后，仅限于第一次使用，设置子项列表的宽度
        /// </summary>
        void AjustScheduleShowCount()
        {

            //计算任何情况下的列表宽
            if (vALLScheduleList.Count > _iScheduleListMaxCount)
            {
                // Shows the max count when more items exist than fit, otherwise all of them; this
                // is never 0 because the caller returns on an empty list and the max is at least
                // 1.
                _iScheduleListShowCount = _iScheduleListMaxCount;
            }
            else
            {
                _iScheduleListShowCount = vALLScheduleList.Count;
            }

            // The window is rebuilt before the width so both use the new show count.
            AdjustShowScheduleItemList();

            //计算最大的item宽度
            int iItemLeftMarginTotal = kItemLeftMargin * 2;
            int iShowWidth = _iScheduleListWidth - iItemLeftMarginTotal;
            // Example: strip 1000 with 2 items shown gives (1000-20)/2 - 20 = 470; wider results
            // are capped at 500.
            iScheduleItemWidth = iShowWidth / _iScheduleListShowCount - iItemLeftMarginTotal;
            if (iScheduleItemWidth > 500)
                iScheduleItemWidth = 500;


        }

        /// <summary>
        /// 左边翻页
        /// </summary>
        RelayCommand _scheduleLeftButtonCommand;
        /// <summary>
        /// Moves back one full window and stops at 0, so a start of 4 with 3 shown goes to 1.
        /// </summary>
        public RelayCommand ScheduleLeftButtonCommand
        {
            get
            {
                return _scheduleLeftButtonCommand
                    ?? (_scheduleLeftButtonCommand = new RelayCommand
                    (() =>
                    {
                        _iCurrentScheduleItemIndex -= _iScheduleListShowCount;
                        if (_iCurrentScheduleItemIndex < 0)
                            _iCurrentScheduleItemIndex = 0;

                        AdjustShowScheduleItemList();
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = ("Audience/Match/Schedule/Previous") });
                    }));
            }
        }

        /// <summary>
        /// 右边翻页
        /// </summary>
        RelayCommand _scheduleRightButtonCommand;
        /// <summary>
        /// Moves forward one full window; overshoot is clamped here and again in
        /// AdjustShowScheduleItemList, so 7 items with 3 shown go from 0 to 3, then to 4.
        /// </summary>
        public RelayCommand ScheduleRightButtonCommand
        {
            get
            {
                return _scheduleRightButtonCommand
                    ?? (_scheduleRightButtonCommand = new RelayCommand
                    (() =>
                    {
                        _iCurrentScheduleItemIndex += _iScheduleListShowCount;
                        if (_iCurrentScheduleItemIndex >= vALLScheduleList.Count)
                            _iCurrentScheduleItemIndex = (vALLScheduleList.Count - _iScheduleListShowCount);

                        AdjustShowScheduleItemList();
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = ("Audience/Match/Schedule/Next") });
                    }));
            }
        }

        /// <summary>
        /// 点击切换日期
        /// </summary>
        RelayCommand<object> _ChangeDailyScheduleCommand;
        /// <summary>
        /// Switches the strip to the chosen day's list, restarts at index 0 and recomputes the
        /// window with the last known width.
        /// </summary>
        public RelayCommand<object> ChangeDailyScheduleCommand
        {
            get
            {
                return _ChangeDailyScheduleCommand
                    ?? (_ChangeDailyScheduleCommand = new RelayCommand<object>
                    ((obj) =>
                   {
                       if (obj == null)
                           return;

                       DailyScheduleItemInfo itemInfo = obj as DailyScheduleItemInfo;
                       if (itemInfo == null || itemInfo.vScheduleList == null)
                           return;

                       // The day item and vALLScheduleList now share one List object.
                       vALLScheduleList = itemInfo.vScheduleList;
                       _iCurrentScheduleItemIndex = 0;
                       AjustScheduleShowCountOnListWidthChange(_iScheduleListWidth);

                       // iIndex runs 1 to 5 from the day offset set in
                       // OnRequestScheduleListFinish; each value maps to its own event key, and
                       // any other value leaves the key empty so nothing is posted.
                       if (itemInfo.iIndex > 0 && itemInfo.iIndex < 6)
                       {
                           ClickEvent eventReport = new ClickEvent();
                           eventReport.sEventKey = "";
                           switch (itemInfo.iIndex)
                           {
                               case 1:
                                   eventReport.sEventKey = ("Audience/Match/Schedule/Today");
                                   break;
                               case 2:
                                   eventReport.sEventKey = ("Audience/Match/Schedule/Tomorrow");
                                   break;
                               case 3:
                                   eventReport.sEventKey = ("Audience/Match/Schedule/Third");
                                   break;
                               case 4:
                                   eventReport.sEventKey = ("Audience/Match/Schedule/Forth");
                                   break;
                               case 5:
                                   eventReport.sEventKey = ("Audience/Match/Schedule/Five");
                                   break;
                           }
                           if (eventReport.sEventKey.Length > 0)
                           {
                               Zenterix.MessageBus.CommImpl.Impl.PostMessage(eventReport);
                           }
                       }

                   }));
            }
        }

        #endregion

        #region 跳转到比赛

        /// <summary>
        /// 切换到指定的主播的直播间
        /// </summary>
        /// <param name="lPid"></param>
        public void ShowLiveByPresentUid(long lPid)
        {
            try
            {
                // Non-positive ids are ignored; the switch is made by presenter id alone, with
                // both channel ids passed as 0.
                if ( lPid <= 0)
                    return;

                global::MsgBus.CenterInfo.Instance().SwitchRoom(lPid, 0, 0, "");
            }
            catch
            { }
        }
        #endregion

        #region 赛程缩略展示


        /// <summary>
        ///列表项的最小宽度值和左右间距
        /// </summary>
        private static int kItemLeftMargin = 10;
        /// <summary>
        /// Minimum schedule item width used by AjustScheduleShowCountOnListWidthChange;
        /// kItemLeftMargin is added on each side of it.
        /// </summary>
        private static int kItemMinWidth = 310;

        /// <summary>
        /// 赛程项类型
        /// </summary>
        public enum ScheduleItemType
        {
            /// <summary>
            /// Set by GetScheduleInfoByJsonObject: kIsVs only for type 1 with exactly two teams,
            /// kIsZenterixCustom for every other accepted item.
            /// </summary>
            kIsVs,
            kIsZenterixCustom
        }
        /// <summary>
        /// 赛程项基础信息
        /// </summary>
        public class ScheduleInfo
        {
            public ScheduleItemType eItemType { get; set; }

            /// <summary>
            /// 战队标签
            /// </summary>
            public string sTitle { get; set; } = "";
            /// <summary>
            /// 战队头像
            /// </summary>
            public string sTeamAAvatar { get; set; } = "";
            /// <summary>
            /// 战队名字
            /// </summary>
            public string sTeamAName { get; set; } = "";

            public string sTeamBAvatar { get; set; } = "";
            public string sTeamBName { get; set; } = "";
            
            public string sStartTimeForShow { get; set; } ="";
            /// <summary>
            /// Start time in seconds since the Unix epoch as sent by the server; sStartTimeForShow
            /// holds its local H:mm form.
            /// </summary>
            public int iStartTime { get; set; }

            public string sMatchName { get; set; } = "";
            public string sMatchAvatar { get; set; } = "";
            public string sMatchStatus { get; set; }= "";

            /// <summary>
            /// Presenter id from liveUid, 0 when missing or unparseable.
            /// </summary>
            public long lPresenterId { get; set; }
        }

        /// <summary>
        /// 日期信息
        /// </summary>
        public class DailyScheduleItemInfo: GalaSoft.MvvmLight.ViewModelBase
        {
            /// <summary>
            /// 时间标签列表
            /// </summary>
            public string sTitle { get; set; }= "";

            /// <summary>
            /// 是否选中
            /// </summary>
            private bool _bIsChecked = false;
            /// <summary>
            /// Raises change notification so the tab's checked state updates in the view; this
            /// class sets it only on the first tab.
            /// </summary>
            public bool bIsChecked
            {
                set
                {
                    Set(() => this.bIsChecked, ref _bIsChecked, value);
                }
                get
                {
                    return _bIsChecked;
                }
            }

            /// <summary>
            /// 是否显示分割线
            /// </summary>
             private bool _bShowLine = true;
            public bool bShowLine
            {
                set
                {
                    Set(() => this.bShowLine, ref _bShowLine, value);
                }
                get
                {
                    return _bShowLine;
                }
            }
            /// <summary>
            /// Day offset plus one, 1 for today through 5; used for click reporting.
            /// </summary>
            public int iIndex { get; set; }
            /// <summary>
            /// 赛程列表
            /// </summary>
            public List<ScheduleInfo> vScheduleList { get; set; } = new List<ScheduleInfo>();
        }

        /// <summary>
        /// 比赛列表标签
        /// </summary>
        public class MatchListTagInfo : GalaSoft.MvvmLight.ViewModelBase
        {
            /// <summary>
            /// 房间标签ID
            /// </summary>
            public string sTagId = "";

            /// <summary>
            /// 房间标签名称
            /// </summary>
            public string sTagName { get; set; } = "";

            /// <summary>
            /// 是否选中
            /// </summary>
            private bool _bIsChecked = false;
            public bool bIsChecked
            {
                set
                {
                    Set(() => this.bIsChecked, ref _bIsChecked, value);
                }
                get
                {
                    return _bIsChecked;
                }
            }

            /// <summary>
            /// 是否显示分割线
            /// </summary>
            private bool _bShowLine = true;
            public bool bShowLine
            {
                set
                {
                    Set(() => this.bShowLine, ref _bShowLine, value);
                }
                get
                {
                    return _bShowLine;
                }
            }

            /// <summary>
            /// Position in the tag bar, 0 for 全部.
            /// </summary>
            public int iIndex { get; set; }
        }

        //*******************Util function
        private string GetScheduleShowStartTime(int iTime)
        {
            try
            {
                // Non-positive times, including startTime values that failed to parse, show as
                // 0:00.
                if (iTime <= 0)
                    return "0:00";

                // The seconds are added to the Unix epoch and the result is converted to local
                // time, treating it as UTC.
                DateTime dtBase = new System.DateTime(1970, 1, 1);
                DateTime dtLocal = dtBase.AddSeconds(iTime);
                dtLocal = TimeZone.CurrentTimeZone.ToLocalTime(dtLocal);

                int iHour = dtLocal.Hour;
                int iMine = dtLocal.Minute;

                // Hour without padding, minutes as two digits, so 9 h 5 min gives 9:05.
                return String.Format("{0}:{1:D2}", iHour, iMine);

            }
            catch
            { }
            return "0:00";
        }


        /// <summary>
        /// Start of the visible schedule window in vALLScheduleList; reset to 0 on cleanup, on new
        /// data and on day switches.
        /// </summary>
        int _iCurrentScheduleItemIndex = 0;
        #endregion

        #region 后台接口
        /// <summary>
        /// 请求赛程列表
        /// </summary>
        private void RequestScheduleList()
        {
            HttpGetReq reqItem = new HttpGetReq();
            reqItem.sUrl = _sNetReqDomain  + "/cache.php?m=InternationMatchApi&do=getMatchListSchedules";
            reqItem.actCallback = OnRequestScheduleListFinish;
            Zenterix.MessageBus.NetImpl.Impl.HttpGetRequest(reqItem);
        }

        /// <summary>
        /// 返回赛程列表
        /// </summary>
        /// <param name="sResponse"></param>
        /// <param name="objCallback"></param>
        private void OnRequestScheduleListFinish(string sResponse, object objCallback)
        {
            if (sResponse.Length <= 0)
                return;

            string sDispContet = " ";
            try
            {

                // Expected shape: status 200, and data holding an object whose dateSchedules
                // member is an object keyed by local date as yyyyMMdd, each value an array of
                // schedule items.
                JObject JsonObj = (JObject)JsonConvert.DeserializeObject(sResponse);
                if (!GetJsonElementDataString(JsonObj, "status", ref sDispContet))
                    return;
                if (sDispContet.CompareTo("200") != 0)
                    return;
                if (!GetJsonElementDataString(JsonObj, "data", ref sDispContet))
                    return;
                
                //data
                JObject JsonDataObj = (JObject)JsonConvert.DeserializeObject(sDispContet);
                if (JsonDataObj == null)
                    return;
                if (!GetJsonElementDataString(JsonDataObj, "dateSchedules", ref sDispContet))
                    return;


                //dateSchedules 是一个实际的json结果
                JObject JsschedulesObj = (JObject)JsonConvert.DeserializeObject(sDispContet);
                if (JsonDataObj == null)
                    return;

                ObservableCollection<DailyScheduleItemInfo> vTempList = new ObservableCollection<DailyScheduleItemInfo>();

                // Looks up today and the next four days by local date key; days missing from the
                // response or with no parseable items get no tab, so there can be fewer than five.
                for (int iIndexDays = 0; iIndexDays < 5; ++iIndexDays)
                {
                    DateTime dtTempLocal = DateTime.Now.AddDays(iIndexDays);
                    string sKeyTemp = dtTempLocal.ToString("yyyyMMdd");

                    if (GetJsonElementDataString(JsschedulesObj, sKeyTemp, ref sDispContet))
                    {
                        DailyScheduleItemInfo tempInfo = GetDailyScheduleItemByJsonListString(sDispContet);
                        if (tempInfo != null && tempInfo.vScheduleList.Count != 0)
                        {
                            string sShowTitle = dtTempLocal.ToString("MM-dd");
                            // Titles are 今天, 明天 and 后天 for the first three offsets, otherwise the
                            // MM-dd date.
                            if (iIndexDays == 0)
                                sShowTitle = "今天";
                            else if (iIndexDays == 1)
                                sShowTitle = "明天";
                            else if (iIndexDays == 2)
                                sShowTitle = "后天";
                            tempInfo.sTitle = sShowTitle;
                            tempInfo.iIndex = iIndexDays + 1;
                            vTempList.Add(tempInfo);
                        }
                        		
                    }
                }


                if (vTempList.Count > 0)
                {
                    // The first tab present is selected and loses its divider, and its list
                    // becomes the schedule source.
                    vTempList[0].bIsChecked = true;
                    vTempList[0].bShowLine = false;
                    vALLScheduleList = vTempList[0].vScheduleList;
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vDaliyScheduleList = vTempList;
                        }
                        catch
                        { }
                    });
                    
                }
                else
                {
                    // No days: empty the source so the strip clears in the width pass below.
                    vALLScheduleList.Clear();
                   
                }



                
                _iCurrentScheduleItemIndex = 0;
                // Recompute the window with the last known width; before the view reports a width
                // this does nothing.
                AjustScheduleShowCountOnListWidthChange(_iScheduleListWidth);
            }
            catch (Exception )
            { }
        }

        /// <summary>
        /// 解析出一个赛程选项
        /// </summary>
        /// <param name="sDataString"></param>
        /// <returns></returns>
        private DailyScheduleItemInfo GetDailyScheduleItemByJsonListString(string sDataString)
        {
            // Never returns null: a parse error leaves the day with the items read so far,
            // possibly none, and the caller skips days that are empty.
            DailyScheduleItemInfo itemDaily = new DailyScheduleItemInfo();
            try
            {
                JArray jsonScheduleNodes = JArray.Parse(sDataString);
                for (var i = 0; i < jsonScheduleNodes.Count; i++)
                {
                    JObject jsonScheduleNode = (JObject)jsonScheduleNodes[i];
                    if (jsonScheduleNode != null)
                    {
                        ScheduleInfo itemInfo = GetScheduleInfoByJsonObject(jsonScheduleNode);
                        if (itemInfo != null)
                            itemDaily.vScheduleList.Add(itemInfo);
                    }
                }
            }
            catch
            { }
            return itemDaily;
        }

        /// <summary>
        /// 解析出一个赛程选项
        /// </summary>
        /// <param name="JsObj"></param>
        /// <returns></returns>
        private ScheduleInfo GetScheduleInfoByJsonObject(JObject JsObj)
        {
            // Items without a type, or with a type other than 1 or 2, return null and are dropped
            // from the day.
            if (JsObj == null)
                return null;

            try
            {
                string sData = "";

                ScheduleInfo itemInfo = new ScheduleInfo();

                //==========read ============================
                long lTeamCount = 0;
                // teamNum stays 0 when missing, which makes a type 1 item custom rather than
                // versus.
                if (GetJsonElementDataString(JsObj, "teamNum", ref sData))
                    lTeamCount = GetLongVauleByString(sData);

                //取类型
                if (!GetJsonElementDataString(JsObj, "type", ref sData))
                    return null;

             

                if (sData.CompareTo("1") == (0))
                {
                    if (lTeamCount == 2)
                        itemInfo.eItemType = ScheduleItemType.kIsVs;
                    else
                        itemInfo.eItemType = ScheduleItemType.kIsZenterixCustom;
                }
                else if (sData.CompareTo("2") == (0))
                {
                    itemInfo.eItemType = ScheduleItemType.kIsZenterixCustom;
                }
                else
                {
                    return null;
                }

                if (GetJsonElementDataString(JsObj, "startTime", ref sData))
                {
                    int iTime = 0;
                    // An unparseable startTime leaves iStartTime at its default and shows 0:00.
                    if (int.TryParse(sData, out iTime))
                        itemInfo.iStartTime = iTime;
                    itemInfo.sStartTimeForShow = GetScheduleShowStartTime(iTime);
                }

                if (GetJsonElementDataString(JsObj, "title", ref sData))
                    itemInfo.sTitle = sData;

                if (GetJsonElementDataString(JsObj, "teamAAvatar", ref sData))
                    itemInfo.sTeamAAvatar = sData;

                if (GetJsonElementDataString(JsObj, "teamAName", ref sData))
                    itemInfo.sTeamAName = sData;

                if (GetJsonElementDataString(JsObj, "teamBAvatar", ref sData))
                    itemInfo.sTeamBAvatar = sData;

                if (GetJsonElementDataString(JsObj, "teamBName", ref sData))
                    itemInfo.sTeamBName = sData;

                if (GetJsonElementDataString(JsObj, "name", ref sData))
                    itemInfo.sMatchName = sData;

                if (GetJsonElementDataString(JsObj, "matchStatus", ref sData))
                    itemInfo.sMatchStatus = sData;

                if (GetJsonElementDataString(JsObj, "profileAvatar180", ref sData))
                    itemInfo.sMatchAvatar = sData;


                if (GetJsonElementDataString(JsObj, "liveUid", ref sData))
                    itemInfo.lPresenterId = GetLongVauleByString(sData);

                return itemInfo;
            }
            catch
            { }
            return null;
        }
        #endregion


        #region 工具方法
        /// <summary>
        /// 从一个json对象里读取一个数据并返回
        /// </summary>
        /// <param name="JsObj">要解析的Json对象</param>
        /// <param name="sElementName">对象中包含的元素名</param>
        /// <param name="sDataString">返回元素对应的数据</param>
        /// <returns></returns>
        private bool GetJsonElementDataString(JObject JsObj, string sElementName, ref string sDataString)
        {
            // Cleared first, so on any false return the caller sees an empty string rather than
            // the previous value.
            sDataString = "";

            try
            {
                if (JsObj == null)
                    return false;

                // GetValue with only a name matches it exactly, including case.
                JToken jsonToken = JsObj.GetValue(sElementName);
                if (jsonToken == null)
                    return false;

                // For a string value ToString gives the text without quotes, and for an object or
                // array it gives JSON text, which is why callers parse nested members again;
                // numbers come back as their digits, so a numeric status still matches 200.
                sDataString = jsonToken.ToString();
                return true;
            }
            catch
            { }
            return false;

        }

        #endregion
    }
}
