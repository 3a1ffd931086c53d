/*
 * Drives a video page: it loads a list of channel tags from the server, then the video cards of
 * the selected tag, and reveals those cards to the bound collection in batches. InitVideoView
 * sends the tag request, OnCallChannelListRsp picks the first tag and calls ReqVideoItems, and
 * OnCallVideoListRsp parses the items into VideoModel cards. Those cards go into the
 * vAllVideosInPage buffer, which FillUpScreenWithVideoItems and InscreaseVideo drain from the
 * front into vVideos. The same object also hosts an embedded web page inside the VideoWebSite
 * grid, holding navigation back until bIsInitializeCef is set. A timer rewrites the relative
 * publish-time labels at each local midnight, and a small ini file under ApplicationData stores a
 * guide flag.
 */
using BelvaTra.Log;
using VelreNex.SolvoVo;
using Wup;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using Zenterix.VideoPage.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;
using System.Windows.Controls;
using System.IO;
using Zenterix.VideoPage.Module.VideoView.WebSite;
using System.Reflection;
using System.Linq;

namespace Zenterix.VideoPage.Module.VideoView
{
    /// <summary>
    /// One shared instance is created lazily and exposed through Instance, but the public
    /// constructor still lets callers create separate instances.
    /// </summary>
    public class VideoViewVM : ViewModelBase
    {
        public MsgBusImpl m_bus		=	new MsgBusImpl();	// 事件消息总线

        /// <summary>
        /// eDataMode tracks the state of the tag list request and eListMode tracks the state of the
        /// video list request, so the view can show loading, empty, error or content for each one
        /// on its own.
        /// </summary>
        public enum DataMode
        {
            DATA_LOAD = 1,			
            DATA_NONE = 2,			
            DATA_ERROR = 3,		    
            DATA_SUCCEED = 4,			
        }
        /// <summary>
        /// Used as the page size sent to the server and as the divisor when iMaxPageCount is worked
        /// out from the server's total.
        /// </summary>
        private const int PAGESIZE = 60;

        private DataMode _eDataMode = DataMode.DATA_LOAD;
        public DataMode eDataMode
        {
            set
            {
                Set("eDataMode", ref _eDataMode, value);
            }
            get
            {
                return _eDataMode;
            }
        }

        private DataMode _eListMode = DataMode.DATA_LOAD;
        public DataMode eListMode
        {
            set
            {
                Set("eListMode", ref _eListMode, value);
            }
            get
            {
                return _eListMode;
            }
        }

        /// <summary>
        /// Replaced as a whole on the UI thread whenever a non-empty channel list arrives.
        /// </summary>
        private ObservableCollection<ClassModel> _vClassTags 
            = new ObservableCollection<ClassModel>();
        public ObservableCollection<ClassModel> vClassTags
        {
            set
            {
                Set("vClassTags", ref _vClassTags, value);
            }
            get {
                return _vClassTags;
            }
        }

        /// <summary>
        /// Copied onto every parsed card as VideoChannel, which the click report sends as tab_name;
        /// in this class it is set only to the first tag's title.
        /// </summary>
        public string sReportSelectedClassName { get; set; } = "";

        private ObservableCollection<VideoModel> _vVideos 
            = new ObservableCollection<VideoModel>();
        public ObservableCollection<VideoModel> vVideos
        {
            set
            {
                Set("vVideos", ref _vVideos, value);
            }
            get {
                return _vVideos;
            }
        }

        private string _sVideoViewTitle = "视频";
        public string sVideoViewTitle {
            set {
                Set("sVideoViewTitle", ref _sVideoViewTitle, value);
            }
            get {
                return _sVideoViewTitle;
            }
        }

        private int _iSelectedClassId = 0;
        public int iSelectedClassId
        {
            set {
                Set("iSelectedClassId", ref _iSelectedClassId, value);
            }
            get {
                return _iSelectedClassId;
            }
        }

        private bool _bTagExpanded = false;
        public bool bTagExpanded
        {
            set {
                Set("bTagExpanded", ref _bTagExpanded, value);
            }
            get {
                return _bTagExpanded;
            }
        }
        private bool _bExpandButtonShow = true;
        public bool bExpandButtonShow
        {
            set {
                Set("bExpandButtonShow", ref _bExpandButtonShow, value);
            }
            get {
                return _bExpandButtonShow;
            }
        }

        private int _iMaxPageCount = 0;
        public int iMaxPageCount
        {
            set {
                Set("iMaxPageCount", ref _iMaxPageCount, value);
            }
            get {
                return _iMaxPageCount;
            }
        }

        private bool _bShowPageCtrl = false;
        public bool bShowPageCtrl
        {
            set {
                Set("bShowPageCtrl", ref _bShowPageCtrl, value);
            }
            get {
                return _bShowPageCtrl;
            }
        }
        /// <summary>
        /// lTagLastTime holds the ticks of the last tag request and drives the 20-second throttle;
        /// firstInitTime drives a 200 ms debounce that even a forced call cannot bypass.
        /// </summary>
        public long lTagLastTime = 0L;
        public long firstInitTime = 0L;
        /// <summary>
        /// These callbacks are set by the view and always invoked with ?.Invoke, so leaving them
        /// unset is harmless.
        /// </summary>
        public Action ActScrollToHome { get; set; }
        public Action ActGoFirstPagination { get; set; }
        public Action ActCheckToShowExpand { get; set; }
        /// <summary>
        /// Ticks of the last video list request, read by the 5-second throttle in ReqVideoItems.
        /// </summary>
        private long lVideoLastTime = 0L;

        private double _dVideoCardWidth  = 269;
        public double dVideoCardWidth
        {
            get {
                return _dVideoCardWidth;
            }
            set {
                Set("dVideoCardWidth", ref _dVideoCardWidth, value);
            }
        }

        private double _dVideoCardHeight = 217;
        public double dVideoCardHeight
        {
            get
            {
                return _dVideoCardHeight;
            }
            set
            {
                Set("dVideoCardHeight", ref _dVideoCardHeight, value);
            }
        }

        /// <summary>
        /// FillUpScreenWithVideoItems tops vVideos up to this many cards, and InscreaseVideo
        /// appends at most this many per call.
        /// </summary>
        public int iOnScreenShowCount = 20;
        /// <summary>
        /// Both start at -1 so the first ReqVideoItems call can never match them and be throttled.
        /// </summary>
        private int iVideoLastClassId = -1;
        private int iVideoLastPage = -1;
        private DelegateCommand _playVideoCommand;

        public Action ActPrepareToReportShow { get; set; }

        public int VideoLastPage {
            get {
                return iVideoLastPage;
            }
        }

        public VideoViewVM()
        {
        }

        /// <summary>
        /// Sends the channel-list request, whose answer arrives in OnCallChannelListRsp. Example: a
        /// call 10 s after the last request with force false returns at once; with force true it
        /// goes ahead unless the previous accepted call was under 200 ms ago.
        /// </summary>
        public void InitVideoView(bool force = false)
        {             
            try {
                // lTagLastTime is set before the request is sent, so a request that later fails
                // still blocks unforced retries for 20 s.
                if(!force && (DateTime.Now.Ticks - lTagLastTime < TimeSpan.FromSeconds(20).Ticks))
                    return;                
                // This debounce applies even when force is true and absorbs repeated calls that
                // come in quick succession.
                if ((DateTime.Now.Ticks - firstInitTime) < TimeSpan.FromMilliseconds(200).Ticks)
                    return;
                firstInitTime = DateTime.Now.Ticks;

                eDataMode = DataMode.DATA_LOAD;
                lTagLastTime = DateTime.Now.Ticks;

                // The request carries only the current user id. OnCallChannelListRsp is attached
                // before NetService sends it, so the response always has a handler.
                var req = new IXRANIA.GetChannelListReq();
                req.reqHeader = new IXRANIA.VideoReqHeader();
                req.reqHeader.userId = FXService.Instance.UserId();

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "ixraNiaUI", "getChannelList");
                tafReq.OnCallRsp += new Action<TafRsp>(OnCallChannelListRsp);
                NetService.Instance.Req(tafReq);

                ActScrollToHome?.Invoke();
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Maps a failed transport result or an undecodable packet to DATA_ERROR and an empty list
        /// to DATA_NONE. Otherwise it rebuilds the tags, selects the first one and forces a load of
        /// its page 1.
        /// </summary>
        private void OnCallChannelListRsp(TafRsp obj)
        {
            IXRANIA.GetChannelListRsp rsp;
            try
            {
                if(obj.iSuccess != 0 || obj.rspPack == null)
                {
                    eDataMode = DataMode.DATA_ERROR;                
                    LogHelper.LogError(string.Format("obj.iSuccess:{0}, obj.rspPack == null:{1}"
                        , obj.iSuccess, obj.rspPack == null));
                    return;
                }

                rsp = WupHelper.PacketToResp<IXRANIA.GetChannelListRsp>(obj.rspPack);
                // A packet that decodes but has a null list counts as an error, not as an empty
                // result.
                if (rsp == null || rsp?.list == null)
                {
                    eDataMode = DataMode.DATA_ERROR;                  
                    LogHelper.LogError(string.Format("rsp == null:{0}, rsp.respHeader == null:{1}, rsp.respHeader.code:{2}, rsp.list == null:{3}"
                        , rsp == null, rsp?.respHeader == null, rsp?.respHeader?.code, rsp?.list == null));
                    return;
                }

                // When the list is empty, no video request is made, so eListMode keeps whatever
                // value it had before.
                if (rsp.list.Count <= 0)
                {
                    eDataMode = DataMode.DATA_NONE;
                }
                else
                {
                    // The tag rebuild is queued on the UI thread without waiting for it. The lines
                    // after it can therefore run before vClassTags is filled, so they read from
                    // rsp.list directly.
                    Helper.InvokeOnUIAsync(() => {
                        vClassTags.Clear();
                        foreach (var item in rsp.list) 
                        {
                            vClassTags.Add(
                                new ClassModel() 
                                {
                                    iClassId = item.setId, sClassName = item.title 
                                } );                            
                        }

                        if (vClassTags.Count <= 0)
                        {
                            LogHelper.LogError("vClassTags.Count is 0");
                        }                        
                    });
                    eDataMode = DataMode.DATA_SUCCEED;
                    // The expand-button check is invoked right after the UI rebuild is queued, so
                    // it may run before the new tags are in vClassTags.
                    ActCheckToShowExpand?.Invoke();
                    iSelectedClassId = rsp.list[0].setId;
                    sReportSelectedClassName = rsp.list[0].title;
                    // force is true so that the 5-second throttle cannot skip loading the newly
                    // selected tag.
                    ReqVideoItems(1, true);                  
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Requests one page of videos for iSelectedClassId; page 1 also resets the pager. Example:
        /// a second call for the same tag and page 3 s later is skipped unless force is true; at 6
        /// s, or for another page or tag, it is sent.
        /// </summary>
        public void ReqVideoItems(int page, bool force = false)
        {
            try {
                int first = iSelectedClassId;
                if (!force && first == iVideoLastClassId && page == iVideoLastPage)
                {
                    if (DateTime.Now.Ticks - lVideoLastTime < TimeSpan.FromSeconds(5).Ticks)
                        return;
                }                  
                    
                // The time, tag and page are recorded before sending, so a request that fails
                // still counts toward the throttle.
                eListMode = DataMode.DATA_LOAD;      
                lVideoLastTime = DateTime.Now.Ticks;
                iVideoLastClassId = first;
                iVideoLastPage = page;
                
                // tId is the user id and iSetId is the selected tag; the answer arrives in
                // OnCallVideoListRsp.
                var req = new ZENTERIX.GetPcChannelVideoListReq();
                req.tId = FXService.Instance.UserId();
                req.iSetId = first;
                req.iPageIndex = page;

                req.iPageSize = PAGESIZE;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "getPcChannelVideoList");
                tafReq.OnCallRsp += new Action<TafRsp>(OnCallVideoListRsp);
                NetService.Instance.Req(tafReq);

                ActScrollToHome?.Invoke();
                // Only a load of the first page moves the pagination control back to its start.
                if(page == 1)
                    ActGoFirstPagination?.Invoke();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Holds parsed cards that are not yet shown; the fill methods remove them from the front
        /// as they move them into vVideos. It is null until the first non-empty video response.
        /// </summary>
        List<VideoModel> vAllVideosInPage;
        /// <summary>
        /// Parses the response into cards, refills the buffer, restarts the midnight timer and then
        /// shows the first screenful on the UI thread. Outer and inner catches log failures instead
        /// of letting them reach the network callback.
        /// </summary>
        private void OnCallVideoListRsp(TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || null == obj.rspPack)
                {
                    eListMode = DataMode.DATA_ERROR;
                    LogHelper.LogError(string.Format("obj.iSuccess:{0}, obj.rspPack == null:{1}"
                        , obj.iSuccess, obj.rspPack == null));
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetPcChannelVideoListRsp>(obj.rspPack);
                if (rsp == null || rsp?.vVideoItem == null)
                {
                    eListMode = DataMode.DATA_ERROR;
                    LogHelper.LogError(string.Format("rsp == null:{0}, rsp.videoInfoList == null:{1}"
                        , rsp == null, rsp?.vVideoItem == null));
                    return;
                }

                LogHelper.LogInfo( string.Format("GetPcChannelVideoListRsp gotten, videoInfoList.Count={0}, total={1}, setId={2}"
                , rsp.vVideoItem.Count, rsp.lTotal, iSelectedClassId));

                // An empty page returns before the buffer or vVideos is touched, so the cards
                // already on screen stay visible.
                if (rsp.vVideoItem.Count <= 0)
                {
                    eListMode = DataMode.DATA_NONE;
                    return;
                }
                else
                {
                    // A fresh list replaces the old one, so any cards from the previous page that
                    // were never shown are dropped.
                    vAllVideosInPage?.Clear();
                    vAllVideosInPage = null;
                    vAllVideosInPage = new List<VideoModel>();

                    try 
                    {
                        // Ceiling division: with lTotal 121 and PAGESIZE 60 it gives (121+59)/60 =
                        // 3 pages.
                        iMaxPageCount = (int)((rsp.lTotal + PAGESIZE - 1) / PAGESIZE);

                        // i only advances for cards that were kept, so IndexInCurrentPage counts
                        // positions among kept cards and skips null items and unsupported items.
                        int i = 0;
                        foreach (var item in rsp.vVideoItem)
                        {
                            {
                                if (item == null)
                                {
                                    LogHelper.LogInfo("item is null, continue...");
                                    continue;
                                }
                                var card = ParseVideoCardData(item);
                                if (card != null) 
                                {
                                    card.IndexInCurrentPage = i++;
                                    card.VideoChannel = sReportSelectedClassName;
                                    vAllVideosInPage.Add(card);
                                }
                            }                                
                        }
                        // Passing false arms the timer to fire at the next local midnight, so the
                        // relative labels just built change over at the day boundary.
                        SetCurrentAndNextDayTimeInterval(false);

                        LogHelper.LogInfo( string.Format("vAllVideosInPage.Count={0}, iMaxPageCount={1}"
                            , vAllVideosInPage?.Count, iMaxPageCount));

                        // This is reached when every item was null or unsupported, even though the
                        // server returned items.
                        if (vAllVideosInPage == null || vAllVideosInPage.Count <= 0)
                        {
                            eListMode = DataMode.DATA_NONE;
                            LogHelper.LogError( string.Format("vAllVideosInPage is empty! vAllVideosInPage==null:{0}, vAllVideosInPage.Count={1}"
                                , vAllVideosInPage == null, vAllVideosInPage?.Count));
                            return;
                        }

                        eListMode = DataMode.DATA_SUCCEED;

                        // Runs on the UI thread: it clears the old page from vVideos, moves the
                        // first screenful from the buffer, and then lets the view prepare the
                        // exposure report.
                        Helper.InvokeOnUIAsync(() => {
                            try 
                            {
                                bShowPageCtrl = vAllVideosInPage.Count <= 0;
                                vVideos.Clear();

                                FillUpScreenWithVideoItems();
                                ActPrepareToReportShow?.Invoke();
                            }
                            catch (Exception e)
                            {
                                LogHelper.LogError(e.Message);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                }
            } catch (Exception e) {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Tops vVideos up to iOnScreenShowCount from the buffer. Example: with a limit of 20, 5
        /// cards shown and 60 buffered, it moves min(15, 60) = 15 cards and leaves 45.
        /// bShowPageCtrl turns true only once the buffer is empty.
        /// </summary>
        public void FillUpScreenWithVideoItems()
        {
            try {
                if (vAllVideosInPage == null || vAllVideosInPage.Count <= 0)
                    return;

                if (vVideos.Count >= iOnScreenShowCount)
                    return;

                int count = Math.Min((iOnScreenShowCount - vVideos.Count), vAllVideosInPage.Count);
                var range = vAllVideosInPage.GetRange(0, count);
                vAllVideosInPage.RemoveRange(0, count);
                if(range == null)
                    return;

                foreach(var card in range)
                {
                    vVideos.Add(card);
                }

                bShowPageCtrl = vAllVideosInPage.Count <= 0;
            } catch (Exception e) {
                LogHelper.LogError(e.Message);
            }
        }
        /// <summary>
        /// Appends a full batch whatever vVideos already holds. Example: with 45 buffered and a
        /// batch of 20, three calls move 20, 20 and 5 cards, and the last call sets bShowPageCtrl
        /// because the buffer is then empty.
        /// </summary>
        public void InscreaseVideo()
        {
            try {
                if (vAllVideosInPage == null || vAllVideosInPage.Count <= 0)
                    return;

                int count = Math.Min(iOnScreenShowCount, vAllVideosInPage.Count);
                var range = vAllVideosInPage.GetRange(0, count);
                vAllVideosInPage.RemoveRange(0, count);
                if(range == null)
                    return;

                foreach(var card in range)
                {
                    vVideos.Add(card);
                }

                bShowPageCtrl = vAllVideosInPage.Count <= 0;
            } catch (Exception e) {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// The view supplies this host grid; until it is set, Navigate only records the requested
        /// URL.
        /// </summary>
        public Grid VideoWebSite;

        /// <summary>
        /// Runs on the UI thread and always records urls in _willOpenUrls. The first call that
        /// finds a host builds the WebSiteCtrl and WebsitePage once. Before Cef is ready, each call
        /// adds another handler to ActCefSharpInitializeReady that holds its own urls. Those
        /// handlers run in the order they were added, and NavigateWebPage skips a URL that is
        /// already current.
        /// </summary>
        public void Navigate(string urls)
        {
            Helper.InvokeOnUIAsync(() => {
                try {
                    if(VideoWebSite == null)
                    {
                        _willOpenUrls = urls;
                        return;
                    }
                    _willOpenUrls = urls;
                    if (_webSiteCtrl == null)
                    {                        
                        _webSiteCtrl = new WebSiteCtrl();
                        VideoWebSite?.Children.Add(_webSiteCtrl);
                        if (_webSitePage == null)
                        {
                            _webSitePage = new WebsitePage();
                            _webSiteCtrl.WebSiteGrid.Children.Add(_webSitePage);
                        }
                    }

                    if(!bIsInitializeCef) {
                        ActCefSharpInitializeReady += s => {
                            Helper.InvokeOnUIAsync(() => {
                                NavigateWebPage(urls);
                            });
                        };
                    } else {
                        NavigateWebPage(urls);
                    }
                } catch (Exception e) {
                    LogHelper.LogError(e.Message);
                }
            });                          
        }

        public string WillOpenUrls {
            get {
                return _willOpenUrls;
            }
        }
        /// <summary>
        /// Raised outside this class; the handlers added by Navigate ignore the bool argument.
        /// </summary>
        public Action<Boolean> ActCefSharpInitializeReady;

        /// <summary>
        /// Reloads CurOpenUrls through the embedded page, and does nothing but log until
        /// bIsInitializeCef is true.
        /// </summary>
        public void Refresh()
        {
            if(!bIsInitializeCef) {
                LogHelper.LogInfo($"Refresh Error {bIsInitializeCef}");
                return;
            }

            _webSitePage.RefreshPageAsync(CurOpenUrls, false);
        }

        private int _iShowWebSite = 0;
        public int iShowWebSite
        {
            get
            {
                return _iShowWebSite;
            }
            set
            {
                Set("iShowWebSite", ref _iShowWebSite, value);
            }
        }
        private WebSiteCtrl _webSiteCtrl;
        private WebsitePage _webSitePage;
        private string _willOpenUrls = "";
        private string _CurOpenUrls = "";
        public string CurOpenUrls {
            get {
                return _CurOpenUrls;
            }
            set
            {
                Set("CurOpenUrls", ref _CurOpenUrls, value);
            }
        }

        public long WillPlayVid = 0;

        public int iEnterFromScene = 0;

        /// <summary>
        /// The compare ignores case, so a URL that differs from the current one only in letter case
        /// does not reload the page. CurOpenUrls is updated even when the page has not been created
        /// yet.
        /// </summary>
        private void NavigateWebPage(string urls)
        {
            try
            {
                if (string.Compare(urls, CurOpenUrls, true) != 0)
                {
                    CurOpenUrls = urls;
                    _webSitePage?.Navigate(CurOpenUrls);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Plays the video directly when the web page exists; otherwise it stores the vid in
        /// WillPlayVid on the shared Instance.
        /// </summary>
        public void PlayVideo(long vid)
        {
            if(_webSitePage != null)
            {
                _webSitePage?.PlayVideo(vid);
                return;
            }
            Instance.WillPlayVid = vid;
        }

        private int _iWebSiteCenterState = 0;
        public int iWebSiteCenterState {
            get
            {
                return _iWebSiteCenterState;
            }
            set
            {
                Set("iWebSiteCenterState", ref _iWebSiteCenterState, value);
            }
        }

        private string _videoUrl = "";
        /// <summary>
        /// Appends the vid and scene only when lvid is non-zero. Example: lvid 123 and scene 5 give
        /// the base URL plus "&amp;lvid=123&amp;fromtype=5"; the base URL already carries a query
        /// string, which is why the join uses '&amp;'.
        /// </summary>
        public string GetVideoUrl(long lvid = 0L, int iFromScene = 0)
        {
            var strUrl = GetBaseUrl();
            if(lvid != 0L)
                strUrl = string.Format("{0}&lvid={1}&fromtype={2}", strUrl, lvid, iFromScene);
            return strUrl;
        }

        /// <summary>
        /// Picks the URL once and caches it: the debug ini value wins when the local test file
        /// exists and holds a value, otherwise a fixed URL is used for the dev or live environment.
        /// Later changes to that file or to bDevEnv are not picked up.
        /// </summary>
        private string GetBaseUrl()
        {
            if(string.IsNullOrEmpty(_videoUrl))
            {
                if (FXService.Instance.bDevEnv)
                {
                    if (File.Exists("C:\\huyatest1111.test"))
                    {
                        _videoUrl = GetDebugString("VideoPageUrl");
                    }
                    if(string.IsNullOrEmpty(_videoUrl))
                        _videoUrl = "https://test-www.video-site.example/video/discover/?is_pc=1&version=1";
                }
                else
                {
                    if (File.Exists("C:\\huyatest1111.test"))
                    {
                        _videoUrl = GetDebugString("VideoPageUrl");
                    }
                    if (string.IsNullOrEmpty(_videoUrl))
                        _videoUrl = "https://www.video-site.example/video/discover/?is_pc=1&version=1";
                }                
            }
            return _videoUrl;
        }

        /// <summary>
        /// Reads an option from the DebugOption section of the local test ini file through
        /// GetPrivateProfileString into a 2048-character buffer. A missing key, or an exception,
        /// gives an empty string.
        /// </summary>
        public static string GetDebugString(string optionName)
        {
            try
            {
                StringBuilder returnString = new StringBuilder(2048);
                WinApi.GetPrivateProfileString("DebugOption", optionName, "", returnString, 2048, "C:\\huyatest1111.test");
                return returnString.ToString();
            }
            catch (Exception e)
            {
                LogUtils.Error("MediaPlay", string.Format("exception=>{0}", e), 2);
            }
            return "";
        }

        /// <summary>
        /// Built once and cached. It ignores any parameter that is not a VideoModel. For a card it
        /// sets the player title, posts EnterVideoPage with the card's vid and a fixed scene, and
        /// reports the click with the card's vid, position, tab, label and collection id.
        /// </summary>
        public DelegateCommand PlayVideoCommand
        {
            get
            {
                return _playVideoCommand
                       ?? (_playVideoCommand = new DelegateCommand(o =>
                       {
                           try
                           {
                               var card = o as VideoModel;
                               if(card != null)
                               {
                                   VodPlayerVM.Instance.sPlayVideoName = card.sVideoName;
                                   MsgService.PostMsg(new EnterVideoPage()
                                   {
                                       GameName = "视频",
                                       GameID = -104,
                                       Vid = card.lVid,
                                       FromScene = 1002});
                                   var propParams = new List<Tuple<string,string>>
                                   {
                                     new Tuple<string, string>("vid",          card.lVid.ToString()),
                                     new Tuple<string, string>("indexpos",     card.IndexInCurrentPage.ToString()),
                                     new Tuple<string, string>("tab_name",     card.VideoChannel),
                                     new Tuple<string, string>("label",        card.TagName),
                                     new Tuple<string, string>("collect_id",   card.CollectionId),
                                   };
                                   WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", 
                                            propParams, "视频", "视频卡片");
                               }

                           }
                           catch (Exception e)
                           {
                               LogHelper.LogError(e.Message);
                           }
                       }));
            }
        }

        //------------------------- 定时器 -------------------------
        private System.Timers.Timer _videoPublishTimer;
        private string _configPath = "";
        /// <summary>
        /// Stays zero until SetCurrentAndNextDayTimeInterval sets it; StartUpdateVideoPublishTimer
        /// copies it into the timer interval.
        /// </summary>
        private TimeSpan _updateVideoIntervalTimeSpan = new TimeSpan(0);        //视频模块定时更新的时间间隔，统一为24小时更新一次

        /// <summary>
        /// Passing false sets the interval to the time left until the next local midnight; for
        /// example, at 22:30 it is 1 h 30 min. Passing true sets a fixed 24 h. The finally block
        /// restarts the timer even if working out the interval fails.
        /// </summary>
        public void SetCurrentAndNextDayTimeInterval(bool isResetTimer = false)
        {
            try {
                if (isResetTimer)
                {
                    _updateVideoIntervalTimeSpan = new TimeSpan(24, 0, 0);
                }
                else
                {
                    DateTime dateTime = DateTime.Now;
                    DateTime startTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
                    DateTime endTime = startTime.AddDays(1);
                    _updateVideoIntervalTimeSpan = endTime - dateTime;
                }

                LogHelper.LogInfo($"isResetTimer:{isResetTimer},_updateVideoIntervalTimeSpan:{_updateVideoIntervalTimeSpan}");
            } catch(Exception e) {
                LogHelper.LogError("SetCurrentAndNextDayTimeInterval error! " + e.Message);
            } finally {
                StartUpdateVideoPublishTimer();
            }
        }

        /// <summary>
        /// Creates the timer and attaches its handler only once, so repeated calls never add a
        /// second handler. A running timer is stopped before the new interval is applied and the
        /// timer is started again.
        /// </summary>
        public void StartUpdateVideoPublishTimer()
        {
            try {
                if (_videoPublishTimer == null)
                {
                    _videoPublishTimer = new System.Timers.Timer();
                    _videoPublishTimer.Elapsed += DoUpDateVideoPublish;
                }

                if (_videoPublishTimer.Enabled)
                {
                    _videoPublishTimer.Stop();
                    LogHelper.LogInfo("_videoPublishTimer Stop!");
                }

                _videoPublishTimer.Interval = _updateVideoIntervalTimeSpan.TotalMilliseconds;
                _videoPublishTimer.Start();
                LogHelper.LogInfo("_videoPublishTimer Start! ");
            } catch (Exception e) {
                LogHelper.LogError("StartAutoUpdateVideoPublishTimer exception " + e.Message);
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless a SynchronizingObject
        /// is set, so this handler runs off the UI thread. It rebuilds the labels of buffered and
        /// shown cards from their stored LastReqPublishTick and then re-arms the timer for 24 h.
        /// </summary>
        private void DoUpDateVideoPublish(object sender, EventArgs e)
        {
            try {
                if (_videoPublishTimer.Enabled)
                {
                    _videoPublishTimer.Stop();
                    LogHelper.LogInfo("_videoPublishTimer Stop!");
                }

                foreach (var card in vAllVideosInPage)
                {
                    card.PublishDateTime = TimeTickConvertToTimeStr(card.LastReqPublishTick);
                }
                foreach (var card in vVideos)
                {
                    card.PublishDateTime = TimeTickConvertToTimeStr(card.LastReqPublishTick);
                }

                SetCurrentAndNextDayTimeInterval(true);
                LogHelper.LogInfo("Auto Set NextDay Timer!");
            } catch (Exception ex) {
                LogHelper.LogError("DoUpDateVideoPublish exception " + ex.Message);
            }
        }

        /// <summary>
        /// Treats timestamp as Unix seconds, converts it to the "China Standard Time" zone and
        /// picks a label by calendar distance: same day shows HH:mm, one day shows a fixed label,
        /// up to 7 days shows MM-dd, up to 30 days shows a fixed label, the same year shows MM-dd,
        /// and the previous year shows MM-dd only until the anniversary. Example: a video from 10
        /// days ago gets the 30-day label. A negative value, or any exception, returns an empty
        /// string.
        /// </summary>
        private string TimeTickConvertToTimeStr(long timestamp)
        {
            try {
                if (timestamp > DateTime.Now.Ticks || timestamp < 0L)
                    throw new ArgumentException("timeTickConvertToStr argument exception，because value illegal!");

                var publishOffset = DateTimeOffset.FromUnixTimeSeconds(timestamp);
                var chinaZone = TimeZoneInfo.FindSystemTimeZoneById("China Standard Time");
                DateTime publishTime = TimeZoneInfo.ConvertTime(publishOffset, chinaZone).DateTime;
                DateTime now = DateTime.Now;

                if (now.Date == publishTime.Date)
                    return publishTime.ToString("HH:mm");
                if (now.Date - publishTime.Date <= TimeSpan.FromDays(1))
                    return "昨天";
                if (now.Date - publishTime.Date <= TimeSpan.FromDays(7))
                    return publishTime.ToString("MM-dd");
                if (now.Date - publishTime.Date <= TimeSpan.FromDays(30))
                    return "一周前";
                if (now.Year == publishTime.Year)
                    return publishTime.ToString("MM-dd");
                if (now.Year - publishTime.Year == 1)
                    return now.Date < publishTime.AddYears(1).Date ? publishTime.ToString("MM-dd") : "1年前";
                return string.Format("{0}年前", now.Year - publishTime.Year);
            } catch (Exception e) {
                LogHelper.LogError("TimeTickConvertToTimeStr error " + e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// A followed author (iUserOpt 1) takes priority over like counts. Otherwise the thresholds
        /// give one label for 10000 likes or more and another for 1000 or more; for example, 2500
        /// gets the thousand label and 999 gets an empty string.
        /// </summary>
        private string HandleTagNameStr(long likes, int iUserOpt)
        {
            try {
                if(iUserOpt == 1)
                    return "已关注";
                else if(likes >= 10000)
                    return "万人点赞";
                else if(likes >= 1000)
                    return "千人点赞";
            } catch(Exception e) {
                LogHelper.LogError("LikesConvertStr error " + e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Only items with iViewType 11 whose tMCard.iCardType is 1 become cards. Every other item,
        /// and any item with a null tItem, gives null, and the caller drops it.
        /// </summary>
        private VideoModel ParseVideoCardData(ZENTERIX.PcRecItem item)
        {
            try 
            {
                if(item.tItem == null) 
                {
                    LogHelper.LogInfo("ParseVideoCardData PcRecItem.tItem is null");
                    return null;
                }
                
                if (item.tItem.iViewType == 11 && item.tItem.tMCard.iCardType == 1) 
                {
                    var card = new VideoModel();
                    HandleVideoCardItem(item.tItem, card);
                    return card;
                }
            } catch (Exception e) {
                LogHelper.LogError("ParseVideoCardData error " + e.Message);
            }
            return null;
        }

        /// <summary>
        /// Fills videoCard in place from the first moment card only. If an exception occurs
        /// partway, it is logged and the partly filled card is still returned by
        /// ParseVideoCardData.
        /// </summary>
        private void HandleVideoCardItem(ZENTERIX.UserRecItem userRecItem, VideoModel videoCard)
        {
            try {
                if(userRecItem.tMCard.vMomentCard == null
                    || userRecItem.tMCard.vMomentCard.Count <= 0) {
                    
                    LogHelper.LogError("serRecItem.tMCard.vMomentCard is empty.");
                    return;
                }                 
                ZENTERIX.MomentInfo momInfo = userRecItem.tMCard.vMomentCard[0];

                videoCard.lVid = momInfo.tVideoInfo.lVid;
                videoCard.sVideoCover = momInfo.tVideoInfo.sVideoCover;
                videoCard.sVideoDuration = momInfo.tVideoInfo.sVideoDuration;
                videoCard.sNickname = momInfo.sNickName;
                // Line breaks in the title become spaces, so the name fits on the card's title
                // line.
                videoCard.sVideoName = momInfo.sTitle.Replace("\n",  " ").Replace("\r\n",  " ");
                videoCard.lPlayCount = momInfo.tVideoInfo.lVideoPlayNum;
                // The raw value is kept next to the formatted label so that the midnight timer can
                // rebuild the label later.
                videoCard.LastReqPublishTick = momInfo.iCTime;
                videoCard.PublishDateTime = TimeTickConvertToTimeStr(momInfo.iCTime);
                videoCard.TagName = HandleTagNameStr(momInfo.iFavorCount, momInfo.iUserOpt);

                // Only corner marks at iPos 1 fill the collection fields. For each such mark, the
                // moment decorations of type 18 are decoded, and the first one that gives base
                // info supplies CollectionId.
                var cornerMarks = userRecItem.vCornerMarks;
                if(cornerMarks != null) 
                {
                    foreach (var m in cornerMarks)
                    {
                        if (m.iPos == 1)
                        {
                            videoCard.CollectionTypeName = m.sText;
                            videoCard.CollectionTypeTextColor = m.sTextColor;
                            videoCard.CollectionTypeUrl = m.sIcon;
                            videoCard.CollectionBackImageUrl = m.iBackImage;
                            foreach(var i in momInfo.vMomentDecoration)
                            {
                                if(i.iType == 18)
                                {
                                    var info = WupHelper.ByteToResp<ZENTERIX.MomentVideoCollectionInfo>(i.vData.ToArray());
                                    if(info != null && info.tVideoCollectionBaseInfo != null) {
                                        videoCard.CollectionId = info.tVideoCollectionBaseInfo.iVideoCollectionId.ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // A card counts as paid when mMiscData holds a non-empty payment_package_id;
                // otherwise the package id is "0". When mMiscData is null, both fields keep their
                // defaults.
                var misc = momInfo.tVideoInfo.mMiscData;
                if(misc != null) {
                    string pkgid;
                    misc.TryGetValue("payment_package_id", out pkgid);
                    var bPayVideo = !string.IsNullOrEmpty(pkgid);
                    videoCard.bPayVideo = bPayVideo;
                    videoCard.sPaymentPackageId = bPayVideo ? pkgid : "0";
                }
            } catch (Exception e) {
                LogHelper.LogError("HandleVideoCardItem error " + e.Message);
            }
        }

        public bool m_bUIVisible {get;set;}

        /// <summary>
        /// Builds the path once under ApplicationData and creates the folder if it is missing. Any
        /// exception is swallowed, so callers get an empty string and must handle that case.
        /// </summary>
        private string GetConfigPath()
        {
            try
            {
                if (string.IsNullOrEmpty(_configPath))
                {
                    var strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"huyapclive\Config\User");
                    if (!Directory.Exists(strFolder))
                        Directory.CreateDirectory(strFolder);

                    _configPath = Path.Combine(strFolder, @"CommandConfig.ini");
                }
            }
            catch
            {
            }
            return _configPath;
        }

        /// <summary>
        /// Reads a key from the Config section into a 255-byte buffer and decodes as many bytes as
        /// the call reports, as UTF-8. A missing path or an exception returns defaultVal.
        /// </summary>
        private string GetConfigString(string optionName, string defaultVal = "")
        {
            try
            {
                var strPath = GetConfigPath();
                if(string.IsNullOrEmpty(strPath))
                    return defaultVal;

                var result = new byte[255];
                var bytesReturned = WinApi.GetPrivateProfileString("Config", optionName, defaultVal, result, result.Length, strPath);
                return Encoding.UTF8.GetString(result, 0, bytesReturned);  
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("exception=>{0}", e));
            }

            return defaultVal;
        }

        /// <summary>
        /// Returns the result of WritePrivateProfileString, and false when there is no config path
        /// or the write throws.
        /// </summary>
        private bool SetConfigString(string optionName, string val = "")
        {
            try
            {
                var strPath = GetConfigPath();
                if(string.IsNullOrEmpty(strPath))
                    return false;

                var bytesReturned = WinApi.WritePrivateProfileString("Config", optionName, val, strPath);
                return bytesReturned;  
            }
            catch (Exception e)
            {
                LogHelper.LogError(string.Format("exception=>{0}", e));
            }

            return false;
        }

        /// <summary>
        /// A missing or empty value gives false, and so does a non-integer value, because int.Parse
        /// throws and the exception is caught; "0" also gives false, and any other integer gives
        /// true.
        /// </summary>
        public bool IsShowedGuideByVideoPage()
        {
            try
            {
                var values = GetConfigString("ShowGuideByVideoPage");
                if(string.IsNullOrEmpty(values))
                    return false;
                return int.Parse(values) != 0;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Writes "1" under ShowGuideByVideoPage, so later calls to IsShowedGuideByVideoPage return
        /// true.
        /// </summary>
        public bool SetShowGuideFlagByVideoPage()
        {
            try
            {
                var val = SetConfigString("ShowGuideByVideoPage","1");
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Forwards to the web page only once Navigate has created it; before that, the call does
        /// nothing.
        /// </summary>
        public void ReCheckOpen()
        {
			try
			{
				_webSitePage?.ReCheckOpen();
			}
			catch (Exception e)
			{
				LogHelper.LogError (e.Message);
			}
		}

        /// <summary>
        /// Navigate and Refresh check this flag. Code outside this class sets it once Cef is ready.
        /// </summary>
        private bool _bIsInitializeCef = false;
        public bool bIsInitializeCef {
            get {
                return _bIsInitializeCef;
            }
            set {
                Set("bIsInitializeCef", ref _bIsInitializeCef, value);
            }
        }

        /// <summary>
        /// Stops and disposes the timer and clears the field, so a later
        /// SetCurrentAndNextDayTimeInterval call builds a new timer.
        /// </summary>
        public void DisposeTimer()
        {
            if (_videoPublishTimer != null)
            {
                _videoPublishTimer.Stop();
                _videoPublishTimer.Dispose();
                _videoPublishTimer = null;
                LogHelper.LogInfo("_videoPublishTimer Dispose!");
            }
        }

        /// <summary>
        /// Lazy&lt;T&gt; with the default mode is thread-safe, so only one shared instance is ever
        /// built, even when the first access comes from several threads.
        /// </summary>
        private static Lazy<VideoViewVM> _lazyVM = new Lazy<VideoViewVM>(() =>
        {
            var Instance = new VideoViewVM();
            return Instance;
        });

        public static VideoViewVM Instance
        {
            get
            {
                return _lazyVM.Value;
            }
        }

		public int _pageType;
		public int _lastPageType;
    }
}
