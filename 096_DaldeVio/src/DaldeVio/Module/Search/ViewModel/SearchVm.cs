/*
 * Drives a search results screen. A keyword query fills a summary view of games, presenters, live
 * channels, guilds and videos, and separate tabs page through live channels, presenters and
 * videos. DoSearch starts the flow: _search sends the keyword request and then a video request,
 * and hands the results to _updateData and _updateVideoData, which fill the bound collections and
 * visibility flags. Tab requests go through NetService callbacks that replace or append list
 * contents, rebuild the page-number strips and clear bLoading. The window width decides how many
 * items each summary block shows and how large they are. Clear snapshots the visible lists, and
 * Show restores them when the keyword is unchanged.
 */
using DaldeVio.Helpers;
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Search.View;
using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Reflection.Metadata;
using System.Windows;
using System.Windows.Controls;
using Wup;
using System.Threading.Tasks;
using System.Threading;
using Helper = BelvaTra.UI.Helper;

namespace DaldeVio.Module.Search.ViewModel
{
    /// <summary>
    /// One shared instance, reached through Instance, holds all search state. Bound views read its
    /// properties, and the nested PresenterTagItem and PageNumberItem types feed the filter tags
    /// and the page strips.
    /// </summary>
    public class SearchVm : ViewModelBase
    {
        // 页面引用
        public SearchPage SearchViewPage;

        // 构造
        public SearchVm()
        {
            // The two fixed tags sit at indices 0 and 1, each with iLiveState equal to its index.
            // _updateData appends guild tags from index 2 with the same rule, and
            // SearchPresenterList relies on index equalling iLiveState when it selects
            // vPresenterTags[liveState].
            _vPresenterTags.Add(new PresenterTagItem("全部", true, 0));
            _vPresenterTags.Add(new PresenterTagItem("直播中", false, 1));
        }
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, even if several threads read
        /// Instance at the same moment. The constructor stays public, so other instances can still
        /// be made, but they share no state with this one.
        /// </summary>
        static readonly Lazy<SearchVm> Lazy = new Lazy<SearchVm>(() =>
        {
            return new SearchVm();
        });
        public static SearchVm Instance { get => Lazy.Value; }

        // MARK:初始展示评率

        // 单次请求次数
        private const int _iMaxLive = 24;
        /// <summary>
        /// _iIncreaseLive is how many live channels IncreaseLiveData appends per call from the
        /// cached LivePageInfo. _iMaxLive above bounds the first batch that SearchLiveList shows.
        /// </summary>
        private const int _iIncreaseLive = 12;
        /// <summary>
        /// These four sizes are starting values only. _search recomputes them from the window width
        /// before each query, and ChangeTabSize can raise them on resize. The presenter, live and
        /// video sizes are two rows' worth, the per-row count times 2.
        /// </summary>
        private int _iInitGameSize = 6;
        private int _iMaxPresentPageSize = 12;
        private int _iMaxLivePageSize = 8;
        private int _iMaxVideoPageSize = 8;

        /// <summary>
        /// Main window width minus 165, written on the UI thread by GetWndWidth when the search
        /// page has no measured width yet; it stays 0 until then.
        /// </summary>
        private double dFirstSearchWidth;

        // MARK:头部信息
        public double TabHeight { get; set; } = 600;
        // 选择搜索关键词
        private string _sSearchKeySave;
        /// <summary>
        /// _sSearchKeySave above holds the keyword captured by Clear. Show and _search compare it
        /// with sSearchKey to decide whether the saved lists still belong to the current search.
        /// </summary>
        private string _sSearchKey;
        /// <summary>
        /// Set raises change notification. The current keyword is also sent as sCacheId by the live
        /// and presenter page requests, so paging asks for the server's cached result for this
        /// keyword.
        /// </summary>
        public string sSearchKey { get => _sSearchKey; set => Set(nameof(sSearchKey), ref _sSearchKey, value); }
        // 搜索总数
        private int _iSearchCount;
        // 搜索总数显示
        private string _sSearchCountOutput;
        // 直播频道搜索总数
        private int _iLiveCount;
        // 直播频道搜索总数显示
        private string _sLiveCountOutput;
        // 主播搜索总数
        private int _iPresenterCount;
        // 主播搜索总数显示
        private string _sPresenterCountOutput;
        // 视频搜索总数
        private int _iVideoCount;
        // 视频搜索总数显示
        private string _sVideoCountOutput;
        // 更新主播、直播搜索总数
        private void UpdateSearchCount()
        {
            // Called from each category count setter, so the total is recomputed whenever any of
            // the three changes. iSearchCount's setter then refreshes its own display string.
            iSearchCount = iLiveCount + iPresenterCount + iVideoCount;
        }
        /// <summary>
        /// Display strings cap at 1000: a count of 1000 shows "1000", while 1001 or more shows
        /// "1000+". The same rule applies to each category count below.
        /// </summary>
        public int iSearchCount { get => _iSearchCount; set { Set(nameof(iSearchCount), ref _iSearchCount, value); sSearchCountOutput = value > 1000 ? "1000+" : value.ToString(); } }
        public string sSearchCountOutput { get => _sSearchCountOutput; set => Set(nameof(sSearchCountOutput), ref _sSearchCountOutput, value); }
        /// <summary>
        /// The backing field is set before UpdateSearchCount reads iLiveCount, so the total already
        /// includes the new value.
        /// </summary>
        public int iLiveCount { get => _iLiveCount; set { Set(nameof(iLiveCount), ref _iLiveCount, value); UpdateSearchCount(); sLiveCountOutput = value > 1000 ? "1000+" : value.ToString(); } }
        public string sLiveCountOutput { get => _sLiveCountOutput; set => Set(nameof(sLiveCountOutput), ref _sLiveCountOutput, value); }
        public int iPresenterCount { get => _iPresenterCount; set { Set(nameof(iPresenterCount), ref _iPresenterCount, value); UpdateSearchCount(); sPresenterCountOutput = value > 1000 ? "1000+" : value.ToString(); } }
        public string sPresenterCountOutput { get => _sPresenterCountOutput; set => Set(nameof(sPresenterCountOutput), ref _sPresenterCountOutput, value); }
        public int iVideoCount { get => _iVideoCount; set { Set(nameof(iVideoCount), ref _iVideoCount, value); UpdateSearchCount(); sVideoCountOutput = value > 1000 ? "1000+" : value.ToString(); } }
        public string sVideoCountOutput { get => _sVideoCountOutput; set => Set(nameof(sVideoCountOutput), ref _sVideoCountOutput, value); }
        // 游戏
        private bool _bShowMoreClassBtn;
        /// <summary>
        /// True when the summary game list holds more games than are shown. ShowMoreGame clears it
        /// and appends the rest.
        /// </summary>
        public bool bShowMoreClassBtn
        {
            get => _bShowMoreClassBtn;
            set => Set(nameof(bShowMoreClassBtn), ref _bShowMoreClassBtn, value);
        }

        /// <summary>
        /// Read by PresenterCmd. 0 means the summary tab, where click positions are indexes into
        /// vSummaryPresenterInfo; any other value is treated as the presenter tab.
        /// </summary>
        public int iSelectedTab { get; set; }

        /// <summary>
        /// Last keyword response passed to _updateData. It is kept so ChangeTabSize can re-run
        /// _updateData in adding mode and so IncreaseLiveData can check that a search has happened.
        /// It becomes null when _updateData receives null.
        /// </summary>
        public GetResultByKeyWordRsp SearchDataRsp { get; set; }
        /// <summary>
        /// Last video response accepted by _updateVideoData. IncreaseVideoData does nothing until
        /// it is set, and ChangeTabSize reuses it to top up the summary video block.
        /// </summary>
        public GetMomentInfoSearchResultRsp SearchVideoDataRsp { get; set; }

        /// <summary>
        /// Full channel list of the last live page. vSubChannelInfo shows only a prefix of it, and
        /// IncreaseLiveData appends further items from here.
        /// </summary>
        public List<LiveChannelInfo> LivePageInfo { get; set; }
        /// <summary>
        /// Moments from the latest video page response only; the bound list vVideoInfo accumulates
        /// every page instead.
        /// </summary>
        public List<MomentInfo> VideoPageInfo { get; set; }

        // tab切换记录

        private int _iSelectIndex;
        /// <summary>
        /// Bound selection index with change notification. Nothing in this class reads or writes it
        /// besides the property itself.
        /// </summary>
        public int iSelectIndex { get => _iSelectIndex; set => Set(nameof(iSelectIndex), ref _iSelectIndex, value); }

        /// <summary>
        /// _roomIdSearchInfoSave is filled by Clear and copied back by Show. The bound
        /// RoomIdSearchInfo holds at most one card, which _updateData builds from the first summary
        /// channel or presenter that has a room id.
        /// </summary>
        private ObservableCollection<RoomIdModel> _roomIdSearchInfoSave = new ObservableCollection<RoomIdModel>();
        private ObservableCollection<RoomIdModel> _roomIdSearchInfo = new ObservableCollection<RoomIdModel>();
        public ObservableCollection<RoomIdModel> RoomIdSearchInfo
        {
            get { return _roomIdSearchInfo; }
            set
            {
                Set(nameof(RoomIdSearchInfo), ref _roomIdSearchInfo, value);
            }
        }
        /// <summary>
        /// Becomes visible only when _updateData has built a room card; it starts hidden.
        /// </summary>
        private Visibility _roomIdSearchVisible = Visibility.Hidden;
        public Visibility RoomIdSearchVisible { get { return _roomIdSearchVisible; } set => Set(nameof(RoomIdSearchVisible), ref _roomIdSearchVisible, value); }

        /// <summary>
        /// Default item sizes, used until ChangeTabSize computes them from the window width. The
        /// bound properties below mirror the static ItemWidth and ItemHeight values that
        /// ChangeTabSize also writes to each control type.
        /// </summary>
        private double _gameWidth = 170;
        private double _gameHeight = 180;
        private double _gameShowWidth = 257;
        private double _gameShowHeight = 214;
        private double _presenterWidth = 170;
        private double _presenterHeight = 180;
        private double _videoShowWidth = 257;
        private double _videoShowHeight = 214;

        public double GameWidth { get => _gameWidth; set => Set(nameof(GameWidth), ref _gameWidth, value); }
        public double GameHeight { get => _gameHeight; set => Set(nameof(GameHeight), ref _gameHeight, value); }
        public double GameShowWidth { get => _gameShowWidth; set => Set(nameof(GameShowWidth), ref _gameShowWidth, value); }
        public double GameShowHeight { get => _gameShowHeight; set => Set(nameof(GameShowHeight), ref _gameShowHeight, value); }
        public double PresenterWidth { get => _presenterWidth; set => Set(nameof(PresenterWidth), ref _presenterWidth, value); }
        public double PresenterHeight { get => _presenterHeight; set => Set(nameof(PresenterHeight), ref _presenterHeight, value); }
        public double VideoShowWidth { get => _videoShowWidth; set => Set(nameof(VideoShowWidth), ref _videoShowWidth, value); }

        public double VideoShowHeight { get => _videoShowHeight; set => Set(nameof(VideoShowHeight), ref _videoShowHeight, value); }

        /// <summary>
        /// Runs on resize. While no request is loading, it works out how many items fit per row in
        /// each block at the current page width. If a count grows, it re-applies the cached
        /// responses in adding mode, so the blocks gain items without being cleared. It then sets
        /// per-row counts and item sizes on each control type from newWidth; this part also runs
        /// during loading.
        /// </summary>
        public void ChangeTabSize(double newWidth, double newHeight)
        {
            // TabHeight is a plain auto-property, so this assignment raises no change
            // notification.
            TabHeight = newHeight;
            if (!bLoading)
            {
                var iPageWidth = GetWndWidth();
                // Each count is the usable width (page width minus the page gap) divided by one
                // item's width and truncated. Live and video items include their gap in the
                // divisor.
                var iMaxGameSize = (int)((iPageWidth - SearchPage._normalGap) / GameCtrl._normalWidth);
                var iMaxPresentPageSize = (int)((iPageWidth - SearchPage._normalGap) / PresenterCtrl._normalWidth);
                var iMaxLivePageSize = (int)((iPageWidth - SearchPage._normalGap) / (GameShowControl._normalWidth + GameShowControl._gapWidth));
                var iMaxVideoPageSize = (int)((iPageWidth - SearchPage._normalGap) / (VideoShowControl._normalWidth + VideoShowControl._gapWidth));
                // Games, presenters and live channels share one refresh. If any of them can show
                // more, all three limits are overwritten from the new width (presenter and live as
                // two rows), and _updateData appends the difference. So one limit can drop when
                // another grows, but items already shown are not removed.
                if (iMaxGameSize > _iInitGameSize || iMaxPresentPageSize * 2 > _iMaxPresentPageSize || iMaxLivePageSize * 2 > _iMaxLivePageSize)
                {
                    _iInitGameSize = iMaxGameSize;
                    _iMaxPresentPageSize = iMaxPresentPageSize * 2;
                    _iMaxLivePageSize = iMaxLivePageSize * 2;
                    _updateData(SearchDataRsp, true);
                }
                // Videos are checked on their own, so only the video summary is topped up from
                // SearchVideoDataRsp.
                if (iMaxVideoPageSize * 2 > _iMaxVideoPageSize)
                {
                    _iMaxVideoPageSize = iMaxVideoPageSize * 2;
                    _updateVideoData(SearchVideoDataRsp, true);
                }
            }

            // Columns per row are newWidth over one item plus its gap, truncated, and never below
            // 1, so the divisions that follow never divide by zero. For example, if item plus gap
            // were 250, a width of 1000 would give 4 columns.
            GameShowControl.LineNum = Math.Max(1, (int)(newWidth / (GameShowControl._normalWidth + GameShowControl._gapWidth)));
            // Item width fills the row evenly: the integer width divided by the columns, minus one
            // gap. With width 1001 and 4 columns this is 250 minus the gap, since the division is
            // integer.
            var itemWid = (int)(int)newWidth / GameShowControl.LineNum - GameShowControl._gapWidth;
            GameShowWidth = GameShowControl.ItemWidth = itemWid;
            // Height keeps the control's normal aspect ratio for the scaled width, then adds a
            // fixed 70.
            GameShowHeight = GameShowControl.ItemHeight = itemWid * GameShowControl._normalHeight / GameShowControl._normalWidth + 70;
            //视频专区
            VideoShowControl.LineNum = Math.Max(1, (int)(newWidth / (VideoShowControl._normalWidth + VideoShowControl._gapWidth)));
            // Video cards use the same column and aspect-ratio rule as the live cards, with the
            // video control's own normal size and gap.
            var viewsWidth = (int)(int)newWidth / VideoShowControl.LineNum - VideoShowControl._gapWidth;
             VideoShowWidth = VideoShowControl.ItemWidth = viewsWidth;
            VideoShowHeight = VideoShowControl.ItemHeight = viewsWidth * VideoShowControl._normalHeight / VideoShowControl._normalWidth + 70;

            //主播
            PresenterCtrl.LineNum = Math.Max(1, (int)(((int)newWidth - SearchPage._normalGap) / PresenterCtrl._normalWidth));
            // Presenter and game columns subtract the page gap before dividing. Item width stays a
            // double with no gap subtracted, so the cards share the usable row width exactly.
            var presenterWid = (newWidth - SearchPage._normalGap )/ PresenterCtrl.LineNum ;
            PresenterWidth = PresenterCtrl.ItemWidth = presenterWid;
            //主播排版需要另外加10，否则会过度挤压。
            PresenterHeight = PresenterCtrl.ItemHeight = PresenterWidth + 10;

            //游戏
            GameCtrl.LineNum = Math.Max(1, (int)(((int)newWidth - SearchPage._normalGap) / GameCtrl._normalWidth));
            // Game cards use the same column rule as presenters, with GameCtrl's normal width.
            var gameWid = (newWidth - SearchPage._normalGap) / GameCtrl.LineNum ;
            GameWidth = GameCtrl.ItemWidth = gameWid;
            GameHeight = GameCtrl.ItemHeight = PresenterWidth + 10;
        }
        /// <summary>
        /// Has the same parameters as ChangeTabSize, so ChangeTabSize fits this delegate type.
        /// </summary>
        public delegate void ChangeTabSizeActionHandler(double newWidth, double newHeight);


        /// <summary>
        /// Width used for item counts. It is the page's measured width when available, otherwise
        /// the main window width minus 165 read on the UI thread, otherwise 1056. The fallbacks let
        /// counts be computed before the page has been laid out.
        /// </summary>
        private int GetWndWidth()
        {
            int iPageWidth = 0;
            if (SearchViewPage != null)
            {
                iPageWidth = (int)SearchViewPage.ActualWidth;
            }
            // ActualWidth is 0 before the page is measured, and a null page also leaves 0, so both
            // cases take the window-based path.
            if (iPageWidth == 0)
            {
                Helper.InvokeOnUI(() =>
                {
                    dFirstSearchWidth = Application.Current.MainWindow.ActualWidth - 165;
                });
                // If the window-based width is still 0, the fixed 1056 keeps the count arithmetic
                // positive.
                if (dFirstSearchWidth != 0)
                {

                    iPageWidth = (int)dFirstSearchWidth;
                }
                else
                {
                    iPageWidth = 1056;
                }
            }
            return iPageWidth;
        }








        // 拆详情游戏列表
        private ObservableCollection<SSGameInfo> _vGameInfo = new ObservableCollection<SSGameInfo>();
        /// <summary>
        /// The *Save collections are snapshots filled by Clear and restored by Show; the matching
        /// collections without the suffix are the ones bound to the view. The game snapshot stores
        /// what was shown (vClassInfoShow), not the full game list.
        /// </summary>
        private readonly ObservableCollection<SSGameInfo> _vGameInfoShowSave = new ObservableCollection<SSGameInfo>();
        /// <summary>
        /// vClassInfoShow is the visible prefix of _vGameInfo. _updateData fills it up to
        /// _iInitGameSize and ShowMoreGame appends the remainder. When all games fit, it can be the
        /// very same collection object as _vGameInfo.
        /// </summary>
        private ObservableCollection<SSGameInfo> _vClassInfoShow = new ObservableCollection<SSGameInfo>();
        public ObservableCollection<SSGameInfo> vClassInfoShow { get => _vClassInfoShow; set => Set(nameof(vClassInfoShow), ref _vClassInfoShow, value); }
        private Visibility _classInfoVisible = Visibility.Hidden;
        /// <summary>
        /// Visible only when the keyword response has at least one entry in vGameInfo.
        /// </summary>
        public Visibility ClassInfoVisible { get => _classInfoVisible; set => Set(nameof(ClassInfoVisible), ref _classInfoVisible, value); }



        //综合-主播模块
        private readonly ObservableCollection<SSPresenterInfo> _vSummaryPresenterInfoSave = new ObservableCollection<SSPresenterInfo>();
        /// <summary>
        /// Summary presenter block, holding at most _iMaxPresentPageSize entries from the keyword
        /// response; the presenter tab uses vPresenterInfo instead.
        /// </summary>
        private ObservableCollection<SSPresenterInfo> _vSummaryPresenterInfo = new ObservableCollection<SSPresenterInfo>();
        public ObservableCollection<SSPresenterInfo> vSummaryPresenterInfo { get => _vSummaryPresenterInfo; set => Set(nameof(vSummaryPresenterInfo), ref _vSummaryPresenterInfo, value); }
        private Visibility _summaryPresenterVisible = Visibility.Hidden;
        public Visibility SummaryPresenterVisible { get => _summaryPresenterVisible; set => Set(nameof(SummaryPresenterVisible), ref _summaryPresenterVisible, value); }
        // 综合-直播频道模块
        private readonly ObservableCollection<LiveChannelInfo> _vSummarySubChannelInfoSave = new ObservableCollection<LiveChannelInfo>();
        /// <summary>
        /// Summary channel block, capped at _iMaxLivePageSize, with each intro flattened to one
        /// line.
        /// </summary>
        private ObservableCollection<LiveChannelInfo> _vSummarySubChannelInfo = new ObservableCollection<LiveChannelInfo>();
        public ObservableCollection<LiveChannelInfo> vSummarySubChannelInfo { get => _vSummarySubChannelInfo; set => Set(nameof(vSummarySubChannelInfo), ref _vSummarySubChannelInfo, value); }
        private Visibility _summarySubChannelVisible = Visibility.Hidden;
        public Visibility SummarySubChannelVisible { get => _summarySubChannelVisible; set => Set(nameof(SummarySubChannelVisible), ref _summarySubChannelVisible, value); }
        //视频模块
        private readonly ObservableCollection<MomentInfo> _vSummaryVideoInfoSave = new ObservableCollection<MomentInfo>();
        /// <summary>
        /// Summary video block, capped at _iMaxVideoPageSize; the video tab's growing list is
        /// vVideoInfo.
        /// </summary>
        private ObservableCollection<MomentInfo> _vSummaryVideoInfo = new ObservableCollection<MomentInfo>();
        public ObservableCollection<MomentInfo> vSummaryVideoInfo { get => _vSummaryVideoInfo; set => Set(nameof(vSummaryVideoInfo), ref _vSummaryVideoInfo, value); }
        private Visibility _summaryVideoVisible = Visibility.Hidden;
        public Visibility SummaryVideoVisible { get => _summaryVideoVisible; set => Set(nameof(SummaryVideoVisible), ref _summaryVideoVisible, value); }


        // 主播详情主播列表
        private readonly ObservableCollection<SSPresenterInfo> _vPresenterInfoSave = new ObservableCollection<SSPresenterInfo>();
        /// <summary>
        /// One page from SearchPresenterHandler, replaced on each page change. _updateData resets
        /// it to an empty collection on a fresh search.
        /// </summary>
        private ObservableCollection<SSPresenterInfo> _vPresenterInfo = new ObservableCollection<SSPresenterInfo>();
        public ObservableCollection<SSPresenterInfo> vPresenterInfo { get => _vPresenterInfo; set => Set(nameof(vPresenterInfo), ref _vPresenterInfo, value); }

        // 直播详情直播列表
        private readonly ObservableCollection<LiveChannelInfo> _vSubChannelInfoSave = new ObservableCollection<LiveChannelInfo>();

        /// <summary>
        /// Live tab list. SearchLiveList sets it to the first part of a page, and IncreaseLiveData
        /// appends more from LivePageInfo.
        /// </summary>
        private ObservableCollection<LiveChannelInfo> _vSubChannelInfo = new ObservableCollection<LiveChannelInfo>();
        public ObservableCollection<LiveChannelInfo> vSubChannelInfo { get => _vSubChannelInfo; set => Set(nameof(vSubChannelInfo), ref _vSubChannelInfo, value); }


        // 视频页的视频列表
        private readonly ObservableCollection<MomentInfo> _vVideoInfoSave = new ObservableCollection<MomentInfo>();
        /// <summary>
        /// Video tab list. SearchVideoList appends each page to it rather than replacing it.
        /// </summary>
        private ObservableCollection<MomentInfo> _vVideoInfo = new ObservableCollection<MomentInfo>();
        public ObservableCollection<MomentInfo> vVideoInfo { get => _vVideoInfo; set => Set(nameof(vVideoInfo), ref _vVideoInfo, value); }

        // MARK:公会信息

        // 工会列表
        private readonly ObservableCollection<SSGuildInfo> _vGuildInfoSave = new ObservableCollection<SSGuildInfo>();
        /// <summary>
        /// Guild list from the keyword response. Its order defines the guild tags: guild i gets tag
        /// index i + 2 and iLiveState i + 2.
        /// </summary>
        private ObservableCollection<SSGuildInfo> _vGuildInfo = new ObservableCollection<SSGuildInfo>();
        public ObservableCollection<SSGuildInfo> vGuildInfo { get => _vGuildInfo; set => Set(nameof(vGuildInfo), ref _vGuildInfo, value); }

        // MARK:TAG显示

        // 主播-显示主播 游戏过多时 展示更多按钮
        private bool _bPresenterShowAllBtn;
        /// <summary>
        /// Each show-all flag is true when the server total exceeds the number of items in the
        /// matching summary block.
        /// </summary>
        public bool bPresenterShowAllBtn { get => _bPresenterShowAllBtn; set => Set(nameof(bPresenterShowAllBtn), ref _bPresenterShowAllBtn, value); }
        // 直播-显示直播频道 游戏过多时 展示更多按钮
        private bool _bLiveShowAllBtn;
        public bool bLiveShowAllBtn { get => _bLiveShowAllBtn; set => Set(nameof(bLiveShowAllBtn), ref _bLiveShowAllBtn, value); }
        // 视频-显示视频  游戏过多时 展示更多按钮
        private bool _bVideoShowAllBtn;
        public bool bVideoShowAllBtn { get => _bVideoShowAllBtn; set => Set(nameof(bVideoShowAllBtn), ref _bVideoShowAllBtn, value); }

        /// <summary>
        /// Visible only when at least one simulator game with details was posted to the game
        /// center.
        /// </summary>
        private Visibility _gameInfoVisible = Visibility.Hidden;
        public Visibility GameInfoVisible { get => _gameInfoVisible; set => Set(nameof(GameInfoVisible), ref _gameInfoVisible, value); }


        /// <summary>
        /// Actions set by the view. Each is invoked with ?., so nothing happens while no view has
        /// attached one.
        /// </summary>
        public Action ResetTabAction { get; set; }
        public Action LivePageScrollToHomeAction { get; set; }
        // 直播频道-当前Page
        public int iLiveCurrentPage { get; set; }
        // 直播频道-最大Page
        private int _iLiveMaxPageNum;
        /// <summary>
        /// The current page above is zero-based while page strip items are one-based, so the page
        /// commands subtract 1. This value is the last zero-based page index, ceil(total / page
        /// size) - 1.
        /// </summary>
        public int iLiveMaxPageNum { get => _iLiveMaxPageNum; set => Set(nameof(iLiveMaxPageNum), ref _iLiveMaxPageNum, value); }
        // 是否展示LivePage
        private bool _bShowLivePageLayout;
        public bool bShowLivePageLayout { get => _bShowLivePageLayout; set => Set(nameof(bShowLivePageLayout), ref _bShowLivePageLayout, value); }
        // Page组件的列表
        private ObservableCollection<PageNumberItem> _vLiveLeftPageList = new ObservableCollection<PageNumberItem>();
        /// <summary>
        /// The page strip is split into left, middle and right lists, and the Update*PageList
        /// methods decide which page numbers go into each.
        /// </summary>
        public ObservableCollection<PageNumberItem> vLiveLeftPageList { get => _vLiveLeftPageList; set => Set(nameof(vLiveLeftPageList), ref _vLiveLeftPageList, value); }

        private ObservableCollection<PageNumberItem> _vLiveMiddlePageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vLiveMiddlePageList { get => _vLiveMiddlePageList; set => Set(nameof(vLiveMiddlePageList), ref _vLiveMiddlePageList, value); }

        private ObservableCollection<PageNumberItem> _vLiveRightPageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vLiveRightPageList { get => _vLiveRightPageList; set => Set(nameof(vLiveRightPageList), ref _vLiveRightPageList, value); }
        public Action PresenterPageScrollToHomeAction { get; set; }
        // 主播详情-当前Page
        public int iPresenterCurrentPage { get; set; }
        // 主播详情-最大Page
        private int _iPresenterMaxPageNum;
        public int iPresenterMaxPageNum { get => _iPresenterMaxPageNum; set => Set(nameof(iPresenterMaxPageNum), ref _iPresenterMaxPageNum, value); }
        // 是否展示PresenterPage
        private bool _bShowPresenterPageLayout;
        public bool bShowPresenterPageLayout { get => _bShowPresenterPageLayout; set => Set(nameof(bShowPresenterPageLayout), ref _bShowPresenterPageLayout, value); }
        // Page组件的列表
        private ObservableCollection<PageNumberItem> _vPresenterLeftPageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vPresenterLeftPageList { get => _vPresenterLeftPageList; set => Set(nameof(vPresenterLeftPageList), ref _vPresenterLeftPageList, value); }

        private ObservableCollection<PageNumberItem> _vPresenterMiddlePageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vPresenterMiddlePageList { get => _vPresenterMiddlePageList; set => Set(nameof(vPresenterMiddlePageList), ref _vPresenterMiddlePageList, value); }

        private ObservableCollection<PageNumberItem> _vPresenterRightPageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vPresenterRightPageList { get => _vPresenterRightPageList; set => Set(nameof(vPresenterRightPageList), ref _vPresenterRightPageList, value); }

        // 直播频道-每页大小
        public const int kLivePageSize = 60;
        // 主播详情-每页大小
        public const int kPresenterPageSize = 60;

        /// <summary>
        /// Invoked by InitVideoList each time the video tab is initialised, before any fetch.
        /// </summary>
        public Action VideoPageScrollToHomeAction { get; set; }
        // 视频-当前Page
        public int iVideoCurrentPage { get; set; }
        // 视频-最大Page
        private int _iVideoMaxPageNum;
        public int iVideoMaxPageNum { get => _iVideoMaxPageNum; set => Set(nameof(iVideoMaxPageNum), ref _iVideoMaxPageNum, value); }
        // 是否展示VideoPage
        private bool _bShowVideoPageLayout;
        public bool bShowVideoPageLayout { get => _bShowVideoPageLayout; set => Set(nameof(bShowVideoPageLayout), ref _bShowVideoPageLayout, value); }
        // Page组件的列表
        private ObservableCollection<PageNumberItem> _vVideoLeftPageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vVideoLeftPageList { get => _vVideoLeftPageList; set => Set(nameof(vVideoLeftPageList), ref _vVideoLeftPageList, value); }

        private ObservableCollection<PageNumberItem> _vVideoMiddlePageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vVideoMiddlePageList { get => _vVideoMiddlePageList; set => Set(nameof(vVideoMiddlePageList), ref _vVideoMiddlePageList, value); }

        private ObservableCollection<PageNumberItem> _vVideoRightPageList = new ObservableCollection<PageNumberItem>();
        public ObservableCollection<PageNumberItem> vVideoRightPageList { get => _vVideoRightPageList; set => Set(nameof(vVideoRightPageList), ref _vVideoRightPageList, value); }
        // 视频-每页大小
        public const int kVideoPageSize = 12;

        // 视频-上一次拉新视频时间
        private long LastIncreaseVideoTime { get; set; }

        // 主播当前状态 0: 无；1：直播中
        public int iPresenterLiveSteate { get; set; }

        /// <summary>
        /// Cleared by Clear and set again by Show. While it is false, IncreaseLiveData and
        /// IncreaseVideoData return at once, so scroll-driven loads stop between those two calls.
        /// </summary>
        private bool bCanIncrease = true;

        /// <summary>
        /// Filter tags for the presenter tab: indices 0 and 1 are fixed, and guild tags follow.
        /// </summary>
        private ObservableCollection<PresenterTagItem> _vPresenterTags = new ObservableCollection<PresenterTagItem>();
        public ObservableCollection<PresenterTagItem> vPresenterTags
        {
            get => _vPresenterTags;
            set => Set(nameof(vPresenterTags), ref _vPresenterTags, value);
        }

        /// <summary>
        /// A bindable filter tag. Its iLiveState is what SearchPresenterList receives: 0 and 1 go
        /// to the general presenter query as the live state, and 2 and above pick the guild at
        /// index iLiveState - 2.
        /// </summary>
        public class PresenterTagItem : ViewModelBase
        {
            public string _sTagName = "";
            public string sTagName
            {
                get => _sTagName;
                set => Set(nameof(sTagName), ref _sTagName, value);
            }
            private bool _bIsSelected = false;
            public bool bIsSelected
            {
                get => _bIsSelected;
                set => Set(nameof(bIsSelected), ref _bIsSelected, value);
            }

            /// <summary>
            /// -1 for tags built with the parameterless constructor, which is outside the range
            /// used by the tags this class creates.
            /// </summary>
            private int _iLiveState = -1;
            public int iLiveState { get => _iLiveState; set => Set(nameof(iLiveState), ref _iLiveState, value); }

            public PresenterTagItem() { }
            public PresenterTagItem(string tag, bool selected, int LiveState)
            {
                sTagName = tag;
                bIsSelected = selected;
                this.iLiveState = LiveState;
            }
        }


        /// <summary>
        /// True while a request is in flight, and ChangeTabSize skips its reloads while it is set.
        /// Each request callback clears it in finally, and _search clears it after the keyword
        /// response.
        /// </summary>
        private bool _bLoading;
        public bool bLoading { get { return _bLoading; } set => Set(nameof(bLoading), ref _bLoading, value); }
        /// <summary>
        /// Cursor for the video search. It is sent as iIndex and replaced by the index the server
        /// returns, so successive SearchVideoList calls continue where the last one stopped. It is
        /// reset to 0 on a fresh video response.
        /// </summary>
        public int iVideoIndexSave { get; set; }

        /// <summary>
        /// Invoked 300 ms after new videos are appended to vVideoInfo.
        /// </summary>
        public Action VideoScBottomCall;

        #region Command
        /// <summary>
        /// Switches the presenter filter. It stores the tag's state so that paging reuses it, then
        /// loads page 0 for it; exceptions are swallowed.
        /// </summary>
        private DelegateCommand _presenterTagCmd;
        public DelegateCommand PresenterTagCmd
        {
            get
            {
                return _presenterTagCmd ?? (_presenterTagCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if ((obj as PresenterTagItem) != null)
                        {
                            this.iPresenterLiveSteate = (obj as PresenterTagItem).iLiveState;
                            SearchPresenterList(0, (obj as PresenterTagItem).iLiveState);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }
        private DelegateCommand _presenterCmd;
        /// <summary>
        /// Opens the presenter's room, then reports the click with the card's position. On the
        /// presenter tab the position counts across pages: index 5 on page 2 reports 5 + 2 * 60 =
        /// 125.
        /// </summary>
        public DelegateCommand PresenterCmd
        {
            get
            {
                return _presenterCmd ?? (_presenterCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj is not SSPresenterInfo item)
                        {
                            return;
                        }
                        // The room is entered before the report is built, so a failure while
                        // reporting is caught without undoing the navigation.
                        GoToRoom(true, item.lPresenterId);
                        string curPage = "搜索结果页";
                        int posIndex = -1;
                        String tabName = "";
                        if (this.iSelectedTab == 0)
                        {
                            tabName = "综合/主播卡片";
                            posIndex = this.vSummaryPresenterInfo.IndexOf(item);
                        }
                        else
                        {
                            tabName = "主播/主播卡片";
                            // 60 equals kPresenterPageSize, the page size of the presenter tab.
                            posIndex = this.vPresenterInfo.IndexOf(item) + this.iPresenterCurrentPage * 60;
                        }
                        List<Tuple<string, string>> toBeReported = new List<Tuple<string, string>>() { new Tuple<string,string> ("anchor_uid", item.lPresenterId.ToString()),
                            new Tuple<string,string> ("game_id", item.iGameId.ToString()),
                            new Tuple<string,string> ("indexpos", posIndex.ToString()),
                        };
                        WelriTo.ReportEventWithPropParam("click/anchor_card", "点击主播卡片", toBeReported, curPage, tabName);
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }
        private DelegateCommand _roomIdCmd;
        /// <summary>
        /// Room card click: enters the room of the card's presenter uid, logging any failure.
        /// </summary>
        public DelegateCommand RoomIdCmd
        {
            get
            {
                return _roomIdCmd ?? (_roomIdCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj is not RoomIdModel item) return;
                        GoToRoom(true, item.lPresenterUid);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        private DelegateCommand _livePageCmd;
        /// <summary>
        /// Page strip click for the live tab. Clicking the already selected page does nothing.
        /// Otherwise the strip is rebuilt for the new page before the request, so the selection
        /// moves at once.
        /// </summary>
        public DelegateCommand LivePageCmd
        {
            get
            {
                return _livePageCmd ?? (_livePageCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (!(obj is PageNumberItem item))
                            return;

                        if (item.bIsSelect)
                            return;
                        // iPageNum is one-based and the stored page is zero-based: clicking 3 sets
                        // page 2.
                        iLiveCurrentPage = item.iPageNum - 1;
                        UpdateLivePageList();
                        SearchLiveList(iLiveCurrentPage);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        private DelegateCommand _presenterPageCmd;
        /// <summary>
        /// Same flow for presenters. The stored iPresenterLiveSteate keeps the current filter tag
        /// while paging.
        /// </summary>
        public DelegateCommand PresenterPageCmd
        {
            get
            {
                return _presenterPageCmd ?? (_presenterPageCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (!(obj is PageNumberItem item))
                            return;

                        if (item.bIsSelect)
                            return;
                        iPresenterCurrentPage = item.iPageNum - 1;
                        UpdatePresenterPageList();
                        SearchPresenterList(iPresenterCurrentPage, iPresenterLiveSteate);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        private DelegateCommand _videoPageCmd;
        /// <summary>
        /// Same flow for videos. The chosen page is passed to SearchVideoList, which continues from
        /// iVideoIndexSave.
        /// </summary>
        public DelegateCommand VideoPageCmd
        {
            get
            {
                return _videoPageCmd ?? (_videoPageCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (!(obj is PageNumberItem item))
                            return;

                        if (item.bIsSelect)
                            return;
                        iVideoCurrentPage = item.iPageNum - 1;
                        UpdateVideoPageList();
                        SearchVideoList(iVideoCurrentPage);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        #endregion
        /// <summary>
        /// Body of a search. It recomputes block sizes from the current width, drops saved
        /// snapshots if the keyword changed, then awaits the keyword request and the video request
        /// one after the other. Being async void, it cannot be awaited by callers, so all failures
        /// are caught and logged here.
        /// </summary>
        private async void _search(string sKey)
        {
            try
            {
                int iPageWidth = GetWndWidth();
                // Same truncating division as ChangeTabSize, but applied unconditionally, so sizes
                // can also shrink at the start of a new search.
                var iMaxGameSize = (iPageWidth - SearchPage._normalGap) / GameCtrl._normalWidth;
                _iInitGameSize = (int)iMaxGameSize;
                var iMaxPresentPageSize = (iPageWidth - SearchPage._normalGap) / PresenterCtrl._normalWidth;
                _iMaxPresentPageSize = (int)iMaxPresentPageSize * 2;
                double iMaxLivePageSize = (iPageWidth - SearchPage._normalGap) / (GameShowControl._normalWidth + GameShowControl._gapWidth);
                _iMaxLivePageSize = (int)iMaxLivePageSize * 2;
                double iMaxVideoPageSize = (iPageWidth - SearchPage._normalGap) / (VideoShowControl._normalWidth + VideoShowControl._gapWidth);
                _iMaxVideoPageSize = (int)iMaxVideoPageSize * 2;

                // Both page sizes are 500, so the first response can carry far more presenters and
                // channels than the summary shows, and the summary takes prefixes of it. Page
                // numbers here are 1, while the tab requests send their zero-based current page.
                GetResultByKeyWordReq req = new GetResultByKeyWordReq
                {
                    tId = FXService.Instance.UserId(false),
                    iPresentFirstPageNum = 1,
                    iLiveFirstPageNum = 1,
                    iTerminalType = 1,
                    sKeyWord = sKey,
                    iLivePageSize = 500,
                };
                req.iPresentPageSize = 500;
                // Set before the request, so sCacheId in later page requests carries this keyword.
                sSearchKey = sKey;
                // Snapshots belong to one keyword. If Clear saved them for another keyword they
                // are discarded, so Show cannot restore old results.
                Helper.InvokeOnUI(() =>
                {
                    if (_sSearchKeySave != sSearchKey)
                    {
                        _vVideoInfoSave?.Clear();
                        _vSummaryVideoInfoSave?.Clear();
                        _vSubChannelInfoSave?.Clear();
                        _vSummaryPresenterInfoSave?.Clear();
                        _vSummarySubChannelInfoSave?.Clear();
                        _vPresenterInfoSave?.Clear();
                        _vGameInfoShowSave?.Clear();
                        _roomIdSearchInfoSave?.Clear();
                        _vGuildInfoSave?.Clear();
                    }
                });

                TafReq reqCmd = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "liveui", "getResultByKeyWord"),
                };
                // Awaited, so the video request below is only sent after the keyword response has
                // been handled.
                var rspCmd = await NetService.Instance.ReqAsync(reqCmd);
                if (rspCmd != null && rspCmd.rspPack != null)
                {
                    GetResultByKeyWordRsp pageInfo = WupHelper.PacketToResp<GetResultByKeyWordRsp>(rspCmd.rspPack);
                    if (pageInfo != null)
                    {
                        // The tab reset and the presenter filter reset to 0 happen only when a
                        // response decoded, just before _updateData fills the summary.
                        ResetTabAction?.Invoke();
                        iPresenterLiveSteate = 0;
                        _updateData(pageInfo);
                    }
                }
                // Loading is cleared once the keyword request completes, even if no packet arrived
                // or it failed to decode. This also lets ChangeTabSize start resizing-driven reloads again.
                bLoading = false;

                // Asks for five rows' worth of summary videos (_iMaxVideoPageSize * 5) from index
                // 0; _updateVideoData shows only the first _iMaxVideoPageSize of them.
                GetMomentInfoSearchResultReq reqVideo = new GetMomentInfoSearchResultReq
                {
                    tId = FXService.Instance.UserId(false),
                    sKeyword = sKey,
                    iIndex = 0,
                    iSize = this._iMaxVideoPageSize * 5,
                    iSortType = 1,
                    iFreeFlag = 0,
                };

                var tafReqVideo = new TafReq();
                reqCmd.reqPack = WupHelper.MakeupPacket(reqVideo, "wupui", "getMomentInfoSearchResult");

                var rspCmdVideo = await NetService.Instance.ReqAsync(reqCmd);
                if (rspCmdVideo != null && rspCmdVideo.rspPack != null)
                {
                    GetMomentInfoSearchResultRsp videoPageInfo = WupHelper.PacketToResp<GetMomentInfoSearchResultRsp>(rspCmdVideo.rspPack);
                    if (videoPageInfo != null)
                    {
                        ResetTabAction?.Invoke();
                        _updateVideoData(videoPageInfo);
                    }
                }

            }
            catch (Exception e)
            {
                // bLoading is reset on failure too, so a failure in either request never leaves
                // loading set.
                LogHelper.LogError(e.Message);
                bLoading = false;
            }
        }
        /// <summary>
        /// Public entry point. It runs on the BelvaTra task scheduler and sets bLoading before
        /// calling _search. Because _search is async void, the task finishes at its first await,
        /// not when the search completes.
        /// </summary>
        public void DoSearch(string sKey)
        {
            Task.Factory.StartNew(() =>
            {
                bLoading = true;
                _search(sKey);
            }, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Scheduler.TaskService.Current);
        }
        /// <summary>
        /// Turns a keyword response into summary blocks. With adding false it replaces the blocks,
        /// room card and game list and empties the tab lists. With adding true, used by
        /// ChangeTabSize, it only appends up to the new size limits. In-place changes to bound
        /// collections run inside InvokeOnUIAsync, while whole-collection replacements go through
        /// the property setters on the calling thread.
        /// </summary>
        private void _updateData(GetResultByKeyWordRsp rsp, bool adding = false)
        {
            try
            {
                ObservableCollection<SSGameInfo> vClassInfoTemp = new ObservableCollection<SSGameInfo>();
                ObservableCollection<SSPresenterInfo> vSummaryPresenterInfoTemp = new ObservableCollection<SSPresenterInfo>();
                ObservableCollection<LiveChannelInfo> vSummarySubChannelInfoTemp = new ObservableCollection<LiveChannelInfo>();
                ObservableCollection<RoomIdModel> vRoomIdSearchInfoTemp = new ObservableCollection<RoomIdModel>();
                // Every visibility flag is hidden first, so a null response leaves all blocks
                // hidden and SearchDataRsp null.
                RoomIdSearchVisible = Visibility.Hidden;
                SearchDataRsp = rsp;
                // 初始化所有数据
                ClassInfoVisible = Visibility.Hidden;
                SummaryPresenterVisible = Visibility.Hidden;
                SummarySubChannelVisible = Visibility.Hidden;
                GameInfoVisible = Visibility.Hidden;
                if (rsp == null)
                {
                    return;
                }
                // Counts come from the server totals, not from the number of items received.
                iPresenterCount = (int)rsp.iPresentTotalNum;
                iLiveCount = (int)rsp.iLiveTotalNum;

                //游戏
                if (rsp.vSimulatorGame != null && rsp.vSimulatorGame.Count > 0)
                {
                    // Each simulator game with details is mapped into the game center's record.
                    // Games without tGameDetail are skipped, and a missing extInfo gives channel
                    // 0.
                    ShareGameCenterMsg.GameRelateInfoVec gameVec = new ShareGameCenterMsg.GameRelateInfoVec();

                    foreach (var item in rsp.vSimulatorGame)
                    {
                        var utlItem = item.tGameDetail;
                        if (utlItem != null)
                        {

                            long channel = 0;
                            if (utlItem.extInfo != null)
                            {
                                channel = utlItem.extInfo.channelId;
                            }
                            ShareGameCenterMsg.GameRelatedInfo gameData = new ShareGameCenterMsg.GameRelatedInfo()
                            {
                                GameInfo = new ShareGameCenterMsg.GameManageModel()
                                {
                                    GameType = utlItem.gameType,
                                    PostStatus = utlItem.postStatus,
                                    IsReserved = utlItem.isReserve == 1 ? true : false,
                                    ApkInfo = utlItem.apkInfo,
                                    GameId = utlItem.gameId.ToString(),
                                    PackageName = utlItem.adrPackageName,
                                    GameName = utlItem.gameName,
                                    GameIcon = utlItem.logo,
                                    LandingUrl = utlItem.jumpUrl,
                                    Channel = channel.ToString()
                                },
                                GameDesc = utlItem.gameBrief,
                                GameTags = utlItem.tags,
                            };
                            gameVec.VecGameRelateInfo.Add(gameData);
                        }
                    }
                    if (gameVec.VecGameRelateInfo.Count > 0)
                    {
                        GameInfoVisible = Visibility.Visible;
                        // The bus data is keyed by the vector's runtime type name. GameInfoVisible
                        // is set only when at least one record was built.
                        Dictionary<string, object> content = new Dictionary<string, object> { { gameVec.GetType().ToString(), gameVec } };
                        GameManager.Instance.SetGameCenterBusData(content);
                    }

                }


                if (rsp.vGameInfo != null && rsp.vGameInfo.Count > 0)
                {
                    ClassInfoVisible = Visibility.Visible;
                    foreach (SSGameInfo gameInfo in rsp.vGameInfo)
                    {
                        vClassInfoTemp.Add(gameInfo);

                    }
                }
                if (rsp.vPresenterInfo != null && rsp.vPresenterInfo.Count > 0)
                {
                    SummaryPresenterVisible = Visibility.Visible;
                    // Copies the first _iMaxPresentPageSize presenters: with 30 results and a
                    // limit of 12, items 0 to 11 are taken.
                    for (int i = 0; i < _iMaxPresentPageSize; i++)
                    {
                        if (i >= rsp.vPresenterInfo.Count)
                            break;
                        vSummaryPresenterInfoTemp.Add(rsp.vPresenterInfo[i]);
                    }
                }
                if (rsp.vSubChannelInfo != null && rsp.vSubChannelInfo.Count > 0)
                {
                    SummarySubChannelVisible = Visibility.Visible;
                    for (int i = 0; i < _iMaxLivePageSize; i++)
                    {
                        if (i >= rsp.vSubChannelInfo.Count)
                            break;
                        vSummarySubChannelInfoTemp.Add(rsp.vSubChannelInfo[i]);
                        // Line breaks become spaces. "\r\n" is replaced first, so a Windows line
                        // break becomes one space rather than two.
                        vSummarySubChannelInfoTemp[vSummarySubChannelInfoTemp.Count - 1].sLiveIntro = vSummarySubChannelInfoTemp[vSummarySubChannelInfoTemp.Count - 1].sLiveIntro.Replace("\r\n", " ").Replace("\n", " ");
                    }
                }
                //公会
                vGuildInfo.Clear();
                // vGuildInfo is cleared on the calling thread just before and refilled inside this
                // UI call. Tags above index 1 are removed from the end so indices stay valid
                // during removal, and every remaining tag is deselected. Then one tag per guild is
                // added with iLiveState equal to its index, and a guild tag matching the current
                // filter is selected again; the two fixed tags stay unselected here.
                Helper.InvokeOnUIAsync(() =>
                {
                    for (int i = vPresenterTags.Count - 1; i >= 2; i--)
                    {
                        vPresenterTags.RemoveAt(i);
                    }
                    for (int i = 0; i < vPresenterTags.Count; i++)
                    {
                        vPresenterTags[i].bIsSelected = false;
                    }
                    if (rsp.vGuildInfo != null && rsp.vGuildInfo.Count > 0)
                    {
                        int iIndex = 0;
                        foreach (SSGuildInfo guildInfo in rsp.vGuildInfo)
                        {
                            vGuildInfo.Add(guildInfo);
                            vPresenterTags.Add(new PresenterTagItem(guildInfo.sGuildName, false, iIndex + 2));
                            if (iIndex + 2 == this.iPresenterLiveSteate)
                            {
                                vPresenterTags[iIndex + 2].bIsSelected = true;
                            }
                            iIndex++;
                        }
                    }
                });
                // The room card uses the first summary channel if its room id is nonzero, marked
                // live. Failing that, it uses the first summary presenter with a nonzero room id,
                // not live and with no screenshot; otherwise the card stays hidden. Only element 0
                // of each list is checked.
                if (vSummarySubChannelInfoTemp.Count > 0 && vSummarySubChannelInfoTemp[0].iRoomId != 0)
                {
                    RoomIdModel roomIdModel = new RoomIdModel()
                    {
                        sLiveIntro = vSummarySubChannelInfoTemp[0].sLiveIntro,
                        sNick = vSummarySubChannelInfoTemp[0].sNick,
                        sGameName = vSummarySubChannelInfoTemp[0].sGameName,
                        lAttendeeCount = vSummarySubChannelInfoTemp[0].lAttendeeCount,
                        iRoomId = vSummarySubChannelInfoTemp[0].iRoomId,
                        sScreenshot = vSummarySubChannelInfoTemp[0].sScreenshot,
                        lPresenterUid = vSummarySubChannelInfoTemp[0].lPresenterUid,
                        bLive = true
                    };
                    roomIdModel.sLiveIntro = vSummarySubChannelInfoTemp[0].sLiveIntro.Replace("\r\n", " ").Replace("\n", " ");
                    vRoomIdSearchInfoTemp.Add(roomIdModel);
                    RoomIdSearchVisible = Visibility.Visible;
                }
                else if (vSummaryPresenterInfoTemp.Count > 0 && vSummaryPresenterInfoTemp[0].iRoomId != 0)
                {
                    RoomIdModel roomIdModel = new RoomIdModel()
                    {
                        sLiveIntro = vSummaryPresenterInfoTemp[0].sLiveIntro,
                        sNick = vSummaryPresenterInfoTemp[0].sNickName,
                        sGameName = vSummaryPresenterInfoTemp[0].sGameName,
                        lAttendeeCount = vSummaryPresenterInfoTemp[0].lAttendeeCount,
                        iRoomId = vSummaryPresenterInfoTemp[0].iRoomId,
                        sScreenshot = "",
                        lPresenterUid = vSummaryPresenterInfoTemp[0].lPresenterId,
                        bLive = false
                    };
                    roomIdModel.sLiveIntro = vSummaryPresenterInfoTemp[0].sLiveIntro.Replace("\r\n", " ").Replace("\n", " ");
                    vRoomIdSearchInfoTemp.Add(roomIdModel);
                    RoomIdSearchVisible = Visibility.Visible;
                }
                else
                {
                    RoomIdSearchVisible = Visibility.Hidden;
                }
                // _vGameInfo is swapped for the new list before the UI call reads it, so the game
                // block reflects this response.
                _vGameInfo = vClassInfoTemp;
                Helper.InvokeOnUIAsync(() =>
                {
                    // Adding mode appends games from the shown count up to _iInitGameSize. With 4
                    // shown, a limit of 6 and 10 games available, items 4 and 5 are appended.
                    if (adding)
                    {
                        if (vClassInfoShow.Count < _iInitGameSize)
                        {
                            var iSize = _vGameInfo.Count >= _iInitGameSize ? _iInitGameSize : _vGameInfo.Count;
                            for (int i = vClassInfoShow.Count; i < iSize; i++)
                            {
                                vClassInfoShow.Add(_vGameInfo[i]);
                            }
                        }
                        bShowMoreClassBtn = _vGameInfo.Count > vClassInfoShow.Count;

                    }
                    else
                    {
                        vClassInfoShow.Clear();
                        // When all games fit, the shown list becomes the same collection as
                        // _vGameInfo. Otherwise the first _iInitGameSize games are copied and the
                        // more button is shown.
                        if (_vGameInfo.Count <= _iInitGameSize)
                        {
                            vClassInfoShow = _vGameInfo;
                            bShowMoreClassBtn = false;
                        }
                        else
                        {
                            for (int i = 0; i < _iInitGameSize; i++)
                            {
                                vClassInfoShow.Add(_vGameInfo[i]);
                            }
                            bShowMoreClassBtn = true;
                        }
                        bShowMoreClassBtn = _vGameInfo.Count > vClassInfoShow.Count;
                    }

                });
                // Appending runs on the UI thread against the bound collections, while the replace
                // branch swaps whole collections through the setters.
                if (adding)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        // Presenters are appended only while fewer than the limit are shown and
                        // the new prefix is at least as long as the shown list. Items already
                        // displayed are kept.
                        if (vSummaryPresenterInfo.Count < _iMaxPresentPageSize && vSummaryPresenterInfoTemp.Count >= vSummaryPresenterInfo.Count)
                        {
                            var iSize = vSummaryPresenterInfoTemp.Count >= _iMaxPresentPageSize ? _iMaxPresentPageSize : vSummaryPresenterInfoTemp.Count;
                            for (int i = vSummaryPresenterInfo.Count; i < iSize; i++)
                            {
                                vSummaryPresenterInfo.Add(vSummaryPresenterInfoTemp[i]);
                            }
                        }
                        bPresenterShowAllBtn = rsp.iPresentTotalNum > (vSummaryPresenterInfo.Count);

                        // Channels use the same min(limit, available) bound without the length
                        // check, again keeping items already shown.
                        if (vSummarySubChannelInfo.Count < _iMaxLivePageSize)
                        {
                            var iSize = vSummarySubChannelInfoTemp.Count >= _iMaxLivePageSize ? _iMaxLivePageSize : vSummarySubChannelInfoTemp.Count;
                            for (int i = vSummarySubChannelInfo.Count; i < iSize; i++)
                            {
                                vSummarySubChannelInfo.Add(vSummarySubChannelInfoTemp[i]);
                            }
                        }
                        bLiveShowAllBtn = rsp.iLiveTotalNum > vSummarySubChannelInfo.Count;


                    });
                }
                else
                {
                    vSummaryPresenterInfo = vSummaryPresenterInfoTemp;
                    vSummarySubChannelInfo = vSummarySubChannelInfoTemp;
                    bPresenterShowAllBtn = rsp.iPresentTotalNum > (vSummaryPresenterInfo.Count);
                    bLiveShowAllBtn = rsp.iLiveTotalNum > vSummarySubChannelInfo.Count;
                }
                // A fresh result replaces the room card and empties the live and presenter tab
                // lists, so those tabs show nothing from the previous keyword.
                if (!adding)
                {
                    RoomIdSearchInfo = vRoomIdSearchInfoTemp;
                    vSubChannelInfo = new ObservableCollection<LiveChannelInfo>();
                    vPresenterInfo = new ObservableCollection<SSPresenterInfo>();
                }



            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                return;
            }
        }

        /// <summary>
        /// Video counterpart of _updateData. It stores the response, sets the video count and
        /// builds the summary video block, and for a fresh result it also resets the video tab
        /// cursor and list.
        /// </summary>
        private void _updateVideoData(GetMomentInfoSearchResultRsp rsp, bool adding = false)
        {
            try
            {
                var vVideoInfoTemp = new ObservableCollection<MomentInfo>();
                SummaryVideoVisible = Visibility.Hidden;
                // A null response or a negative total leaves the block hidden and keeps the
                // previous SearchVideoDataRsp.
                if (rsp == null || rsp.iTotal < 0)
                {
                    return;
                }
                SearchVideoDataRsp = rsp;
                // The count is the larger of the server total and the number of moments received:
                // a total of 3 with 8 moments gives 8.
                iVideoCount = rsp.iTotal < rsp.vMoments.Count ? rsp.vMoments.Count : rsp.iTotal;
                if (rsp.vMoments != null && rsp.vMoments.Count > 0)
                {
                    SummaryVideoVisible = Visibility.Visible;
                    // Takes at most _iMaxVideoPageSize moments and flattens each title's line
                    // breaks to spaces.
                    for (int i = 0; i < _iMaxVideoPageSize; i++)
                    {
                        if (i >= rsp.vMoments.Count)
                            break;
                        vVideoInfoTemp.Add(rsp.vMoments[i]);
                        vVideoInfoTemp[vVideoInfoTemp.Count - 1].sTitle = vVideoInfoTemp[vVideoInfoTemp.Count - 1].sTitle.Replace("\r\n", " ").Replace("\n", " ");
                    }
                }
                if (adding)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        // Appends from the shown count up to min(limit, received), keeping the
                        // videos already displayed.
                        if (vSummaryVideoInfo.Count < _iMaxVideoPageSize)
                        {
                            var iSize = vVideoInfoTemp.Count >= _iMaxVideoPageSize ? _iMaxVideoPageSize : vVideoInfoTemp.Count;
                            for (int i = vSummaryVideoInfo.Count; i < iSize; i++)
                            {
                                vSummaryVideoInfo.Add(vVideoInfoTemp[i]);
                            }
                        }
                        this.bVideoShowAllBtn = this.iVideoCount > this.vSummaryVideoInfo.Count;
                    });
                }
                else
                {
                    vSummaryVideoInfo = vVideoInfoTemp;
                    this.bVideoShowAllBtn = this.iVideoCount > this.vSummaryVideoInfo.Count;
                }


                // Setting iVideoIndexSave to 0 and giving vVideoInfo a new empty collection makes
                // the next InitVideoList start the video tab from the first result.
                if (!adding)
                {
                    iVideoIndexSave = 0;
                    vVideoInfo = new ObservableCollection<MomentInfo>();

                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                return;
            }
        }

        #region 直播页翻页
        /// <summary>
        /// Requests one live tab page of kLivePageSize channels from the server cache keyed by the
        /// keyword. The callback shows a prefix, updates the total and last page index, rebuilds
        /// the page strip and scrolls to the top. bLoading is set before sending and cleared in the
        /// callback's finally.
        /// </summary>
        public void SearchLiveList(int iPage)
        {
            try
            {
                // Stored before the request, so the page strip and later paging already use the
                // requested page even if no response arrives.
                iLiveCurrentPage = iPage;
                GetLivePageInfoReq req = new GetLivePageInfoReq
                {
                    iPageNum = iPage,
                    iPageSize = kLivePageSize,
                    sCacheId = sSearchKey,
                    iTerminalType = 4,
                };
                var _reqCmd = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "liveui", "getLivePageInfo"),
                    OnCallRsp = (obj) =>
                    {
                        try
                        {
                            if (obj == null || obj.rspPack == null)
                            {
                                return;
                            }
                            GetLivePageInfoRsp pageInfo = WupHelper.PacketToResp<GetLivePageInfoRsp>(obj.rspPack);
                            if (pageInfo == null)
                            {
                                return;
                            }
                            this.LivePageInfo = pageInfo.vLiveInfo;
                            ObservableCollection<LiveChannelInfo> vSubChannelInfoTemp = new ObservableCollection<LiveChannelInfo>();
                            // The count is checked before each add, so copying stops only once the
                            // list holds more than _iMaxLive items: at most 25 channels appear at
                            // first. The rest stay in LivePageInfo for IncreaseLiveData.
                            foreach (LiveChannelInfo data in pageInfo.vLiveInfo)
                            {
                                if (vSubChannelInfoTemp.Count > _iMaxLive)
                                {
                                    break;
                                }
                                vSubChannelInfoTemp.Add(data);
                            }
                            this.vSubChannelInfo = vSubChannelInfoTemp;
                            this.iLiveCount = (int)pageInfo.iTotalNum;
                            // Zero-based last page. With 130 channels, (130 + 59) / 60 = 3 pages,
                            // so the value is 2. With 0 channels it is -1, and UpdateLivePageList
                            // then leaves the strip as it was.
                            this.iLiveMaxPageNum = (int)(pageInfo.iTotalNum + kLivePageSize - 1) / kLivePageSize - 1;

                            UpdateLivePageList();
                            this.bShowLivePageLayout = this.vSubChannelInfo.Count > 0;

                            LivePageScrollToHomeAction?.Invoke();
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.ToString());
                            return;
                        }
                        finally
                        {
                            bLoading = false;
                        }
                    }
                };

                bLoading = true;
                NetService.Instance.Req(_reqCmd);

            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
                return;
            }
        }
        #endregion

        #region 主播详情页翻页
        /// <summary>
        /// Loads one page of presenters for a filter. liveState 0 and 1 query the keyword's cached
        /// presenter list with that state, while 2 and up use the guild at index liveState - 2. Tag
        /// selection first moves to vPresenterTags[liveState] when that index exists.
        /// </summary>
        public void SearchPresenterList(int iPage, int liveState = 0)
        {
            //直播中或者全部
            try
            {
                // Count >= liveState + 1 keeps the index in range: with 3 tags, liveState 2 is
                // selected, but 3 is not.
                if (liveState >= 0 && vPresenterTags != null && vPresenterTags.Count >= liveState + 1)
                {
                    foreach (var item in vPresenterTags)
                    {
                        item.bIsSelected = false;
                    }
                    vPresenterTags[liveState].bIsSelected = true;
                }
                if (liveState == 0 || liveState == 1)
                {
                    iPresenterCurrentPage = iPage;
                    GetPresenterPageInfoReq req = new GetPresenterPageInfoReq
                    {
                        iPageNum = iPage,
                        sCacheId = sSearchKey,
                        iPageSize = kPresenterPageSize,
                        iLiveState = liveState,
                        iTerminalType = 4,
                    };
                    SearchPresenterHandler(req);

                }
                else
                {
                    // The guild index is liveState - 2, so it exists only if the list has at least
                    // liveState - 1 entries; liveState 3 needs two guilds.
                    if (vGuildInfo.Count < (liveState - 1))
                    {
                        return;
                    }

                    iPresenterCurrentPage = iPage;
                    GetGuildPresenterPageInfoReq req = new GetGuildPresenterPageInfoReq
                    {
                        iPage = iPage,
                        tId = FXService.Instance.UserId(false),
                        lGuildId = vGuildInfo[liveState - 2].lGuildId
                    };
                    SearchPresenterHandler(req);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
                return;
            }
        }

        /// <summary>
        /// Chooses the server function and response type by comparing the request's runtime type
        /// name with the two request types, and the callback repeats the same test on the captured
        /// request. Guild pages take their page size from the response, while general pages use
        /// kPresenterPageSize.
        /// </summary>
        private void SearchPresenterHandler(object req)
        {
            UniPacket u = null;
            if (req.GetType().ToString() == typeof(GetGuildPresenterPageInfoReq).ToString())
            {
                u = WupHelper.MakeupPacket(req as GetGuildPresenterPageInfoReq, "wupui", "getGuildPresenterPageInfo");
            }
            else if (req.GetType().ToString() == typeof(GetPresenterPageInfoReq).ToString())
            {

                u = WupHelper.MakeupPacket(req as GetPresenterPageInfoReq, "liveui", "getPresenterPageInfo");
            }
            var _reqCmd = new TafReq
            {
                reqPack = u,
                OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj == null || obj.rspPack == null)
                        {
                            return;
                        }
                        ObservableCollection<SSPresenterInfo> vPresenterInfoTemp = new ObservableCollection<SSPresenterInfo>();
                        int iTotalNum = 0;
                        int iPageSize = 0;
                        if (req.GetType().ToString() == typeof(GetGuildPresenterPageInfoReq).ToString())
                        {
                            GetGuildPresenterPageInfoRsp pageInfo = WupHelper.PacketToResp<GetGuildPresenterPageInfoRsp>(obj.rspPack);
                            if (pageInfo == null)
                            {
                                return;
                            }
                            iTotalNum = pageInfo.iTotalNum;
                            iPageSize = pageInfo.iPageSize;
                            foreach (SSPresenterInfo presenter in pageInfo.vPresenterInfo)
                            {

                                vPresenterInfoTemp.Add(presenter);
                            }
                        }
                        else if (req.GetType().ToString() == typeof(GetPresenterPageInfoReq).ToString())
                        {
                            GetPresenterPageInfoRsp pageInfo = WupHelper.PacketToResp<GetPresenterPageInfoRsp>(obj.rspPack);
                            if (pageInfo == null)
                            {
                                return;
                            }
                            iTotalNum = pageInfo.iTotalNum;
                            iPageSize = kPresenterPageSize;
                            foreach (SSPresenterInfo presenter in pageInfo.vPresenterInfo)
                            {
                                vPresenterInfoTemp.Add(presenter);
                            }
                        }
                        // The new page replaces the previous one, and the presenter count becomes
                        // this query's total.
                        this.vPresenterInfo = vPresenterInfoTemp;
                        this.iPresenterCount = iTotalNum;
                        // Zero-based last page: a total of 61 with page size 60 gives (61 + 59) /
                        // 60 - 1 = 1.
                        this.iPresenterMaxPageNum = (iTotalNum + iPageSize - 1) / iPageSize - 1;

                        UpdatePresenterPageList();
                        this.bShowPresenterPageLayout = this.vPresenterInfo.Count > 0;

                        PresenterPageScrollToHomeAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.ToString());
                        return;
                    }
                    finally
                    {
                        bLoading = false;
                    }
                }
            };
            bLoading = true;
            NetService.Instance.Req(_reqCmd);
        }
        #endregion

        #region 视频翻页
        /// <summary>
        /// Called when the video tab opens. It scrolls to the top, then fetches the first page only
        /// if the list is empty and the last video fetch was more than 300 ms ago.
        /// </summary>
        public void InitVideoList()
        {
            VideoPageScrollToHomeAction?.Invoke();
            if (this.vVideoInfo != null && this.vVideoInfo.Count <= 0)
            {
                // Ticks are 100 ns, so the window is 3,000,000 ticks. The timestamp is shared with
                // IncreaseVideoData, so either call holds off the other for 300 ms.
                if (DateTime.Now.Ticks - LastIncreaseVideoTime <= TimeSpan.FromMilliseconds(300).Ticks)
                {
                    return;
                }
                LastIncreaseVideoTime = DateTime.Now.Ticks;
                SearchVideoList(0);
            }
        }
        /// <summary>
        /// Fetches kVideoPageSize moments starting at iVideoIndexSave and appends them to
        /// vVideoInfo. The page argument is only stored in iVideoCurrentPage and decides whether
        /// loading is shown; the position comes from the saved cursor.
        /// </summary>
        public void SearchVideoList(int page)
        {
            try
            {
                GetMomentInfoSearchResultReq req = new GetMomentInfoSearchResultReq
                {
                    tId = FXService.Instance.UserId(false),
                    sKeyword = sSearchKey,
                    iIndex = iVideoIndexSave,
                    iSize = kVideoPageSize,
                    iSortType = 1,
                    iFreeFlag = 0,
                };

                TafReq tafReqVideo = new TafReq();
                tafReqVideo.reqPack = WupHelper.MakeupPacket(req, "wupui", "getMomentInfoSearchResult");
                tafReqVideo.OnCallRsp = (obj) =>
                {
                    try
                    {
                        if (obj == null || obj.rspPack == null)
                        {
                            return;
                        }
                        GetMomentInfoSearchResultRsp rsp = WupHelper.PacketToResp<GetMomentInfoSearchResultRsp>(obj.rspPack);
                        if (rsp == null || rsp.vMoments == null)
                        {
                            return;
                        }
                        // An empty page changes nothing, so the count, cursor and list stay as
                        // they were.
                        if (rsp.vMoments.Count > 0 && this.iVideoIndexSave >= 0)
                        {
                            this.VideoPageInfo = rsp.vMoments;
                            if (rsp.iTotal < rsp.vMoments.Count)
                            {
                                this.iVideoCount = rsp.vMoments.Count;
                            }
                            else
                            {
                                this.iVideoCount = rsp.iTotal;
                            }
                            // The index the server returns becomes the next request's starting
                            // point.
                            this.iVideoIndexSave = rsp.iIndex;
                            this.bShowVideoPageLayout = this.iVideoCount > 0;
                            this.iVideoCurrentPage = page;


                            // Appending runs on the UI thread; once it is done, a task delayed by
                            // 300 ms calls VideoScBottomCall.
                            Helper.InvokeOnUIAsync(() =>
                            {
                                foreach (MomentInfo data in rsp.vMoments)
                                {

                                    this.vVideoInfo.Add(data);
                                }
                                DelayTaskHelp.Instance.AddTask(300, (o) =>
                                {
                                    this.VideoScBottomCall?.Invoke();
                                });
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                        return;
                    }
                    finally
                    {
                        bLoading = false;
                    }
                };
                // Only the first page sets loading, but the callback's finally clears bLoading for
                // every page.
                if (page == 0)
                {
                    bLoading = true;
                }
                NetService.Instance.Req(tafReqVideo);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion

        #region 继续拉取
        /// <summary>
        /// Appends up to _iIncreaseLive channels from the cached live page, starting after those
        /// already shown: with 25 shown and 60 cached, items 25 to 36 are added. It stops at the
        /// end of LivePageInfo, and does nothing between Clear and Show or before any keyword
        /// response.
        /// </summary>
        public void IncreaseLiveData()
        {
            try
            {
                if (!bCanIncrease)
                {
                    return;
                }
                if (SearchDataRsp == null)
                {
                    return;
                }
                var iSize = vSubChannelInfo.Count;
                for (int i = iSize; i < iSize + _iIncreaseLive; i++)
                {
                    if (LivePageInfo == null || i >= LivePageInfo.Count)
                        break;
                    vSubChannelInfo.Add(LivePageInfo[i]);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Loads the next video page when scrolling. It is subject to the same 300 ms throttle as
        /// InitVideoList and runs only after a video response has been accepted.
        /// </summary>
        public void IncreaseVideoData()
        {
            try
            {
                if (!bCanIncrease)
                {
                    return;
                }
                if (DateTime.Now.Ticks - LastIncreaseVideoTime <= TimeSpan.FromMilliseconds(300).Ticks)
                {
                    return;
                }
                LastIncreaseVideoTime = DateTime.Now.Ticks;
                if (SearchVideoDataRsp == null)
                {
                    return;
                }
                // The next page number is recorded only; the request position comes from
                // iVideoIndexSave.
                SearchVideoList(iVideoCurrentPage + 1);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region 更新翻页
        /// <summary>
        /// Builds the live page strip from the zero-based current and last page indices. Nothing is
        /// rebuilt when there is at most one page, and a current page past the end is clamped
        /// first. Up to 7 pages are listed in full; beyond that, a run of seven numbers is shown,
        /// with the first or last page added at the sides.
        /// </summary>
        private void UpdateLivePageList()
        {
            try
            {
                if (iLiveMaxPageNum <= 0)
                {
                    return;
                }
                if (iLiveCurrentPage > iLiveMaxPageNum)
                {
                    iLiveCurrentPage = iLiveMaxPageNum;
                }
                ObservableCollection<PageNumberItem> vLeftPageList = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vMiddlePageList = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vRightPageList = new ObservableCollection<PageNumberItem>();

                // Converted to one-based numbers for display.
                var currentPage = iLiveCurrentPage + 1;
                var maxPage = iLiveMaxPageNum + 1;
                if (maxPage <= 7)
                {
                    for (int i = 1; i <= maxPage; i++)
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                    }
                }
                else
                {
                    // Middle case: 20 pages with page 10 current gives left [1], middle 7 to 13
                    // and right [20].
                    if (currentPage > 4 && currentPage + 3 < maxPage)
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = 1 });
                        for (int i = currentPage - 3; i <= currentPage + 3; i++)
                        {
                            vMiddlePageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                        vRightPageList.Add(new PageNumberItem { iPageNum = maxPage });
                    }
                    else if (currentPage <= 4)
                    {
                        // Near the start: pages 1 to 7 on the left and the last page on the right,
                        // so page 3 of 20 gives 1 to 7 and 20.
                        for (int i = 1; i <= 7; i++)
                        {
                            vLeftPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                        vRightPageList.Add(new PageNumberItem { iPageNum = maxPage });
                    }
                    else
                    {
                        // Near the end: page 1 on the left and the last seven on the right, so
                        // page 18 of 20 gives 1 and 14 to 20.
                        vLeftPageList.Add(new PageNumberItem { iPageNum = 1 });
                        for (int i = maxPage - 6; i <= maxPage; i++)
                        {
                            vRightPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                    }
                }
                // New collections are assigned instead of clearing the old ones, so each strip
                // raises a single property change.
                vLiveLeftPageList = vLeftPageList;
                vLiveMiddlePageList = vMiddlePageList;
                vLiveRightPageList = vRightPageList;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same strip logic as UpdateLivePageList, applied to the presenter page indices and lists.
        /// </summary>
        private void UpdatePresenterPageList()
        {
            try
            {
                if (iPresenterMaxPageNum <= 0)
                {
                    return;
                }
                if (iPresenterCurrentPage > iPresenterMaxPageNum)
                {
                    iPresenterCurrentPage = iPresenterMaxPageNum;
                }
                ObservableCollection<PageNumberItem> vLeftPageList = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vMiddlePageList = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vRightPageList = new ObservableCollection<PageNumberItem>();

                var currentPage = iPresenterCurrentPage + 1;
                var maxPage = iPresenterMaxPageNum + 1;
                if (maxPage <= 7)
                {
                    for (int i = 1; i <= maxPage; i++)
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                    }
                }
                else
                {
                    if (currentPage > 4 && currentPage + 3 < maxPage)
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = 1 });
                        for (int i = currentPage - 3; i <= currentPage + 3; i++)
                        {
                            vMiddlePageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                        vRightPageList.Add(new PageNumberItem { iPageNum = maxPage });
                    }
                    else if (currentPage <= 4)
                    {
                        for (int i = 1; i <= 7; i++)
                        {
                            vLeftPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                        vRightPageList.Add(new PageNumberItem { iPageNum = maxPage });
                    }
                    else
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = 1 });
                        for (int i = maxPage - 6; i <= maxPage; i++)
                        {
                            vRightPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                    }
                }
                vPresenterLeftPageList = vLeftPageList;
                vPresenterMiddlePageList = vMiddlePageList;
                vPresenterRightPageList = vRightPageList;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same strip logic for the video page indices; it returns at once while iVideoMaxPageNum
        /// is 0 or less.
        /// </summary>
        private void UpdateVideoPageList()
        {
            try
            {
                if (iVideoMaxPageNum <= 0)
                {
                    return;
                }
                if (iVideoCurrentPage > iVideoMaxPageNum)
                {
                    iVideoCurrentPage = iVideoMaxPageNum;
                }
                ObservableCollection<PageNumberItem> vLeftPageList = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vMiddlePageList = new ObservableCollection<PageNumberItem>();
                ObservableCollection<PageNumberItem> vRightPageList = new ObservableCollection<PageNumberItem>();

                var currentPage = iVideoCurrentPage + 1;
                var maxPage = iVideoMaxPageNum + 1;
                if (maxPage <= 7)
                {
                    for (int i = 1; i <= maxPage; i++)
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                    }
                }
                else
                {
                    if (currentPage > 4 && currentPage + 3 < maxPage)
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = 1 });
                        for (int i = currentPage - 3; i <= currentPage + 3; i++)
                        {
                            vMiddlePageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                        vRightPageList.Add(new PageNumberItem { iPageNum = maxPage });
                    }
                    else if (currentPage <= 4)
                    {
                        for (int i = 1; i <= 7; i++)
                        {
                            vLeftPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                        vRightPageList.Add(new PageNumberItem { iPageNum = maxPage });
                    }
                    else
                    {
                        vLeftPageList.Add(new PageNumberItem { iPageNum = 1 });
                        for (int i = maxPage - 6; i <= maxPage; i++)
                        {
                            vRightPageList.Add(new PageNumberItem { iPageNum = i, bIsSelect = i == currentPage });
                        }
                    }
                }
                vVideoLeftPageList = vLeftPageList;
                vVideoMiddlePageList = vMiddlePageList;
                vVideoRightPageList = vRightPageList;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A one-based page number for display and whether it is the current page; the page
        /// commands ignore clicks on the selected one.
        /// </summary>
        public class PageNumberItem
        {
            public int iPageNum { get; set; }
            public bool bIsSelect { get; set; }
        }
        #endregion

        //换频道
        public void GoToRoom(bool enter, long pid)
        {
            // Posts a room entry message for presenter pid, tagged with the search page as its
            // source; enter is passed through as bEnter.
            var work = new EnterWatch
            {
                bEnter = enter,
                lPid = pid,
                iSourceType = 0,
                BusinessName = "搜索页",
                sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.INSTEP_SEARCHPAGE_TO_LIVEROOM, pid, "", "searh page to live room"),
            };
            MsgService.PostMsg(work);
        }
        // 频道页
        public void GoToLives(int id, string name)
        {
            // Posts a message that opens the channel list for the given game id and name.
            MsgService.PostMsg(new VelreNex.SolvoVo.EnterLives { sGameName = name, iGameId = id });
        }
        /// <summary>
        /// Puts the keyword into the search box through the search control's action, then posts a
        /// search message.
        /// </summary>
        public void GoToSearch(string searchKey)
        {
            SearchCtrlVm.Instance.SetSearchBoxContentAct?.Invoke(searchKey);
            MsgService.PostMsg(new VelreNex.SolvoVo.EnterSearch { sSearchKey = searchKey });
        }

        /// <summary>
        /// Reveals the remaining games after hiding the button. The loop runs only when more games
        /// exist than the initial size. When all games fit, vClassInfoShow may be the same object
        /// as _vGameInfo, and it is left alone.
        /// </summary>
        public void ShowMoreGame()
        {
            try
            {
                bShowMoreClassBtn = false;
                if (_vGameInfo.Count > this._iInitGameSize)
                {
                    for (int i = _iInitGameSize; i < _vGameInfo.Count; i++)
                    {
                        vClassInfoShow.Add(_vGameInfo[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                return;
            }
        }

        public void ShowSelectedVideo(long vid, string title, string traceId)
        {
            // Posts a message that opens the video page for vid with the given trace id.
            MsgService.PostMsg(new VelreNex.SolvoVo.EnterVideoPage { GameName = "视频", GameID = -104, Vid = vid , FromScene = 1004,TraceId = traceId});
        }
        /// <summary>
        /// Called when leaving the page. It stops incremental loading, copies every visible list
        /// into its snapshot along with the current keyword, then empties the visible lists. The
        /// copies come before the clears, since clearing first would leave nothing to save.
        /// </summary>
        public void Clear()
        {
            bCanIncrease = false;
            _vVideoInfoSave?.Clear();
            _vSummaryVideoInfoSave?.Clear();
            _vSubChannelInfoSave?.Clear();
            _vSummaryPresenterInfoSave?.Clear();
            _vSummarySubChannelInfoSave?.Clear();
            _vPresenterInfoSave?.Clear();
            _vGameInfoShowSave?.Clear();
            _roomIdSearchInfoSave?.Clear();
            _vGuildInfoSave?.Clear();



            // Recorded so Show and _search can tell whether the snapshots still belong to the
            // current keyword.
            _sSearchKeySave = sSearchKey;
            foreach (var data in vVideoInfo)
            {
                _vVideoInfoSave.Add(data);
            }
            foreach (var data in vSummaryVideoInfo)
            {
                _vSummaryVideoInfoSave.Add(data);
            }
            foreach (var data in vSubChannelInfo)
            {
                _vSubChannelInfoSave.Add(data);
            }
            foreach (var data in vSummaryPresenterInfo)
            {
                _vSummaryPresenterInfoSave.Add(data);
            }
            foreach (var data in vSummarySubChannelInfo)
            {
                _vSummarySubChannelInfoSave.Add(data);
            }
            foreach (var data in vPresenterInfo)
            {
                _vPresenterInfoSave.Add(data);
            }
            foreach (var data in vClassInfoShow)
            {
                _vGameInfoShowSave.Add(data);
            }
            foreach (var data in RoomIdSearchInfo)
            {
                _roomIdSearchInfoSave.Add(data);
            }
            foreach (var data in vGuildInfo)
            {
                _vGuildInfoSave.Add(data);
            }

            // Cleared in place, so bound views keep the same collection objects and empty at once.
            vClassInfoShow?.Clear();
            vSummaryPresenterInfo?.Clear();
            vSummarySubChannelInfo?.Clear();
            vSummaryVideoInfo?.Clear();
            vSubChannelInfo?.Clear();
            vPresenterInfo?.Clear();
            vVideoInfo?.Clear();
            RoomIdSearchInfo?.Clear();
            vGuildInfo?.Clear();

           
        }
        /// <summary>
        /// Called on return; it first turns incremental loading back on. If the keyword still
        /// matches the snapshot, each visible list is emptied and refilled from its snapshot;
        /// otherwise the snapshots are discarded and the lists stay as they are. Counts, page
        /// strips and visibility flags are not touched here.
        /// </summary>
        public void Show()
        {
           
            bCanIncrease = true;
            // A new search between Clear and Show changes sSearchKey, so this branch is skipped
            // and the fresh results stay.
            if (_sSearchKeySave == sSearchKey)
            {
                vVideoInfo?.Clear();
                vSummaryVideoInfo?.Clear();
                vSubChannelInfo?.Clear();
                vSummaryPresenterInfo?.Clear();
                vSummarySubChannelInfo?.Clear();
                vPresenterInfo?.Clear();
                vClassInfoShow?.Clear();
                RoomIdSearchInfo?.Clear();
                vGuildInfo?.Clear();
                foreach (var data in _vVideoInfoSave)
                {
                    vVideoInfo.Add(data);
                }
                foreach (var data in _vSummaryVideoInfoSave)
                {
                    vSummaryVideoInfo.Add(data);
                }
                foreach (var data in _vSubChannelInfoSave)
                {
                    vSubChannelInfo.Add(data);
                }
                foreach (var data in _vSummaryPresenterInfoSave)
                {
                    vSummaryPresenterInfo.Add(data);
                }
                foreach (var data in _vSummarySubChannelInfoSave)
                {
                    vSummarySubChannelInfo.Add(data);
                }
                foreach (var data in _vPresenterInfoSave)
                {
                    vPresenterInfo.Add(data);
                }
                foreach (var data in _vGameInfoShowSave)
                {
                    vClassInfoShow.Add(data);
                }
                foreach (var data in _roomIdSearchInfoSave)
                {
                    RoomIdSearchInfo.Add(data);
                }
                foreach (var data in _vGuildInfoSave)
                {
                    vGuildInfo.Add(data);
                }

            }
            else
            {
                _vVideoInfoSave?.Clear();
                _vSummaryVideoInfoSave?.Clear();
                _vSubChannelInfoSave?.Clear();
                _vSummaryPresenterInfoSave?.Clear();
                _vSummarySubChannelInfoSave?.Clear();
                _vPresenterInfoSave?.Clear();
                _vGameInfoShowSave?.Clear();
                _roomIdSearchInfoSave?.Clear();
                _vGuildInfoSave?.Clear();
            }
        }
    }
}
