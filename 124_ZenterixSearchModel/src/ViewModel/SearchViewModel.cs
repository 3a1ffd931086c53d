/*
 * Runs a keyword search against the remote "liveui" service and exposes the results to a WPF view
 * as games, a short summary of presenters and live channels, a growing list of live channels, one
 * room-id match, and a paged presenter list. DoSearch schedules _search, whose network callback
 * hands the response to _updateData; that method fills new collections and swaps them into the
 * bound properties on the UI thread. SearchPresenterList sends the key that _search stored in
 * sSearchKey as its cache id, so a search has to run before any presenter page is requested.
 * IncreaseLiveData adds more live channels from the stored SearchDataRsp, and the commands pass a
 * clicked item to Zenterix.MsgBus.DispatcherProxy.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Threading.Tasks;
using System.Threading;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Helper;
using ZENTERIX;
using Wup;
using BelvaTra.Net;
using BelvaTra.Log;

namespace Zenterix.SearchModel.ViewModel
{
    public class SearchViewModel:ViewModelBase
    {
        /// <summary>
        /// Most presenters copied from a response into the summary list vSummaryPresenterInfo.
        /// </summary>
        private const int _iMaxPresentPageSize = 15;
        /// <summary>
        /// Most live channels copied into the summary list vSummarySubChannelInfo.
        /// </summary>
        private const int _iMaxLivePageSize = 6;
        private const int _iMaxPresenter = 30;
        private const int _iIncreasePresenter = 15;
        /// <summary>
        /// Number of live channels first placed in vSubChannelInfo after a search.
        /// </summary>
        private const int _iMaxLive   = 24;
        /// <summary>
        /// Most live channels IncreaseLiveData appends per call.
        /// </summary>
        private const int _iIncreaseLive= 12;
        private string _sSearchKey;
        private int _iSearchCount;
        private int _iLiveCount;
        private int _iPresenterCount;
        private int _iSelectIndex;
        private ObservableCollection<Model.RoomIdModel> _RoomIdSearchInfo = new ObservableCollection<Model.RoomIdModel>();
        private Visibility _RoomIdSearchVisible = Visibility.Collapsed;
        private ObservableCollection<ZENTERIX.SSGameInfo> _vGameInfo = new ObservableCollection<SSGameInfo>();
        private Visibility _GameInfoVisible = Visibility.Collapsed;
        private ObservableCollection<ZENTERIX.SSPresenterInfo> _vSummaryPresenterInfo = new System.Collections.ObjectModel.ObservableCollection<ZENTERIX.SSPresenterInfo>();
        private Visibility _SummaryPresenterVisible = Visibility.Collapsed;
        private ObservableCollection<ZENTERIX.LiveChannelInfo> _vSummarySubChannelInfo = new ObservableCollection<LiveChannelInfo>();
        private Visibility _SummarySubChannelVisible = Visibility.Collapsed;
        private ObservableCollection<ZENTERIX.SSPresenterInfo> _vPresenterInfo = new ObservableCollection<SSPresenterInfo>();
        private ObservableCollection<ZENTERIX.LiveChannelInfo> _vSubChannelInfo = new ObservableCollection<LiveChannelInfo>();
        private DelegateCommand _gameCmd;
        private DelegateCommand _presenterCmd;
        private DelegateCommand _liveCmd;
        private DelegateCommand _roomIdCmd;
        private DelegateCommand _PresenterPageCmd;

        private ObservableCollection<PageNumberItem> _vLeftPageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vMiddlePageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vRightPageList = new ObservableCollection<PageNumberItem>();
        /// <summary>
        /// Zero-based index of the presenter page, shared by PresenterPageCmd, SearchPresenterList
        /// and UpdatePresenterPageList.
        /// </summary>
        private int iCurrentPage;
        /// <summary>
        /// Zero-based index of the last presenter page, worked out in SearchPresenterList; it is -1
        /// when the total is 0.
        /// </summary>
        private int _iMaxPageNum;
        private bool _bShowPageLayout = false;
        /// <summary>
        /// Presenters asked for per page, and also the divisor used to count the pages.
        /// </summary>
        private const int kPageSize = 80;
        /// <summary>
        /// Set true just before each request is sent and false in the finally block of its
        /// callback.
        /// </summary>
        private bool _bLoading;

        public SearchViewModel()
        {
        } 

        /// <summary>
        /// Written by _search before its request goes out, then sent again as sCacheId by
        /// SearchPresenterList.
        /// </summary>
        public string sSearchKey { get => _sSearchKey; set => this.Set(nameof(sSearchKey), ref _sSearchKey, value); }
        public int iSearchCount { get => _iSearchCount; set => this.Set(nameof(iSearchCount), ref _iSearchCount, value); }
        public int iLiveCount { get => _iLiveCount; set => this.Set(nameof(iLiveCount), ref _iLiveCount, value); }
        public int iPresenterCount { get => _iPresenterCount; set => this.Set(nameof(iPresenterCount), ref _iPresenterCount, value); }

        /// <summary>
        /// Holds the last keyword response in full, so IncreaseLiveData can page through its live
        /// channels without a new request.
        /// </summary>
        public ZENTERIX.GetResultByKeyWordRsp SearchDataRsp { get; set;}

        public int iSelectIndex { get => _iSelectIndex; set => this.Set(nameof(iSelectIndex), ref _iSelectIndex, value); }

        public ObservableCollection<Model.RoomIdModel> RoomIdSearchInfo {  get => _RoomIdSearchInfo; set => this.Set(nameof(RoomIdSearchInfo), ref _RoomIdSearchInfo, value);}
        public Visibility RoomIdSearchVisible { get => _RoomIdSearchVisible; set => this.Set(nameof(RoomIdSearchVisible), ref _RoomIdSearchVisible, value); }
        public ObservableCollection<ZENTERIX.SSGameInfo> vGameInfo { get => _vGameInfo; set => this.Set(nameof(vGameInfo), ref _vGameInfo, value); }
        public Visibility GameInfoVisible { get => _GameInfoVisible; set => this.Set(nameof(GameInfoVisible), ref _GameInfoVisible, value); }
        public ObservableCollection<ZENTERIX.SSPresenterInfo> vSummaryPresenterInfo { get => _vSummaryPresenterInfo; set => this.Set(nameof(vSummaryPresenterInfo), ref _vSummaryPresenterInfo, value); }
        public Visibility SummaryPresenterVisible { get => _SummaryPresenterVisible; set => this.Set(nameof(SummaryPresenterVisible), ref _SummaryPresenterVisible, value); }
        public ObservableCollection<ZENTERIX.LiveChannelInfo> vSummarySubChannelInfo { get => _vSummarySubChannelInfo; set => this.Set(nameof(vSummarySubChannelInfo), ref _vSummarySubChannelInfo, value); }
        public Visibility SummarySubChannelVisible { get => _SummarySubChannelVisible; set => this.Set(nameof(SummarySubChannelVisible), ref _SummarySubChannelVisible, value); }
        public ObservableCollection<ZENTERIX.SSPresenterInfo> vPresenterInfo { get => _vPresenterInfo; set => this.Set(nameof(vPresenterInfo), ref _vPresenterInfo, value); }
        public ObservableCollection<ZENTERIX.LiveChannelInfo> vSubChannelInfo { get => _vSubChannelInfo; set => this.Set(nameof(vSubChannelInfo), ref _vSubChannelInfo, value); }
        /// <summary>
        /// Invoked before a new keyword response is applied.
        /// </summary>
        public Action ResetTabAction { get; set; }
        /// <summary>
        /// Invoked after a presenter page has been loaded and its page buttons rebuilt.
        /// </summary>
        public Action PresenterPageScrollToHomeAction { get; set; }
        public int iMaxPageNum { get => _iMaxPageNum; set => this.Set(nameof(iMaxPageNum), ref _iMaxPageNum, value); }
        public bool bShowPageLayout { get => _bShowPageLayout; set => this.Set(nameof(bShowPageLayout), ref _bShowPageLayout, value); }
        /// <summary>
        /// The page buttons come in three groups (left, middle, right), which
        /// UpdatePresenterPageList replaces as a whole each time.
        /// </summary>
        public ObservableCollection<PageNumberItem> vLeftPageList { get => _vLeftPageList; set => this.Set(nameof(vLeftPageList), ref _vLeftPageList, value); }
        public ObservableCollection<PageNumberItem> vMiddlePageList { get => _vMiddlePageList; set => this.Set(nameof(vMiddlePageList), ref _vMiddlePageList, value); }
        public ObservableCollection<PageNumberItem> vRightPageList { get => _vRightPageList; set => this.Set(nameof(vRightPageList), ref _vRightPageList, value); }

        public bool bLoading { get => _bLoading; set => this.Set(nameof(bLoading), ref _bLoading, value); }

        /// <summary>
        /// Created on first read and cached. A null argument, or one that is not an SSGameInfo,
        /// does nothing, and any exception is swallowed.
        /// </summary>
        public DelegateCommand GameCmd
        {
            get
            {
                return _gameCmd ?? (_gameCmd = new DelegateCommand((obj) => {
                    try
                    {
                        ZENTERIX.SSGameInfo sSGameInfo = obj as ZENTERIX.SSGameInfo;
                        if (sSGameInfo == null)
                            return;
                        Zenterix.MsgBus.DispatcherProxy.GoToLives(sSGameInfo.iGameId, sSGameInfo.sGameName);
                    }
                    catch(Exception)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// Opens the room of the clicked summary or paged presenter, keyed by lPresenterId and
        /// sNickName, and ignores any other argument.
        /// </summary>
        public DelegateCommand PresenterCmd
        {
            get
            {
                return _presenterCmd ?? (_presenterCmd = new DelegateCommand((obj) => {
                    try
                    {
                        ZENTERIX.SSPresenterInfo sSPresenterInfo = obj as ZENTERIX.SSPresenterInfo;
                        if (sSPresenterInfo != null)
                        {
                            Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, sSPresenterInfo.lPresenterId, sSPresenterInfo.sNickName, sSPresenterInfo.sAvatarUrl, sSPresenterInfo.sLiveIntro, sSPresenterInfo.iGameId, sSPresenterInfo.sGameName);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// Opens the room of the clicked live channel, using lPresenterUid and sNick where
        /// PresenterCmd uses lPresenterId and sNickName.
        /// </summary>
        public DelegateCommand LiveCmd
        {
            get
            {
                return _liveCmd ?? (_liveCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        ZENTERIX.LiveChannelInfo sLiveChannelInfo = obj as ZENTERIX.LiveChannelInfo;
                        if (sLiveChannelInfo == null)
                            return;
                        Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, sLiveChannelInfo.lPresenterUid, sLiveChannelInfo.sNick, sLiveChannelInfo.sAvatarUrl, sLiveChannelInfo.sLiveIntro, sLiveChannelInfo.iGameId, sLiveChannelInfo.sGameName);
                    }
                    catch(Exception)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// Opens the room shown in the room-id card built by _updateData, and logs any exception,
        /// which the other commands swallow without a trace.
        /// </summary>
        public DelegateCommand RoomIdCmd
        {
            get
            {
                return _roomIdCmd ?? (_roomIdCmd = new DelegateCommand((obj) =>
               {
                   try
                   {
                       Model.RoomIdModel roomIdInfo = obj as Model.RoomIdModel;
                       if (roomIdInfo == null)
                           return;
                       Zenterix.MsgBus.DispatcherProxy.SwitchRoom(true, roomIdInfo.lPresenterUid, roomIdInfo.sNick, roomIdInfo.sAvtarUrl, roomIdInfo.sLiveIntro, roomIdInfo.iGameId, roomIdInfo.sGameName);
                   }
                   catch(Exception ex)
                   {
                       Logging.Impl.Exception("SearchModel RoomIdCmd " + ex.Message);
                   }
               }));
            }
        }

        /// <summary>
        /// The item carries a one-based page number, so page 3 becomes iCurrentPage 2 and requests
        /// page index 2. Clicking the page that is already selected does nothing. The buttons are
        /// rebuilt before the request so the highlight moves at once, using the old iMaxPageNum;
        /// the callback rebuilds them again with the new total.
        /// </summary>
        public DelegateCommand PresenterPageCmd
        {
            get
            {
                return _PresenterPageCmd ?? (_PresenterPageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        PageNumberItem item = obj as PageNumberItem;
                        if (item == null || item.bIsSelect)
                            return ;
                        iCurrentPage = item.iPageNum - 1;
                        UpdatePresenterPageList();
                        SearchPresenterList(iCurrentPage);
                    }
                    catch
                    {

                    }
                }));
            }
        }
        /// <summary>
        /// Asks for the first page of both presenters and live channels, up to 500 of each, so that
        /// the later live-channel paging can work from this one response.
        /// </summary>
        private void _search(string sKey)
        {
            try
            {
                ZENTERIX.GetResultByKeyWordReq req = new GetResultByKeyWordReq();
                req.tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
                req.iPresentFirstPageNum = 1;
                req.iLiveFirstPageNum = 1;
                req.iTerminalType = 4;
                req.sKeyWord = sKey;
                req.iPresentPageSize = 500;
                req.iLivePageSize = 500;
                // Stored before sending so that presenter page requests reuse this key even while
                // the response is still pending.
                sSearchKey = sKey;
                TafReq tafReq = new TafReq();
                // Packs the request for the "liveui" servant and its "getResultByKeyWord"
                // function.
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetResultByKeyWordReq>(req, "liveui", "getResultByKeyWord");
                // A response that unpacks to null leaves every collection as it was, but the
                // finally block still clears bLoading.
                tafReq.ActOnCall = (UniPacket obj, int id, int unpack, object context) =>{
                    try
                    {
                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetResultByKeyWordRsp>(obj);
                        if (rsp == null)
                            return;
                        // Invoked before the data is replaced, so any reset of the view happens
                        // before the new collections arrive.
                        ResetTabAction?.Invoke();
                        _updateData(rsp);
                    }
                    catch (Exception)
                    { 
                    }
                    finally
                    {
                        bLoading = false;
                    }
                };
                // Set only after the callback is attached and just before the send. An exception
                // thrown earlier returns without setting it.
                bLoading = true;
                NetImpl.Req(tafReq);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// One page button. iPageNum is one-based, and bIsSelect marks the current page.
        /// </summary>
        public class PageNumberItem
        {
            public int iPageNum { get; set; }
            public bool bIsSelect { get; set; }
        }


        /// <summary>
        /// Returns at once and runs _search as a task on the SchedulerHelper.Current scheduler; the
        /// results arrive later through the network callback.
        /// </summary>
        public void DoSearch(string sKey)
        {
            Task.Factory.StartNew(()=>{
                _search(sKey);
            }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
        }
        /// <summary>
        /// Builds every list in local collections first and publishes them together at the end, so
        /// bound views never see a list half filled. Each visibility flag is collapsed first and
        /// turns Visible only once at least one item is copied into its section.
        /// </summary>
        private void _updateData(ZENTERIX.GetResultByKeyWordRsp rsp)
        {
            ObservableCollection<ZENTERIX.SSGameInfo> vGameInfoTemp = new ObservableCollection<SSGameInfo>();
            ObservableCollection<ZENTERIX.SSPresenterInfo> vSummaryPresenterInfoTemp = new ObservableCollection<SSPresenterInfo>();
            ObservableCollection<ZENTERIX.LiveChannelInfo> vSummarySubChannelInfoTemp = new ObservableCollection<LiveChannelInfo>();
            ObservableCollection<ZENTERIX.LiveChannelInfo> vSubChannelInfoTemp = new ObservableCollection<LiveChannelInfo>();
            ObservableCollection<Model.RoomIdModel> vRoomIdModelInfoTemp = new System.Collections.ObjectModel.ObservableCollection<Model.RoomIdModel>();
            try
            {
                RoomIdSearchVisible = Visibility.Collapsed;
                SearchDataRsp = rsp;
                GameInfoVisible = Visibility.Collapsed;
                SummaryPresenterVisible = Visibility.Collapsed;
                SummarySubChannelVisible = Visibility.Collapsed;
                if (rsp == null)
                    return;
                // Both counts come from the totals the server reports, not from the length of the
                // lists returned.
                this.iSearchCount = rsp.iLiveTotalNum + rsp.iPresentTotalNum;
                this.iLiveCount = rsp.iLiveTotalNum;
                foreach (var item in rsp.vGameInfo)
                {
                    vGameInfoTemp.Add(item);
                    GameInfoVisible = Visibility.Visible;
                }
                // Copies at most 15 presenters and stops early when the response has fewer; with 4
                // presenters, 4 are copied and the section becomes visible.
                for (int i = 0; i < _iMaxPresentPageSize; ++i)
                {
                    if (i >= rsp.vPresenterInfo.Count)
                        break;
                    vSummaryPresenterInfoTemp.Add(rsp.vPresenterInfo[i]);
                    SummaryPresenterVisible = Visibility.Visible;
                }
                for (int i = 0; i < _iMaxLivePageSize; ++i)
                {
                    if (i >= rsp.vSubChannelInfo.Count)
                        break;
                    vSummarySubChannelInfoTemp.Add(rsp.vSubChannelInfo[i]);
                    // Line breaks in the intro become spaces. "\r\n" is replaced first so each
                    // pair turns into one space and not two. The text is written back onto the
                    // channel object itself, so the same entry in the response, and in
                    // vSubChannelInfo below, shows the flattened intro too.
                    string twoSpaceReplaced = vSummarySubChannelInfoTemp[vSummarySubChannelInfoTemp.Count - 1].sLiveIntro.Replace("\r\n", " ");
                    vSummarySubChannelInfoTemp[vSummarySubChannelInfoTemp.Count - 1].sLiveIntro = twoSpaceReplaced.Replace("\n", " ");
                    SummarySubChannelVisible = Visibility.Visible;
                }
                // The first 24 live channels, or fewer if the response has fewer, start the
                // scrolling list that IncreaseLiveData extends later.
                for (int i = 0; i < _iMaxLive; ++i)
                {
                    if (i >= rsp.vSubChannelInfo.Count)
                        break;
                    vSubChannelInfoTemp.Add(rsp.vSubChannelInfo[i]);
                }
                // The room-id card is taken from the first live channel when it has a nonzero
                // iRoomId, or else from the first summary presenter on the same test. Only index 0
                // of each list is checked, and bLive records which of the two it came from.
                if (vSubChannelInfoTemp.Count > 0 && vSubChannelInfoTemp[0].iRoomId != 0)
                {
                    Zenterix.SearchModel.Model.RoomIdModel Model = new Zenterix.SearchModel.Model.RoomIdModel();
                    Model.sLiveIntro = vSubChannelInfoTemp[0].sLiveIntro;
                    string twoSpaceReplaced = vSubChannelInfoTemp[0].sLiveIntro.Replace("\r\n", " ");
                    Model.sLiveIntro = twoSpaceReplaced.Replace("\n", " ");
                    Model.sNick = vSubChannelInfoTemp[0].sNick;
                    Model.sGameName = vSubChannelInfoTemp[0].sGameName;
                    Model.lAttendeeCount = vSubChannelInfoTemp[0].lAttendeeCount;
                    Model.iRoomId = vSubChannelInfoTemp[0].iRoomId;
                    Model.sScreenshot = vSubChannelInfoTemp[0].sScreenshot;
                    Model.lPresenterUid = vSubChannelInfoTemp[0].lPresenterUid;
                    Model.lTid = vSubChannelInfoTemp[0].lTid;
                    Model.lSid = vSubChannelInfoTemp[0].lSid;
                    Model.bLive = true;
                    vRoomIdModelInfoTemp.Add(Model);
                    RoomIdSearchVisible = Visibility.Visible;
                }
                else if (vSummaryPresenterInfoTemp.Count > 0 && vSummaryPresenterInfoTemp[0].iRoomId != 0)
                {
                    Zenterix.SearchModel.Model.RoomIdModel Model = new Zenterix.SearchModel.Model.RoomIdModel();
                    Model.sLiveIntro = vSummaryPresenterInfoTemp[0].sLiveIntro;
                    string twoSpaceReplaced = vSummaryPresenterInfoTemp[0].sLiveIntro.Replace("\r\n", " ");
                    Model.sLiveIntro = twoSpaceReplaced.Replace("\n", " ");
                    Model.sNick = vSummaryPresenterInfoTemp[0].sNickName;
                    Model.sGameName = vSummaryPresenterInfoTemp[0].sGameName;
                    Model.lAttendeeCount = vSummaryPresenterInfoTemp[0].lAttendeeCount;
                    Model.iRoomId = vSummaryPresenterInfoTemp[0].iRoomId;
                    Model.sScreenshot = "";
                    Model.lPresenterUid = vSummaryPresenterInfoTemp[0].lPresenterId;
                    Model.lTid = vSummaryPresenterInfoTemp[0].lTid;
                    Model.lSid = vSummaryPresenterInfoTemp[0].lSid;
                    Model.bLive = false;
                    vRoomIdModelInfoTemp.Add(Model);
                    RoomIdSearchVisible = Visibility.Visible;
                }
                else
                {
                    RoomIdSearchVisible = Visibility.Collapsed;
                }

                // Only the collection swaps are sent to the UI thread; the visibility flags and
                // counts above were set on the calling thread. Clearing vPresenterInfo and zeroing
                // iPresenterCount drop the presenter pages of the last search, and new pages
                // arrive only through SearchPresenterList.
                DispatcherHelper.InvokeOnUI(() =>
                {
                    this.vGameInfo = vGameInfoTemp;
                    this.vSummaryPresenterInfo = vSummaryPresenterInfoTemp;
                    this.vSummarySubChannelInfo = vSummarySubChannelInfoTemp;
                    this.vSubChannelInfo = vSubChannelInfoTemp;
                    this.RoomIdSearchInfo = vRoomIdModelInfoTemp;
                    this.iPresenterCount = 0;
                    this.vPresenterInfo.Clear();
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// iPage is zero-based and is recorded in iCurrentPage before the request, so the page
        /// buttons can be rebuilt around it once the response comes back.
        /// </summary>
        public void SearchPresenterList(int iPage)
        {
            try
            {
                iCurrentPage = iPage;
                ZENTERIX.GetPresenterPageInfoReq req = new ZENTERIX.GetPresenterPageInfoReq();
                req.iPageNum = iPage;
                req.sCacheId = this.sSearchKey;//缓存id
                req.iPageSize = kPageSize;
                req.iLiveState = 0;
                req.iTerminalType = 4;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetPresenterPageInfoReq>(req, "liveui", "getPresenterPageInfo");
                tafReq.ActOnCall = (UniPacket obj, int id, int unpack, object context) =>
                {
                    try
                    {
                        var rsp = WupHelper.PacketToResp<ZENTERIX.GetPresenterPageInfoRsp>(obj);
                        if (rsp == null)
                            return;
                        // Unlike _updateData, this assigns vPresenterInfo and the page state
                        // straight from the callback, without DispatcherHelper.InvokeOnUI.
                        ObservableCollection<ZENTERIX.SSPresenterInfo> vPresenterInfoTemp = new System.Collections.ObjectModel.ObservableCollection<ZENTERIX.SSPresenterInfo>();
                        foreach (var item in rsp.vPresenterInfo)
                        {
                            vPresenterInfoTemp.Add(item);
                        }
                        this.vPresenterInfo = vPresenterInfoTemp;
                        this.iPresenterCount = rsp.iTotalNum;
                        // For a total of 161 this gives (161+79)/80-1 = 2, which is pages 0 to 2.
                        // A total of 80 gives 0, one page, and a total of 0 gives -1.
                        iMaxPageNum = (rsp.iTotalNum + kPageSize - 1) / kPageSize - 1;          //抵进位法由页总数获取最大页数，从0开始
                        UpdatePresenterPageList();
                        // The page bar shows only when the page loaded holds at least one
                        // presenter.
                        bShowPageLayout = this.vPresenterInfo.Count > 0;
                        PresenterPageScrollToHomeAction?.Invoke();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        bLoading = false;
                    }
                };
                bLoading = true;
                NetImpl.Req(tafReq);
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Appends the next entries of SearchDataRsp.vSubChannelInfo, starting at the current
        /// length of vSubChannelInfo. With 24 shown and 30 in the response, entries 24 to 29 are
        /// added; once the list is complete, a call adds nothing. Items go straight into the bound
        /// collection, so the caller's thread is the one that changes it.
        /// </summary>
        public void IncreaseLiveData()
        {
            try
            {
                if (this.SearchDataRsp == null)
                    return;

                int i = this.vSubChannelInfo.Count;
                for (int j = i; j < i + _iIncreaseLive; ++j)
                {
                    if (j >= SearchDataRsp.vSubChannelInfo.Count)
                        break;
                    this.vSubChannelInfo.Add(this.SearchDataRsp.vSubChannelInfo[j]);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds at most nine buttons. With seven pages or fewer, all of them go in the left
        /// group. Otherwise a seven-button run sits around the current page, with page 1 and the
        /// last page standing alone in the left and right groups when the run does not reach them.
        /// Page 1 and the last page, when they stand alone, are never the current page, so exactly
        /// one button is flagged.
        /// </summary>
        private void UpdatePresenterPageList()
        {
            try
            {
                // An iMaxPageNum of 0 means one page, and -1 means no results. In both cases the
                // lists are emptied.
                if (iMaxPageNum <= 0)
                {
                    vLeftPageList = new ObservableCollection<PageNumberItem>();
                    vMiddlePageList = new ObservableCollection<PageNumberItem>();
                    vRightPageList = new ObservableCollection<PageNumberItem>();
                    return;
                }
                // PresenterPageCmd calls this before the new total is known, so an index beyond
                // the last page is brought back to the last page.
                if (iCurrentPage > iMaxPageNum)
                    iCurrentPage = iMaxPageNum;
                ObservableCollection<PageNumberItem> vLeftPageListTemp = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vMiddlePageListTemp = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vRightPageListTemp = new ObservableCollection<PageNumberItem>();
                int iSelectPage = iCurrentPage + 1;         //从1开始计算用于简化计算
                int iMaxPageNumTemp = iMaxPageNum + 1;
                // Seven pages or fewer fit in the left group alone, and the middle and right
                // groups stay empty.
                if (iMaxPageNumTemp <= 7)
                {
                    for (int index = 1; index <= iMaxPageNumTemp; ++index)
                    {
                        vLeftPageListTemp.Add(new PageNumberItem { iPageNum = index, bIsSelect = index == iSelectPage });
                    }
                }
                else if (iSelectPage > 4 && iSelectPage + 3 < iMaxPageNumTemp)
                {
                    // Current page well inside the range: with 20 pages and current page 10, left
                    // holds 1, middle holds 7 to 13, and right holds 20.
                    vLeftPageListTemp.Add(new PageNumberItem { iPageNum = 1 });
                    for (int index = iSelectPage - 3; index <= iSelectPage + 3; ++index)
                    {
                        vMiddlePageListTemp.Add(new PageNumberItem { iPageNum = index, bIsSelect = index == iSelectPage });
                    }
                    vRightPageListTemp.Add(new PageNumberItem { iPageNum = iMaxPageNumTemp });
                }
                else if (iSelectPage <= 4)
                {
                    // Current page in the first four: with 20 pages and current page 2, left holds
                    // 1 to 7 and right holds 20.
                    for (int index = 1; index <= 7; ++index)
                    {
                        vLeftPageListTemp.Add(new PageNumberItem { iPageNum = index, bIsSelect = index == iSelectPage });
                    }
                    vRightPageListTemp.Add(new PageNumberItem { iPageNum = iMaxPageNumTemp });
                }
                else
                {
                    // Current page near the end: with 20 pages and current page 18, left holds 1
                    // and right holds 14 to 20, while the middle stays empty.
                    vLeftPageListTemp.Add(new PageNumberItem { iPageNum = 1 });
                    for (int index = iMaxPageNumTemp - 6; index <= iMaxPageNumTemp; ++index)
                    {
                        vRightPageListTemp.Add(new PageNumberItem { iPageNum = index, bIsSelect = index == iSelectPage });
                    }
                }
                // The three groups are replaced together, so a view bound to them sees the new
                // layout only once all three are built.
                vLeftPageList = vLeftPageListTemp;
                vMiddlePageList = vMiddlePageListTemp;
                vRightPageList = vRightPageListTemp;
            }
            catch
            {
            }
        }
    }
}
