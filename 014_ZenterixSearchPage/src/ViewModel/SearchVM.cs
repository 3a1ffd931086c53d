/*
 * A single shared view model drives a search results page with a summary view and separate live,
 * presenter and video tabs. DoSearch runs _search on the BelvaTra scheduler. _search sizes the
 * summary lists from the window width, sends a keyword request and then a video request, and hands
 * each reply to _updateData or _updateVideoData. Those methods fill the bound collections. The tab
 * pages fetch their own pages through SearchLiveList, SearchPresenterList and SearchVideoList, and
 * the UpdateXPageList methods build the page-number strips. Clear snapshots every shown collection
 * together with the key, and Show restores the snapshot only when the key is unchanged.
 */
extern alias gamecenter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DaldeVio.Module.Search.Model;
using ZENTERIX;
using Wup.Jce;
using Wup;
using VelreNex.SolvoVo;
using BelvaTra;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using BelvaTra.Net;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using System.Windows;
using ShareGameCenterMsg;
using GameRelateInfoVec = gamecenter::ShareGameCenterMsg.GameRelateInfoVec;
using GameRelatedInfo = gamecenter::ShareGameCenterMsg.GameRelatedInfo;
using System.Windows.Documents;
using BelvaTra.Tools;
using BelvaTra.Report;

using System.Threading;



namespace Zenterix.SearchPage.ViewModel
{
    /// <summary>
    /// Bindable state for the search page; each property writes its backing field through the base
    /// class Set helper, and most logic lives in the request callbacks and the two _update methods
    /// further down.
    /// </summary>
    public class SearchVM : ViewModelBase
    {
        /// <summary>
        /// The two fixed tags must stay at indexes 0 and 1, because _updateData removes only tags
        /// from index 2 upward and SearchPresenterList uses the live state value as an index into
        /// vPresenterTags.
        /// </summary>
        public SearchVM()
        {
            //默认添加全部和直播中标签
            _vPresenterTags.Add(new PresenterTagItem("全部", true, 0));
            _vPresenterTags.Add(new PresenterTagItem("直播中", false, 1));
        }


        #region 接口
        //同删除游戏下载
        private bool bCanIncrease = true;

        /// <summary>
        /// Besides being shown, this key is sent as the cache id of every paged live and presenter
        /// request, and Show and _search compare it with _sSearchKeySave to decide whether saved
        /// results still apply.
        /// </summary>
        public string sSearchKey
        {
            get { return _sSearchKey; }
            set
            {
                Set(ref _sSearchKey, value);
            }
        }

        //更新综合搜索总数
        private void UpdateSearchCount()
        {
            //综合搜索使用直播和主播总数
            iSearchCount = iLiveCount + iPresenterCount + iVideoCount;
        }

        /// <summary>
        /// The display string is capped: 1000 shows as "1000", while 1001 or more shows as "1000+".
        /// </summary>
        public int iSearchCount
        {
            get { return _iSearchCount; }
            set
            {
                Set(ref _iSearchCount, value);

                if (value > 1000)
                {
                    sSearchCountOutput = "1000+";
                }
                else
                {
                    sSearchCountOutput = value.ToString();
                }
            }
        }
        public string sSearchCountOutput
        {
            get { return _sSearchCountOutput; }
            set
            {
                Set(ref _sSearchCountOutput, value);


            }
        }

        /// <summary>
        /// Setting any of the three counts recomputes iSearchCount through UpdateSearchCount; for
        /// example live 5, presenters 3 and videos 0 give a total of 8, which then shows as "8".
        /// </summary>
        public int iLiveCount
        {
            get { return _iLiveCount; }
            set
            {
                Set(ref _iLiveCount, value);

                UpdateSearchCount();

                if (value > 1000)
                {
                    sLiveCountOutput = "1000+";
                }
                else
                {
                    sLiveCountOutput = value.ToString();
                }
            }
        }
        public string sLiveCountOutput
        {
            get { return _sLiveCountOutput; }
            set
            {
                Set(ref _sLiveCountOutput, value);
            }
        }
        /// <summary>
        /// Written both from the keyword reply and from each presenter page reply, so the total
        /// follows whichever arrived last.
        /// </summary>
        public int iPresenterCount
        {
            get { return _iPresenterCount; }
            set
            {
                Set(ref _iPresenterCount, value);

                UpdateSearchCount();

                if (value > 1000)
                {
                    sPresenterCountOutput = "1000+";
                }
                else
                {
                    sPresenterCountOutput = value.ToString();
                }
            }
        }
        public string sPresenterCountOutput
        {
            get { return _sPresenterCountOutput; }
            set
            {
                Set(ref _sPresenterCountOutput, value);
            }
        }

        /// <summary>
        /// Written from both the summary video reply and each video page reply, using the larger of
        /// the server total and the returned item count.
        /// </summary>
        public int iVideoCount
        {
            get { return _iVideoCount; }
            set
            {
                Set(ref _iVideoCount, value);

                UpdateSearchCount();

                if (value > 1000)
                {
                    sVideoCountOutput = "1000+";
                }
                else
                {
                    sVideoCountOutput = value.ToString();
                }
            }
        }
        public string sVideoCountOutput
        {
            get { return _sVideoCountOutput; }
            set
            {
                Set(ref _sVideoCountOutput, value);
            }
        }

        //是否显示往期更多游戏
        public bool bShowMoreClassBtn
        {
            get { return _bShowMoreClassBtn; }
            set
            {
                Set(ref _bShowMoreClassBtn, value);
            }
        }

        //上次选择的Tab(0-综合,1-视频,2-直播,3-主播)
        public int iSelectedTab { get; set; } = 0;    //切换Tab回原位

        /// <summary>
        /// Kept so that ChangeTabSize can replay the last keyword reply with adding=true after a
        /// resize, and so that IncreaseLiveData can refuse to run before any search has returned.
        /// </summary>
        public GetResultByKeyWordRsp SearchDataRsp { get; set; } = null;
        /// <summary>
        /// Last summary video reply; ChangeTabSize replays it, and IncreaseVideoData does nothing
        /// while it is null.
        /// </summary>
        public GetMomentInfoSearchResultRsp SearchVideoDataRsp { get; set; } = null;
        /// <summary>
        /// Full item list of the last live page reply; the live tab first shows at most 25 of these
        /// items, and IncreaseLiveData appends the rest from here in batches.
        /// </summary>
        public List<LiveChannelInfo> LivePageInfo { get; set; } = null;
        /// <summary>
        /// Moments from the most recent video page reply, replaced on each successful page.
        /// </summary>
        public List<MomentInfo> VideoPageInfo { get; set; } = null;

        public int iSelectIndex
        {
            get
            {
                return _iSelectIndex;
            }
            set
            {
                Set(ref _iSelectIndex, value);
            }
        }

        //跳转房间搜索
        public ObservableCollection<RoomIdModel> RoomIdSearchInfo
        {
            get { return _RoomIdSearchInfo; }
            set
            {
                Set(ref _RoomIdSearchInfo, value);
            }
        }
        //跳转房间可见性 
        public Visibility RoomIdSearchVisible
        {
            get { return _RoomIdSearchVisible; }
            set
            {
                Set(ref _RoomIdSearchVisible, value);
            }
        }

        #region 视图管理

        //新增积木块使用
        public double GameWidth { get { return _GameWidth; } set { Set(ref _GameWidth, value); } }
        public double GameHeight { get { return _GameHeight; } set { Set(ref _GameHeight, value); } }
        public double GameShowWidth { get { return _GameShowWidth; } set { Set(ref _GameShowWidth, value); } }
        public double GameShowHeight { get { return _GameShowHeight; } set { Set(ref _GameShowHeight, value); } }
        public double PresenterWidth { get { return _PresenterWidth; } set { Set(ref _PresenterWidth, value); } }
        public double PresenterHeight { get { return _PresenterHeight; } set { Set(ref _PresenterHeight, value); } }
        public double VideoShowWidth { get { return _VideoShowWidth; } set { Set(ref _VideoShowWidth, value); } }
        public double VideoShowHeight { get { return _VideoShowHeight; } set { Set(ref _VideoShowHeight, value); } }



        /// <summary>
        /// Recomputes the item sizes for all four card types from the new tab size and, unless a
        /// search is loading, raises the per-section item limits when more columns fit. The limits
        /// only ever grow, so shrinking the window leaves the shown items as they are.
        /// </summary>
        public void ChangeTabSize(double newWidth, double newHeight)
        {
            TabHeight = newHeight;
            if (!bLoading)//第一次加载页面后，搜索结果回来之后导致重新计算
            {
                //判断是否重新计算可展示的个数
                int ClientWidth = GetWndWidth();
                // Columns that fit in the client width after the side gap. For example, a width of
                // 1056 with a gap of 56 and a card width of 200 gives (1056-56)/200 = 5.
                int _iNewGameSize = (int)((ClientWidth - SearchView._normalGap) / GameCtrl._normalWidth);
                int _iNewPresenterSize = (int)((ClientWidth - SearchView._normalGap) / PresenterCtrl._normalWidth);
                int _iNewLiveSize = (int)((ClientWidth - SearchView._normalGap) / (GameShowControl._normalWidth + GameShowControl._gapWidth));
                int _iNewVideoSize = (int)((ClientWidth - SearchView._normalGap) / (VideoShowControl._normalWidth + VideoShowControl._gapWidth));

                // Presenter and live limits are two rows of columns, so growth is tested against
                // the column count times two. Any growth replays the stored reply in adding mode,
                // which appends cards instead of rebuilding the lists.
                if (_iNewGameSize > _iInitGameSize || _iNewPresenterSize * 2 > _iMaxPresentPageSize || _iNewLiveSize * 2 > _iMaxLivePageSize)
                {
                    _iInitGameSize = _iNewGameSize;
                    _iMaxPresentPageSize = _iNewPresenterSize * 2;          //一行显示5个
                    _iMaxLivePageSize = _iNewLiveSize * 2;                 //一行显示4个
                    // When no reply is stored yet, this passes null, and _updateData then
                    // collapses the summary sections and returns.
                    _updateData(SearchDataRsp, true);
                }

                // Videos are checked separately because they come from a different stored reply,
                // SearchVideoDataRsp.
                if (_iNewVideoSize * 2 > _iMaxVideoPageSize)
                {
                    _iMaxVideoPageSize = _iNewVideoSize * 2;          //一行显示5个
                    _updateVideoData(SearchVideoDataRsp, true);
                }
            }

            //直播计算
            GameShowControl.LineNum = Math.Max(1, (int)(newWidth / (GameShowControl._normalWidth + GameShowControl._gapWidth)));
            // Math.Max above keeps at least one column, so a very narrow tab never divides by
            // zero. Each column then gets an equal share of the width minus the gap between cards.
            double itemWidthd = (int)newWidth / GameShowControl.LineNum - GameShowControl._gapWidth;
            GameShowWidth = GameShowControl.ItemWidth = itemWidthd;             //0.618
            // Height keeps the card's normal aspect ratio for the image part and adds a fixed 70
            // below it.
            GameShowHeight = GameShowControl.ItemHeight = itemWidthd * GameShowControl._normalHeight / GameShowControl._normalWidth + 70;

            //视频计算
            VideoShowControl.LineNum = Math.Max(1, (int)(newWidth / (VideoShowControl._normalWidth + VideoShowControl._gapWidth)));
            double itemWidthd0 = (int)newWidth / VideoShowControl.LineNum - VideoShowControl._gapWidth;
            VideoShowWidth = VideoShowControl.ItemWidth = itemWidthd0;             //0.618
            VideoShowHeight = VideoShowControl.ItemHeight = itemWidthd0 * VideoShowControl._normalHeight / VideoShowControl._normalWidth + 70;

            //主播
            PresenterCtrl.LineNum = Math.Max(1, (int)(((int)newWidth - SearchView._normalGap) / PresenterCtrl._normalWidth));
            // Presenter and game cards split the width left after the side gap evenly, with no
            // per-card gap. The presenter card height is its width plus 10.
            double itemWidth = ((double)newWidth - SearchView._normalGap) / PresenterCtrl.LineNum;
            PresenterWidth = PresenterCtrl.ItemWidth = itemWidth;             //0.618
            PresenterHeight = PresenterCtrl.ItemHeight = (PresenterWidth + 10);

            //游戏
            GameCtrl.LineNum = Math.Max(1, (int)(((int)newWidth - SearchView._normalGap) / GameCtrl._normalWidth));
            double itemWidth_Game = ((double)newWidth - SearchView._normalGap) / GameCtrl.LineNum;
            GameWidth = GameCtrl.ItemWidth = itemWidth_Game;             //0.618
            // The game card height is derived from PresenterWidth, not from the game width, so
            // game cards follow the presenter column size.
            GameHeight = GameCtrl.ItemHeight = (PresenterWidth + 10);
        }

        /// <summary>
        /// Returns the width used for the item limits. It uses the view's actual width once the
        /// view is attached. Otherwise it reads the main window width minus 165 into
        /// dFirstSearchWidth, and if that is still 0 it falls back to 1056.
        /// </summary>
        private int GetWndWidth()
        {
            int iRes = 0;
            if (searchView != null)
            {
                iRes = (int)searchView.ActualWidth;
            }
            else
            {
                // The main window is reached through the UI helper; the result is stored in a
                // field so that it can be read back after the call.
                Helper.InvokeOnUI(() =>
                {
                    dFirstSearchWidth = Application.Current.MainWindow.ActualWidth - 165;
                });

                // A zero width means nothing usable was read, so the fixed default is taken
                // instead.
                if (dFirstSearchWidth != 0)
                {
                    iRes = (int)dFirstSearchWidth;      //使用初始化值
                }
                else
                {
                    iRes = 1056; //使用默认值
                }
            }
            return iRes;
        }

        #region 综合Model
        //游戏Model(name,Icon)
        public ObservableCollection<SSGameInfo> vClassInfoShow
        {
            get { return _vClassInfoShow; }
            set
            {
                Set(ref _vClassInfoShow, value);
            }
        }
        public Visibility ClassInfoVisible
        {
            get { return _classInfoVisible; }
            set
            {
                Set(ref _classInfoVisible, value);
            }
        }

        //主播Model（FaceUrl,IconUrl,昵称,热度,房间ID,游戏ID,游戏名称）
        public ObservableCollection<SSPresenterInfo> vSummaryPresenterInfo
        {
            get { return _vSummaryPresenterInfo; }
            set
            {
                Set(ref _vSummaryPresenterInfo, value);
            }
        }
        public Visibility SummaryPresenterVisible
        {
            get { return _SummaryPresenterVisible; }
            set
            {
                Set(ref _SummaryPresenterVisible, value);
            }
        }

        //直播Model（房间名，房间ID，截图，人数，游戏ID，游戏名，主播昵称，主播头像，主播ID），无游戏行业头像
        public ObservableCollection<LiveChannelInfo> vSummarySubChannelInfo
        {
            get { return _vSummarySubChannelInfo; }
            set
            {
                Set(ref _vSummarySubChannelInfo, value);
            }
        }
        public Visibility SummarySubChannelVisible
        {
            get { return _SummarySubChannelVisible; }
            set
            {
                Set(ref _SummarySubChannelVisible, value);
            }
        }

        //视频Model
        public ObservableCollection<MomentInfo> vSummaryVideoInfo
        {
            get { return _vSummaryVideoInfo; }
            set
            {
                Set(ref _vSummaryVideoInfo, value);
            }
        }
        public Visibility SummaryVideoVisible
        {
            get { return _SummaryVideoVisible; }
            set
            {
                Set(ref _SummaryVideoVisible, value);
            }
        }
        #endregion

        #region 主播搜索Model
        //主播Model
        public ObservableCollection<SSPresenterInfo> vPresenterInfo
        {
            get { return _vPresenterInfo; }
            set
            {
                Set(ref _vPresenterInfo, value);
            }
        }
        #endregion

        #region 直播搜索Model 
        //直播Model
        public ObservableCollection<LiveChannelInfo> vSubChannelInfo
        {
            get { return _vSubChannelInfo; }
            set
            {
                Set(ref _vSubChannelInfo, value);
            }
        }
        #endregion

        #region 视频搜索Model 
        //视频Model
        public ObservableCollection<MomentInfo> vVideoInfo
        {
            get { return _vVideoInfo; }
            set
            {
                Set(ref _vVideoInfo, value);
            }
        }
        #endregion

        #region 相关工会
        //当前搜索结果的工会列表
        public ObservableCollection<SSGuildInfo> vGuildInfo
        {
            get { return _vGuildInfo; }
            set
            {
                Set(ref _vGuildInfo, value);
            }
        }
        #endregion

        //主播模块右上角全部按钮状态
        public bool bPresenterShowAllBtn
        {
            get { return _bPresenterShowAllBtn; }
            set
            {
                Set(ref _bPresenterShowAllBtn, value);
            }
        }
        //直播模块右上角全部按钮状态
        public bool bLiveShowAllBtn
        {
            get { return _bLiveShowAllBtn; }
            set
            {
                Set(ref _bLiveShowAllBtn, value);
            }
        }
        public bool bVideoShowAllBtn
        {
            get { return _bVideoShowAllBtn; }
            set
            {
                Set(ref _bVideoShowAllBtn, value);
            }
        }

        /// <summary>
        /// Visible only when the reply carries simulator games, which are forwarded to another view
        /// rather than shown here.
        /// </summary>
        public Visibility GameInfoVisible
        {
            get { return _gameInfoVisible; }
            set
            {
                Set(ref _gameInfoVisible, value);
            }
        }

        /// <summary>
        /// Invoked on each keyword or video reply, before that reply's data is applied, so the view
        /// returns to its default tab.
        /// </summary>
        public Action ResetTabAction { get; set; }

        #region 页码 直播结果页
        public Action LivePageScrollToHomeAction { get; set; }

        /// <summary>
        /// Zero-based page index; the page buttons show it plus one. The setter bypasses Set, so
        /// changing it alone does not go through the base helper.
        /// </summary>
        public int iLiveCurrentPage
        {
            get { return _iLiveCurrentPage; }
            set { _iLiveCurrentPage = value; }
        }
        /// <summary>
        /// Zero-based index of the last live page. For example, 130 results at 60 per page give 2,
        /// which means three pages.
        /// </summary>
        public int iLiveMaxPageNum
        {
            get { return _iLiveMaxPageNum; }
            set
            {
                Set(ref _iLiveMaxPageNum, value);
            }
        }

        /// <summary>
        /// Shown once a live page reply has at least one item.
        /// </summary>
        public bool bShowLivePageLayout
        {
            get { return _bShowLivePageLayout; }
            set
            {
                Set(ref _bShowLivePageLayout, value);
            }
        }

        //页码模块左侧第一块
        public ObservableCollection<PageNumberItem> vLiveLeftPageList
        {
            // The left, middle and right lists together form the page strip; UpdateLivePageList
            // decides which numbers go in each list.
            get { return _vLiveLeftPageList; }
            set
            {
                Set(ref _vLiveLeftPageList, value);
            }
        }
        //页码模块左侧第二块
        public ObservableCollection<PageNumberItem> vLiveMiddlePageList
        {
            get { return _vLiveMiddlePageList; }
            set
            {
                Set(ref _vLiveMiddlePageList, value);
            }
        }
        //页码模块左侧第三块
        public ObservableCollection<PageNumberItem> vLiveRightPageList
        {
            get { return _vLiveRightPageList; }
            set
            {
                Set(ref _vLiveRightPageList, value);
            }
        }
        #endregion

        #region 页码 主播结果页
        public Action PresenterPageScrollToHomeAction { get; set; }

        public int iPresenterCurrentPage
        {
            get { return _iPresenterCurrentPage; }
            set { _iPresenterCurrentPage = value; }
        }
        public int iPresenterMaxPageNum
        {
            get { return _iPresenterMaxPageNum; }
            set
            {
                Set(ref _iPresenterMaxPageNum, value);
            }
        }
        public bool bShowPresenterPageLayout
        {
            get { return _bShowPresenterPageLayout; }
            set
            {
                Set(ref _bShowPresenterPageLayout, value);
            }
        }
        //页码模块左侧第一块
        public ObservableCollection<PageNumberItem> vPresenterLeftPageList
        {
            get { return _vPresenterLeftPageList; }
            set
            {
                Set(ref _vPresenterLeftPageList, value);
            }
        }
        //页码模块左侧第二块
        public ObservableCollection<PageNumberItem> vPresenterMiddlePageList
        {
            get { return _vPresenterMiddlePageList; }
            set
            {
                Set(ref _vPresenterMiddlePageList, value);
            }
        }
        //页码模块左侧第三块
        public ObservableCollection<PageNumberItem> vPresenterRightPageList
        {
            get { return _vPresenterRightPageList; }
            set
            {
                Set(ref _vPresenterRightPageList, value);
            }
        }
        #endregion

        #region 页码 视频结果页
        public Action VideoPageScrollToHomeAction { get; set; }

        public int iVideoCurrentPage
        {
            get { return _iVideoCurrentPage; }
            set { _iVideoCurrentPage = value; }
        }
        public int iVideoMaxPageNum
        {
            get { return _iVideoMaxPageNum; }
            set
            {
                Set(ref _iVideoMaxPageNum, value);
            }
        }

        public bool bShowVideoPageLayout
        {
            get { return _bShowVideoPageLayout; }
            set
            {
                Set(ref _bShowVideoPageLayout, value);
            }
        }
        //页码模块左侧第一块
        public ObservableCollection<PageNumberItem> vVideoLeftPageList
        {
            get { return _vVideoLeftPageList; }
            set
            {
                Set(ref _vVideoLeftPageList, value);
            }
        }
        //页码模块左侧第二块
        public ObservableCollection<PageNumberItem> vVideoMiddlePageList
        {
            get { return _vVideoMiddlePageList; }
            set
            {
                Set(ref _vVideoMiddlePageList, value);
            }
        }
        //页码模块左侧第三块
        public ObservableCollection<PageNumberItem> vVideoRightPageList
        {
            get { return _vVideoRightPageList; }
            set
            {
                Set(ref _vVideoRightPageList, value);
            }
        }
        /// <summary>
        /// Tick count of the last video fetch that was allowed to run; InitVideoList and
        /// IncreaseVideoData share it for a 300 ms throttle.
        /// </summary>
        private long LastIncreaseVideoTime { get; set; } = 0;
        public Action HomeScrollChangedAction { get; set; }
        public Action LivePageScrollChangedAction { get; set; }
        public Action PresenterPageScrollChangedAction { get; set; }
        public Action VideoPageScrollChangedAction { get; set; }

        /// <summary>
        /// Invoked about 300 ms after new video items are appended to the video tab list.
        /// </summary>
        public Action VideoScBottomCall;

        /// <summary>
        /// Filter of the presenter tab: 0 for all, 1 for live now, and 2 or above for the guild at
        /// index value minus 2 in vGuildInfo.
        /// </summary>
        public int iPresenterLiveSteate { get; set; } = 0; //主播结果页使用,主播直播状态(0-全部,1-直播中,2-未直播),通过点击Tab切换

        public ObservableCollection<PresenterTagItem> vPresenterTags
        {
            get { return _vPresenterTags; }
            set
            {
                Set(ref _vPresenterTags, value);
            }
        }

        /// <summary>
        /// Set from DoSearch until the keyword reply is parsed, and while paged requests are in
        /// flight. ChangeTabSize skips raising the limits while it is true.
        /// </summary>
        public bool bLoading
        {
            get { return _bLoading; }
            set { Set(ref _bLoading, value); }
        }
        #endregion


        #endregion

        #region 实例
        /// <summary>
        /// Single shared instance created on first access through Lazy&lt;T&gt;, which by default
        /// runs the parameterless constructor once even under concurrent access.
        /// </summary>
        public static SearchVM Instance
        {
            get { return lazyInstance.Value; }
        }
        private static Lazy<SearchVM> lazyInstance = new Lazy<SearchVM>();
        #endregion

        #region 数据

        private const int _iMaxPresenter = 30;
        private const int _iIncreasePresenter = 15;
        private const int _iMaxLive = 24;
        private const int _iMaxVideo = 24;
        /// <summary>
        /// Batch size that IncreaseLiveData appends from LivePageInfo on each call.
        /// </summary>
        private const int _iIncreaseLive = 12;

        /// <summary>
        /// Starting limits used until _search or ChangeTabSize recomputes them from the window
        /// width.
        /// </summary>
        private int _iInitGameSize = 6;     //游戏初始化值    
        private int _iMaxPresentPageSize= 12;  //主播初始化值
        private int _iMaxLivePageSize = 8;     //直播初始化值
        private int _iMaxVideoPageSize = 8;     //视频初始化值

        private MsgBusImpl m_bus = new MsgBusImpl();
        /// <summary>
        /// Attached view; while it is null, GetWndWidth falls back to the main window width.
        /// </summary>
        public SearchView searchView;

        /// <summary>
        /// Width read from the main window before the view is attached; 0 means it has not been
        /// read.
        /// </summary>
        private double dFirstSearchWidth = 0;

        /// <summary>
        /// Snapshot of the jump card taken by Clear and restored by Show for the same key.
        /// </summary>
        private ObservableCollection<RoomIdModel> _RoomIdSearchInfoSave = new ObservableCollection<RoomIdModel>();
        private ObservableCollection<RoomIdModel> _RoomIdSearchInfo = new ObservableCollection<RoomIdModel>();
        private Visibility _RoomIdSearchVisible = Visibility.Collapsed;

        /// <summary>
        /// Key that was active when Clear took its snapshot; _search and Show compare the current
        /// key with it.
        /// </summary>
        private string _sSearchKeySave = null;                           //上次搜索关键字
        private string _sSearchKey = null;                               //搜索关键字

        private int _iSearchCount = 0;                                   //搜索总数
        private string _sSearchCountOutput;                              //搜索总数显示
        private int _iLiveCount = 0;                                     //直播频道数
        private string _sLiveCountOutput;                                //直播频道数显示
        private int _iPresenterCount = 0;                                //主播频道数
        private string _sPresenterCountOutput;                           //主播频道数显示
        private int _iVideoCount = 0;                                   //视频个数
        private string _sVideoCountOutput;                              //视频个数显示
        private bool _bShowMoreClassBtn = false;                                  //是否显示往期更多游戏（搜索结果是搜索页面判断）
        public double TabHeight { get; set; } = 600;

        //新增积木块使用
        private double _GameWidth = 170;
        private double _GameHeight = 180;
        private double _GameShowWidth = 257;
        private double _GameShowHeight = 214;
        private double _PresenterWidth = 170;
        private double _PresenterHeight = 180;

        private double _VideoShowWidth = 257;
        private double _VideoShowHeight = 214;

        #region 综合搜索数据
        /// <summary>
        /// Of these game lists, _vGameInfo holds every game from the last reply, _vGameInfoShowSave
        /// is Clear's snapshot, and _vClassInfoShow is what the view binds.
        /// </summary>
        private ObservableCollection<SSGameInfo> _vGameInfoSave = new ObservableCollection<SSGameInfo>();           //搜索返回全部结果
        private ObservableCollection<SSGameInfo> _vGameInfo = new ObservableCollection<SSGameInfo>();           //搜索返回全部结果
        private ObservableCollection<SSGameInfo> _vGameInfoShowSave = new ObservableCollection<SSGameInfo>();           //搜索返回全部结果
        private ObservableCollection<SSGameInfo> _vClassInfoShow = new ObservableCollection<SSGameInfo>();           //展示的结果
        private Visibility _classInfoVisible = Visibility.Collapsed;                         //游戏界面是否可见

        private ObservableCollection<SSPresenterInfo> _vSummaryPresenterInfoSave = new ObservableCollection<SSPresenterInfo>();  //搜索返回全部结果
        private ObservableCollection<SSPresenterInfo> _vSummaryPresenterInfo = new ObservableCollection<SSPresenterInfo>();  //展示的结果
        private Visibility _SummaryPresenterVisible = Visibility.Collapsed;                  //界面是否可见

        private ObservableCollection<LiveChannelInfo> _vSummarySubChannelInfoSave = new ObservableCollection<LiveChannelInfo>();   //搜索返回全部结果
        private ObservableCollection<LiveChannelInfo> _vSummarySubChannelInfo = new ObservableCollection<LiveChannelInfo>();   //展示的结果
        private Visibility _SummarySubChannelVisible = Visibility.Collapsed;                 //界面是否可见

        private ObservableCollection<MomentInfo> _vSummaryVideoInfoSave = new ObservableCollection<MomentInfo>();   //搜索返回全部结果
        private ObservableCollection<MomentInfo> _vSummaryVideoInfo = new ObservableCollection<MomentInfo>();   //展示的结果
        private Visibility _SummaryVideoVisible = Visibility.Collapsed;                 //界面是否可见
        #endregion

        #region 主播搜索数据
        private ObservableCollection<SSPresenterInfo> _vPresenterInfoSave = new ObservableCollection<SSPresenterInfo>();  //搜索返回全部结果
        private ObservableCollection<SSPresenterInfo> _vPresenterInfo = new ObservableCollection<SSPresenterInfo>();      //展示的结果
        #endregion

        #region 直播搜索数据
        private ObservableCollection<LiveChannelInfo> _vSubChannelInfoSave = new ObservableCollection<LiveChannelInfo>();   //搜索返回全部结果
        private ObservableCollection<LiveChannelInfo> _vSubChannelInfo = new ObservableCollection<LiveChannelInfo>();  //展示的结果
        #endregion

        #region 视频搜索数据
        private ObservableCollection<MomentInfo> _vVideoInfoSave = new ObservableCollection<MomentInfo>();   //搜索返回全部结果
        private ObservableCollection<MomentInfo> _vVideoInfo = new ObservableCollection<MomentInfo>();  //展示的结果
        #endregion

        #region 相关工会
        private ObservableCollection<SSGuildInfo> _vGuildInfoSave = new ObservableCollection<SSGuildInfo>();   //搜索返回全部结果
        private ObservableCollection<SSGuildInfo> _vGuildInfo = new ObservableCollection<SSGuildInfo>();  //展示的结果
        #endregion

        #region 综合搜索
        private Visibility _gameInfoVisible = Visibility.Collapsed;
        private bool _bPresenterShowAllBtn; //主播全部按钮状态
        private bool _bLiveShowAllBtn; //直播全部按钮状态
        private bool _bVideoShowAllBtn; //视频全部按钮状态
        #endregion

        #region 直播搜索
        private int _iSelectIndex = 0;

        private int _iLiveCurrentPage = 0; //当前页
        private int _iLiveMaxPageNum; //最大页数
        /// <summary>
        /// Items per live page request. The first reply for a page shows at most 25 items, and
        /// scrolling appends the rest through IncreaseLiveData.
        /// </summary>
        public const int kLivePageSize = 60; //每页数量 
        private bool _bShowLivePageLayout = false; //是否显示页码布局
        //页码
        private ObservableCollection<PageNumberItem> _vLiveLeftPageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vLiveMiddlePageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vLiveRightPageList = new ObservableCollection<PageNumberItem>();
        #endregion

        #region 主播搜索
        private int _iPresenterCurrentPage = 0; //当前页
        private int _iPresenterMaxPageNum; //最大页数
        public const int kPresenterPageSize = 60; //每页数量
        private bool _bShowPresenterPageLayout = false; //是否显示页码布局
        //页码
        private ObservableCollection<PageNumberItem> _vPresenterLeftPageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vPresenterMiddlePageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vPresenterRightPageList = new ObservableCollection<PageNumberItem>();
        #endregion

        #region 视频搜索
        private int _iVideoCurrentPage = 0; //当前页
        private int _iVideoMaxPageNum; //最大页数
        /// <summary>
        /// Items per video request; video paging follows the iVideoIndexSave cursor rather than
        /// page offsets.
        /// </summary>
        public const int kVideoPageSize = 12; //每页数量
        private bool _bShowVideoPageLayout = false; //是否显示页码布局
        //页码
        private ObservableCollection<PageNumberItem> _vVideoLeftPageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vVideoMiddlePageList = new ObservableCollection<PageNumberItem>();
        private ObservableCollection<PageNumberItem> _vVideoRightPageList = new ObservableCollection<PageNumberItem>();
        #endregion

        #region 页面预览模型
        /// <summary>
        /// One button in a page strip: iPageNum is one-based, and the page commands ignore a click
        /// on the button whose bIsSelect is set.
        /// </summary>
        public class PageNumberItem
        {
            public int iPageNum { get; set; }
            public bool bIsSelect { get; set; } //是否被选中状态
        }
        /// <summary>
        /// One filter tag above the presenter tab; iLiveState is both the value passed to
        /// SearchPresenterList and the tag's index in vPresenterTags.
        /// </summary>
        public class PresenterTagItem : ViewModelBase
        {
            public string sTagName { get { return _sTagName; } set { Set(ref _sTagName, value); } }
            public bool bIsSelected { get { return _bIsSelected; } set { Set(ref _bIsSelected, value); } }
            public int iLiveState { get { return _iLiveState; } set { Set(ref _iLiveState, value); } }

            public string _sTagName = "";
            private bool _bIsSelected = false;
            /// <summary>
            /// -1 until a constructor sets a real state; SearchPresenterList never highlights a tag
            /// for a negative state.
            /// </summary>
            private int _iLiveState = -1;
            public PresenterTagItem()
            {
            }
            public PresenterTagItem(string tag, bool selected, int LiveState)
            {
                sTagName = tag;
                bIsSelected = selected;
                iLiveState = LiveState;
            }
        }
        #endregion 
        #endregion

        private ObservableCollection<PresenterTagItem> _vPresenterTags = new ObservableCollection<PresenterTagItem>() ;

        
        private bool _bLoading = false;



        /// <summary>
        /// Server cursor for video paging. It is sent as the request index, replaced by the index
        /// each reply returns, and reset to 0 by a fresh summary video reply.
        /// </summary>
        public int iVideoIndexSave { get; set; }

        public delegate void ChangeTabSizeActionHandler(double newWidth, double newHeight);
        #endregion


        #region 命令
        private DelegateCommand _PresenterTagCmd;
        /// <summary>
        /// Each command is created on first access and cached, so the bindings always receive the
        /// same instance.
        /// </summary>
        public DelegateCommand PresenterTagCmd
        {
            get
            {
                //游戏frame的命令
                return _PresenterTagCmd ?? (_PresenterTagCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var temp = obj as PresenterTagItem;
                        if(temp != null)
                        {
                            // The filter is stored first so that later page clicks reuse it;
                            // choosing a tag always reloads from the first page, page 0.
                            this.iPresenterLiveSteate = temp.iLiveState;
                            SearchPresenterList(0, temp.iLiveState);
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
        /// Enters the presenter's room first, then reports the click with the card's position.
        /// </summary>
        public DelegateCommand PresenterCmd
        {
            get
            {
                //游戏frame的命令
                return _presenterCmd ?? (_presenterCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var liveinfo = obj as SSPresenterInfo;
                        if (liveinfo == null)
                        {
                            return;
                        }
                        GoToRoom(true, liveinfo.lPresenterId);

                        //点击主播卡片数据上报
                        var pageName = "搜索结果页";
                        var pagePId = "";
                        int index = -1;
                        // On the summary tab the position is the card's index in the summary list.
                        // On the presenter tab it becomes absolute across pages: the third card on
                        // page index 1 gives 2 + 1*60 = 62.
                        if(iSelectedTab == 0)
                        {
                            pagePId += "综合/主播卡片";
                            index = vSummaryPresenterInfo.IndexOf(liveinfo);
                        }
                        else
                        {
                            pagePId += "主播/主播卡片";
                            index = vPresenterInfo.IndexOf(liveinfo) + iPresenterCurrentPage * kPresenterPageSize;//从0开始
                        }
                        
                        // The report carries the presenter id, the game id and the computed
                        // position as string properties under the page name and path.
                        WelriTo.ReportEventWithPropParam("click/anchor_card", "点击主播卡片",
                            new List<Tuple<string, string>>(){
                                new Tuple<string, string>("anchor_uid", $"{liveinfo.lPresenterId}"),
                                new Tuple<string, string>("game_id", $"{liveinfo.iGameId}"),
                                new Tuple<string, string>("indexpos", $"{index}")
                            },
                            pageName, pagePId);
                    }
                    catch (Exception)
                    {
                    }
                }));
            }
        }

        private DelegateCommand _roomIdCmd;
        /// <summary>
        /// Opens the room of the single jump card; unlike the other commands, a failure here is
        /// logged.
        /// </summary>
        public DelegateCommand RoomIdCmd
        {
            get
            {
                //游戏frame的命令
                return _roomIdCmd ?? (_roomIdCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var liveinfo = obj as RoomIdModel;
                        if (liveinfo == null)
                        {
                            return;
                        }
                        GoToRoom(true, liveinfo.lPresenterUid);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("SearchModel RoomIdCmd " + ex.Message);
                    }
                }));
            }
        }

        private DelegateCommand _LivePageCmd;
        /// <summary>
        /// Ignores a null argument and a click on the page that is already current. For example,
        /// clicking button 3 sets page index 2, redraws the strip, then requests that page.
        /// </summary>
        public DelegateCommand LivePageCmd
        {
            get
            {
                return _LivePageCmd ?? (_LivePageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var PageNum = obj as PageNumberItem;
                        if (PageNum == null || PageNum.bIsSelect)
                            return;

                        iLiveCurrentPage = PageNum.iPageNum - 1;
                        // The strip is rebuilt before the request, so the highlight moves at once,
                        // while SearchLiveList clears the old items only when its reply arrives.
                        UpdateLivePageList();
                        SearchLiveList(iLiveCurrentPage);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private DelegateCommand _PresenterPageCmd;
        public DelegateCommand PresenterPageCmd
        {
            get
            {
                return _PresenterPageCmd ?? (_PresenterPageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var PageNum = obj as PageNumberItem;
                        if (PageNum == null || PageNum.bIsSelect)
                            return;

                        iPresenterCurrentPage = PageNum.iPageNum - 1;
                        UpdatePresenterPageList();
                        // The stored filter is passed along so that a guild or live-now filter
                        // survives paging.
                        SearchPresenterList(iPresenterCurrentPage, iPresenterLiveSteate);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        private DelegateCommand _VideoPageCmd;
        public DelegateCommand VideoPageCmd
        {
            get
            {
                return _VideoPageCmd ?? (_VideoPageCmd = new DelegateCommand((obj) =>
                {
                    try
                    {
                        var PageNum = obj as PageNumberItem;
                        if (PageNum == null || PageNum.bIsSelect)
                            return;

                        iVideoCurrentPage = PageNum.iPageNum - 1;
                        UpdateVideoPageList();
                        // SearchVideoList fetches from the iVideoIndexSave cursor, so the page
                        // number only becomes the current page after the reply.
                        SearchVideoList(iVideoCurrentPage);
                    }
                    catch
                    {
                    }
                }));
            }
        }

        #endregion


        #region 搜索
        /// <summary>
        /// Runs one full search. It sizes the summary lists, sends the keyword request with large
        /// page sizes so the whole list arrives in one reply, applies that reply, and then sends
        /// the video request. This is an async void method, so any exception ends in the empty
        /// catch below and nothing reaches the caller.
        /// </summary>
        private async void  _search(string sKey)
        {
            try
            {
                //根据展示区域大小设置游戏个数
                int ClientWidth = GetWndWidth();

                // Columns that fit; the presenter, live and video results are truncated before
                // doubling, so 5.7 presenter columns give 5, which allows 10 cards over two rows.
                double iGameLineNum = (ClientWidth - SearchView._normalGap) / GameCtrl._normalWidth;
                _iInitGameSize = (int)iGameLineNum;
                double iPresenterLineNum = (ClientWidth - SearchView._normalGap) / PresenterCtrl._normalWidth;
                _iMaxPresentPageSize = (int)iPresenterLineNum * 2;          //一行显示5个
                double iLiveLineNum = (ClientWidth - SearchView._normalGap) / (GameShowControl._normalWidth + GameShowControl._gapWidth);
                _iMaxLivePageSize = (int)iLiveLineNum * 2;                 //一行显示4个
                double iVideoLineNum = (ClientWidth - SearchView._normalGap) / (VideoShowControl._normalWidth + VideoShowControl._gapWidth);
                _iMaxVideoPageSize = (int)iVideoLineNum * 2;                 //一行显示4个

                GetResultByKeyWordReq req = new GetResultByKeyWordReq();
                req.tId = FXService.Instance.UserId(false);
                req.iPresentFirstPageNum = 1;               // 页数
                req.iLiveFirstPageNum = 1;
                req.iTerminalType = 1;
                req.sKeyWord = sKey;        
                req.iPresentPageSize = 500;                 //修复：综合搜索主播一共37个  但是只返回24个和总数37
                req.iLivePageSize = 500;                    //修复：搜索直播同上

                // The key is assigned before the comparison below, so the snapshot is kept only
                // when the new key equals the one Clear saved.
                sSearchKey = sKey;
                //不同搜索词则清空相关保存数据,若为同搜索词搜索到本页，则保留上次搜索数据
                Helper.InvokeOnUI(() =>
                {
                    // A different key makes the saved snapshot meaningless, so every saved list is
                    // emptied on the UI thread.
                    if (_sSearchKeySave != sSearchKey)
                    {
                        _vVideoInfoSave?.Clear();
                        _vSummaryVideoInfoSave?.Clear();
                        _vSubChannelInfoSave?.Clear();
                        _vSummaryPresenterInfoSave?.Clear();
                        _vSummarySubChannelInfoSave?.Clear();
                        _vPresenterInfoSave?.Clear();
                        _vGameInfoShowSave?.Clear();
                        _RoomIdSearchInfoSave?.Clear(); 
                        _vGuildInfoSave?.Clear();                      
                    }
                });
                
                // The same request object is reused for the video request once the keyword reply
                // has been awaited.
                TafReq reqCmd = new TafReq();
                reqCmd.reqPack = WupHelper.MakeupPacket<GetResultByKeyWordReq>(req, "liveui", "getResultByKeyWord");
                TafRsp rsp = await NetService.Instance.ReqAsync(reqCmd);
                if (rsp != null && rsp.rspPack != null)
                {
                    GetResultByKeyWordRsp resp = WupHelper.PacketToResp<GetResultByKeyWordRsp>(rsp.rspPack);
                    if (resp != null)
                    {
                        // The tab is reset and the presenter filter returns to "all" before the
                        // data is applied, so _updateData selects no guild tag for a new search.
                        ResetTabAction?.Invoke();       //搜索返回时重置Tab
                        iPresenterLiveSteate = 0;       //综合主播重置TAB状态为全部
                        _updateData(resp);
                    }
                    // Loading ends as soon as the keyword reply is in, before the video request
                    // goes out, so a resize can already raise the limits.
                    bLoading = false;
                }

                GetMomentInfoSearchResultReq Videoreq = new GetMomentInfoSearchResultReq();
                Videoreq.tId = FXService.Instance.UserId(false);
                Videoreq.sKeyword = sKey;                           // 搜索关键字
                Videoreq.iIndex = 0;              // 页数
                // Asks for five times the summary video limit in one reply; with a limit of 8 that
                // is 40 moments.
                Videoreq.iSize = _iMaxVideoPageSize* 5;
                Videoreq.iSortType = 1;             //排序方式(1-时间，2-热门)
                Videoreq.iFreeFlag = 0;             //默认为0

                reqCmd.reqPack = WupHelper.MakeupPacket<GetMomentInfoSearchResultReq>(Videoreq, "wupui", "getMomentInfoSearchResult");
                TafRsp Videorsp = await NetService.Instance.ReqAsync(reqCmd);

                if (Videorsp != null && Videorsp.rspPack != null)
                {
                    GetMomentInfoSearchResultRsp Videoresp = WupHelper.PacketToResp<GetMomentInfoSearchResultRsp>(Videorsp.rspPack);
                    if (Videoresp != null)
                    {
                        ResetTabAction?.Invoke();       //搜索返回时重置Tab
                        _updateVideoData(Videoresp);
                    }
                }
            }

            catch (Exception)
            {
            }
        }
            
        /// <summary>
        /// Sets bLoading and starts _search on the BelvaTra scheduler. Because _search awaits
        /// network calls, the scheduled task finishes at the first await, not when the search
        /// completes.
        /// </summary>
        public void DoSearch(string sKey)
        {
            Task.Factory.StartNew(() =>
            {
                bLoading = true;
                _search(sKey);
            }, CancellationToken.None, TaskCreationOptions.None, BelvaTra.Scheduler.TaskService.Current);
        }
        #endregion

        #region 数据处理
        /// <summary>
        /// Applies a keyword reply in one of two modes. With adding=false it is a fresh result: the
        /// summary collections are replaced and the tab lists are reset. With adding=true it is a
        /// replay after a resize: existing collections only grow up to the new limits.
        /// </summary>
        private void _updateData(GetResultByKeyWordRsp rsp, bool adding = false)
        {
            try
            {
                //临时的用于装载数据
                var vSummaryGameInfoTemp = new ObservableCollection<SSGameInfo>();
                var vSummaryPresenterInfoTemp = new ObservableCollection<SSPresenterInfo>();
                var vSummarySubChannelInfoTemp = new ObservableCollection<LiveChannelInfo>();
                var RoomIdSearchInfoTemp = new ObservableCollection<RoomIdModel>();
               
                // Every section is collapsed first and made visible again only if the reply has
                // items for it, so a null or empty reply leaves all sections hidden.
                RoomIdSearchVisible = Visibility.Collapsed;
                // Stored even when null, which also makes IncreaseLiveData stop until the next
                // reply.
                SearchDataRsp = rsp;

                ClassInfoVisible = Visibility.Collapsed;
                SummaryPresenterVisible = Visibility.Collapsed;
                SummarySubChannelVisible = Visibility.Collapsed;
                GameInfoVisible = Visibility.Collapsed;

                if (rsp == null)
                    return;

                // Each setter recomputes the total and its display string.
                iPresenterCount = rsp.iPresentTotalNum;
                iLiveCount = rsp.iLiveTotalNum;

                //游戏
                if (rsp.vSimulatorGame != null && rsp.vSimulatorGame.Count > 0)
                {
                    // Simulator games are not shown in this page; they are converted and sent to
                    // the game search view through SearchCtrlVm.
                    GameInfoVisible = Visibility.Visible;
                    var gameRelateInfoVec = new GameRelateInfoVec();
                    foreach (var i in rsp.vSimulatorGame)
                    {
                        var gameRelateInfo = new GameRelatedInfo()
                        {
                            ApkInfo = i.sApkInfo,
                            GameId = i.lGameId,
                            GameName = i.sGameName,
                            GameIcon = i.sGameIcon,
                            GameDesc = i.sGameIntro,
                            GameTags = i.vTagContent
                        };
                        gameRelateInfoVec.VecGameRelateInfo.Add(gameRelateInfo);
                    }
                    SearchCtrlVm.Instance().SendMsgToGameSearchView(gameRelateInfoVec);
                }

                //游戏
                if (rsp.vGameInfo != null && rsp.vGameInfo.Count > 0)
                {
                    // All games are kept here; trimming to _iInitGameSize happens later on the UI
                    // thread.
                    ClassInfoVisible = Visibility.Visible;
                    foreach (var i in rsp.vGameInfo)
                    {
                        vSummaryGameInfoTemp.Add(i);
                    }
                }
                //主播
                if (rsp.vPresenterInfo != null && rsp.vPresenterInfo.Count > 0)
                {
                    SummaryPresenterVisible = Visibility.Visible;
                    // Summary presenters are capped at the current limit; for example, with a
                    // limit of 10 and 37 returned, only the first 10 are kept.
                    for (int i = 0; i < _iMaxPresentPageSize; i++)
                    {
                        if (i >= rsp.vPresenterInfo.Count)
                        {
                            break;
                        }
                        vSummaryPresenterInfoTemp.Add(rsp.vPresenterInfo[i]);
                    }
                }
                //直播
                if (rsp.vSubChannelInfo != null && rsp.vSubChannelInfo.Count > 0)
                {
                    SummarySubChannelVisible = Visibility.Visible;
                    for (int i = 0; i < _iMaxLivePageSize; i++)
                    {
                        if (i >= rsp.vSubChannelInfo.Count)
                        {
                            break;
                        }
                        vSummarySubChannelInfoTemp.Add(rsp.vSubChannelInfo[i]);
                        // CRLF is replaced before LF, so a Windows line break becomes one space
                        // rather than two.
                        var replaceStr = vSummarySubChannelInfoTemp[vSummarySubChannelInfoTemp.Count - 1].sLiveIntro.Replace("\r\n", " ");
                        vSummarySubChannelInfoTemp[vSummarySubChannelInfoTemp.Count - 1].sLiveIntro = replaceStr.Replace("\n", " ");
                    }
                }

                //相关工会
                vGuildInfo.Clear();//每次搜索前先清空，再赋值，避免同一个对象使界面不刷新
                //清空主播TAB导航后再次赋值操作
                Helper.InvokeOnUIAsync(() =>
                {
                    // Tags are removed backwards from index 2, which drops the old guild tags and
                    // keeps the two fixed ones without shifting indexes that have not been visited
                    // yet.
                    for (var i = vPresenterTags.Count - 1; i >= 2; i--)
                    {
                        vPresenterTags.RemoveAt(i);
                    }
                    //还原TAB选中状态
                    for (var i = 0; i < vPresenterTags.Count; i++)
                    {
                        vPresenterTags[i].bIsSelected = false;
                    }
                    // Guild n gets live state 2+n at tag index 2+n, matching the
                    // vGuildInfo[liveState-2] lookup in SearchPresenterList.
                    if (rsp.vGuildInfo != null && rsp.vGuildInfo.Count > 0)
                    {
                        var addCount = 0;
                        foreach (var i in rsp.vGuildInfo)
                        {
                            vGuildInfo.Add(i);
                            //添加工会到主播导航中
                            vPresenterTags.Add(new PresenterTagItem(i.sGuildName, false, (2 + addCount)));
                            //从其它tab返回前保持tab选中
                            if (2 + addCount == iPresenterLiveSteate)
                            {
                                // Reselects the current guild filter, which matters on a resize
                                // replay where iPresenterLiveSteate was not reset.
                                vPresenterTags[2 + addCount].bIsSelected = true;
                            }
                            addCount++;
                        }
                    }
                });

                //跳转房间信息（综合用）
                if (vSummarySubChannelInfoTemp.Count > 0 && vSummarySubChannelInfoTemp[0].iRoomId != 0)
                {
                    // The jump card prefers the first live channel with a room id and marks it
                    // live. Otherwise it falls back to the first presenter with a room id, marked
                    // not live and without a screenshot.
                    RoomIdModel temp = new RoomIdModel();
                    temp.sLiveIntro = vSummarySubChannelInfoTemp[0].sLiveIntro;
                    var replaceStr = vSummarySubChannelInfoTemp[0].sLiveIntro.Replace("\r\n", " ");
                    temp.sLiveIntro = replaceStr.Replace("\n", " ");
                    temp.sNick = vSummarySubChannelInfoTemp[0].sNick;
                    temp.sGameName = vSummarySubChannelInfoTemp[0].sGameName;
                    temp.lAttendeeCount = vSummarySubChannelInfoTemp[0].lAttendeeCount;
                    temp.iRoomId = vSummarySubChannelInfoTemp[0].iRoomId;
                    temp.sScreenshot = vSummarySubChannelInfoTemp[0].sScreenshot;
                    temp.lPresenterUid = vSummarySubChannelInfoTemp[0].lPresenterUid;
                    temp.bLive = true;
                    RoomIdSearchInfoTemp.Add(temp);
                    RoomIdSearchVisible = Visibility.Visible;
                }
                else if (vSummaryPresenterInfoTemp.Count > 0 && vSummaryPresenterInfoTemp[0].iRoomId != 0)
                {
                    RoomIdModel temp = new RoomIdModel();
                    temp.sLiveIntro = vSummaryPresenterInfoTemp[0].sLiveIntro;
                    var replaceStr = vSummaryPresenterInfoTemp[0].sLiveIntro.Replace("\r\n", " ");
                    temp.sLiveIntro = replaceStr.Replace("\n", " ");
                    temp.sNick = vSummaryPresenterInfoTemp[0].sNickName;
                    temp.sGameName = vSummaryPresenterInfoTemp[0].sGameName;
                    temp.lAttendeeCount = vSummaryPresenterInfoTemp[0].lAttendeeCount;
                    temp.iRoomId = vSummaryPresenterInfoTemp[0].iRoomId;
                    // The presenter data carries no screenshot here, so the card is given an empty
                    // one.
                    temp.sScreenshot = "";
                    temp.lPresenterUid = vSummaryPresenterInfoTemp[0].lPresenterId;
                    temp.bLive = false;
                    RoomIdSearchInfoTemp.Add(temp);
                    RoomIdSearchVisible = Visibility.Visible;
                }
                else
                {
                    RoomIdSearchVisible = Visibility.Collapsed;
                }
                // The full game list is replaced here; ShowMoreGame later appends from it beyond
                // _iInitGameSize.
                _vGameInfo = vSummaryGameInfoTemp;
                //进去监测显示数量
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // In adding mode, only the missing games up to the new limit are added. For
                    // example, with 4 shown, a limit of 6 and 10 games, indexes 4 and 5 are
                    // appended.
                    if (adding)
                    {
                        if (vClassInfoShow.Count < _iInitGameSize)
                        {
                            int iBegin = 0;
                            if (_vGameInfo.Count >= _iInitGameSize)
                            {
                                iBegin = _iInitGameSize;
                            }
                            else if (_vGameInfo.Count < _iInitGameSize)
                            {
                                iBegin = _vGameInfo.Count;
                            }

                            // Starts from the current shown count, so no game already on screen is
                            // added twice.
                            for (int i = vClassInfoShow.Count; i < iBegin; i++)
                            {
                                vClassInfoShow.Add(_vGameInfo[i]);
                            }
                        }

                        //显示往期游戏按钮
                        bShowMoreClassBtn = (_vGameInfo.Count > vClassInfoShow.Count) ? true : false;
                        return;
                    }
                    
                    // In fresh mode, the list is emptied, and then either every game is bound or
                    // only the first _iInitGameSize games are copied.
                    vClassInfoShow.Clear();
                    if (_vGameInfo.Count <= _iInitGameSize)
                    {
                        // When every game fits, the view binds _vGameInfo itself, so the two names
                        // refer to one collection and clearing one, as Clear does, empties both.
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

                    // Recomputed from the final counts, so this value overrides whatever the
                    // branches above set.
                    bShowMoreClassBtn = (_vGameInfo.Count > vClassInfoShow.Count) ? true : false;
                });
                //根据显示列表的高度确定显示数量
                //进去监测显示数量
                if (adding)
                {
                    // Adding mode appends the presenter and live cards that the raised limits now
                    // allow, on the UI thread, without touching cards already shown.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        //主播
                        if (vSummaryPresenterInfo.Count < _iMaxPresentPageSize &&
                            vSummaryPresenterInfoTemp.Count >= vSummaryPresenterInfo.Count)
                        {
                            // For example, with 10 presenters shown, a new limit of 15 and 15 kept
                            // in the temporary list, indexes 10 to 14 are appended; the "all"
                            // button stays when the server total, such as 37, exceeds the shown
                            // count.
                            int iBegin = 0;
                            if (vSummaryPresenterInfoTemp.Count >= _iMaxPresentPageSize)
                            {
                                iBegin = _iMaxPresentPageSize;
                            }
                            else if (vSummaryPresenterInfoTemp.Count < _iMaxPresentPageSize)
                            {
                                iBegin = vSummaryPresenterInfoTemp.Count;
                            }

                            for (int i = vSummaryPresenterInfo.Count; i < iBegin; i++)
                            {
                                vSummaryPresenterInfo.Add(vSummaryPresenterInfoTemp[i]);
                            }
                        }
                        //显示全部按钮
                        bPresenterShowAllBtn = ((int)rsp.iPresentTotalNum > (int)vSummaryPresenterInfo.Count) ? true : false;


                        //直播
                        if (vSummarySubChannelInfo.Count < _iMaxLivePageSize)
                        {
                            // Same growth rule for live cards, bounded by the smaller of the new
                            // limit and the number of items kept in the temporary list.
                            int iBegin = 0;
                            if (vSummarySubChannelInfoTemp.Count >= _iMaxLivePageSize)
                            {
                                iBegin = _iMaxLivePageSize;
                            }
                            else if (vSummarySubChannelInfoTemp.Count < _iMaxLivePageSize)
                            {
                                iBegin = vSummarySubChannelInfoTemp.Count;
                            }

                            for (int i = vSummarySubChannelInfo.Count; i < iBegin; i++)
                            {
                                vSummarySubChannelInfo.Add(vSummarySubChannelInfoTemp[i]);
                            }
                        }
                        //显示全部按钮
                        bLiveShowAllBtn = (rsp.iLiveTotalNum > vSummarySubChannelInfo.Count) ? true : false;
                    });
                }
                else
                {
                    // Fresh mode binds the new temporary collections directly, replacing the old
                    // instances.
                    vSummaryPresenterInfo = vSummaryPresenterInfoTemp;
                    vSummarySubChannelInfo = vSummarySubChannelInfoTemp;
                    // The "all" button appears when the server total exceeds the cards shown; for
                    // example, a total of 37 with 10 shown shows it.
                    bPresenterShowAllBtn = ((int)rsp.iPresentTotalNum > (int)vSummaryPresenterInfo.Count) ? true : false;
                    //显示全部按钮
                    bLiveShowAllBtn = (rsp.iLiveTotalNum > vSummarySubChannelInfo.Count) ? true : false;
                }

                //非刷新的情况下，初始化数据
                if (!adding)
                {
                    // Only a fresh result resets the jump card and the live and presenter tab
                    // lists, so those tabs stay empty until their own page request fills them.
                    RoomIdSearchInfo = RoomIdSearchInfoTemp;
                    vSubChannelInfo = new ObservableCollection<LiveChannelInfo>();  //直播结果页数据
                    vPresenterInfo = new ObservableCollection<SSPresenterInfo>();   //主播结果页数据 
                }                
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// Applies a video reply with the same two modes as _updateData: a fresh result replaces
        /// the summary list and the video tab state, and a resize replay only appends up to the new
        /// limit.
        /// </summary>
        private void _updateVideoData(GetMomentInfoSearchResultRsp rsp, bool adding = false)
        {
            try
            {
                //临时的用于装载数据
                var vVideoInfoTemp = new ObservableCollection<MomentInfo>();

                // Hidden first so that an invalid reply leaves the section hidden.
                SummaryVideoVisible = Visibility.Collapsed;

                // A null reply or a negative total returns before the reply is stored, so an
                // earlier valid reply stays available for replay.
                if (rsp == null || rsp.iTotal < 0)
                    return;
                SearchVideoDataRsp = rsp;

                // The count uses the larger of the server total and the items actually returned;
                // for example, a total of 5 with 8 returned gives 8.
                if (rsp.iTotal < rsp.vMoments.Count)
                {
                    iVideoCount = rsp.vMoments.Count;
                }
                else
                {
                    iVideoCount = rsp.iTotal;
                }
                
                //综合搜索视频界面展示数据
                if (rsp.vMoments != null && rsp.vMoments.Count > 0)
                {
                    SummaryVideoVisible = Visibility.Visible;
                    // The summary list holds at most one limit's worth of videos even though the
                    // request asked for five times as many.
                    for (int i = 0; i < _iMaxVideoPageSize; i++)
                    {
                        if (i >= rsp.vMoments.Count)
                        {
                            break;
                        }
                        vVideoInfoTemp.Add(rsp.vMoments[i]);
                        // Titles have line breaks turned into single spaces, CRLF first, just as
                        // live intros do.
                        var replaceStr = vVideoInfoTemp[vVideoInfoTemp.Count - 1].sTitle.Replace("\r\n", " ");
                        vVideoInfoTemp[vVideoInfoTemp.Count - 1].sTitle = replaceStr.Replace("\n", " ");                                                
                    }
                }

                //进去监测显示数量
                if (adding)
                {
                    // On a replay, the missing videos up to the raised limit are appended on the
                    // UI thread; for example, 8 shown with a new limit of 10 adds indexes 8 and 9.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        //视频
                        if (vSummaryVideoInfo.Count < _iMaxVideoPageSize)
                        {
                            int iBegin = 0;
                            if (vVideoInfoTemp.Count >= _iMaxVideoPageSize)
                            {
                                iBegin = _iMaxVideoPageSize;
                            }
                            else if (vVideoInfoTemp.Count < _iMaxVideoPageSize)
                            {
                                iBegin = vVideoInfoTemp.Count;
                            }

                            for (int i = vSummaryVideoInfo.Count; i < iBegin; i++)
                            {
                                vSummaryVideoInfo.Add(vVideoInfoTemp[i]);
                            }
                        }
                        //显示全部按钮
                        bVideoShowAllBtn = (iVideoCount > vSummaryVideoInfo.Count) ? true : false;
                    });
                }
                else
                {
                    // Fresh mode binds the new list directly and shows the "all" button when the
                    // video count exceeds it.
                    vSummaryVideoInfo = vVideoInfoTemp;
                    bVideoShowAllBtn = (iVideoCount > vSummaryVideoInfo.Count) ? true : false;
                }

                //非刷新的情况下，初始化数据
                if (!adding)
                {
                    // A new search restarts the video cursor and gives the video tab an empty
                    // list, so InitVideoList will fetch from the start.
                    iVideoIndexSave = 0;
                    vVideoInfo = new ObservableCollection<MomentInfo>();   //视频结果页数据
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //刷新直播搜索结果页
        public void SearchLiveList(int iPage)
        {
            // Loads one live page for the current key; all result state is set in the reply
            // callback.
            try
            {
                // The page index is recorded before sending, so the strip and the later reply
                // agree on the current page.
                iLiveCurrentPage = iPage;

                GetLivePageInfoReq req = new GetLivePageInfoReq();
                req.iPageNum = iPage;
                req.iPageSize = kLivePageSize;
                // The key is sent as the cache id, so this only works after a search with the same
                // key.
                req.sCacheId = sSearchKey;
                req.iTerminalType = 4;//人立体搜搜屋类型

                TafReq reqCmd = new TafReq();
                reqCmd.reqPack = WupHelper.MakeupPacket<GetLivePageInfoReq>(req, "liveui", "getLivePageInfo");
                // The callback replaces the tab list, updates the count and page strip, and
                // scrolls to the top. Its finally block clears bLoading on every path, including
                // the early returns.
                reqCmd.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        if (obj == null || obj.rspPack == null)
                            return;
                        GetLivePageInfoRsp rsp = WupHelper.PacketToResp<GetLivePageInfoRsp>(obj.rspPack);
                        if (rsp == null)
                            return;

                        // The full page is kept so that IncreaseLiveData can append the rest while
                        // scrolling.
                        LivePageInfo = rsp.vLiveInfo;

                        ObservableCollection<LiveChannelInfo> vSubChannelInfo_ = new ObservableCollection<LiveChannelInfo>();
                        foreach (var i in rsp.vLiveInfo)
                        {
                            // The check runs before each add, so 25 items are taken: after the
                            // 25th add the count is 25, which is above 24.
                            if (vSubChannelInfo_.Count > 24)
                                break;
                            vSubChannelInfo_.Add(i);
                        }
                        vSubChannelInfo = vSubChannelInfo_;
                        iLiveCount = rsp.iTotalNum;
                        // Rounds up to whole pages and converts to a zero-based last index. For
                        // example, 130 results give (130+59)/60 - 1 = 2, while 0 results give -1,
                        // and the strip is then left unchanged.
                        iLiveMaxPageNum = (rsp.iTotalNum + kLivePageSize - 1) / kLivePageSize - 1;//视图显示从1开始，数据是从0开始
                        UpdateLivePageList();
                        bShowLivePageLayout = (vSubChannelInfo.Count > 0) ? true : false;

                        //回到顶部
                        LivePageScrollToHomeAction?.Invoke();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.ToString());
                    }
                    finally
                    {
                        bLoading = false;
                    }
                };
                // Set before sending; the callback clears it when the reply arrives.
                bLoading = true;
                BelvaTra.Net.NetService.Instance.Req(reqCmd);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        //刷新主播结果页
        public void SearchPresenterList(int iPage,int liveState = 0)
        {
            // Highlights the chosen tag, then sends the all or live-now request or the guild
            // request, depending on liveState.
            try
            {
                // A tag is highlighted only if liveState indexes an existing tag; for example,
                // state 3 needs at least four tags.
                if (liveState >= 0 && vPresenterTags != null && vPresenterTags.Count >= (liveState + 1))
                {
                    //先将所有的选中状态还原
                    foreach (var i in vPresenterTags)
                    {
                        i.bIsSelected = false;
                    }
                    //将选中的TAB标记为已选中
                    vPresenterTags[liveState].bIsSelected = true;
                }

                //liveState：0-全部，1-直播中，2及以后为工会主播
                if (liveState == 0 || liveState == 1)
                {
                    // States 0 and 1 go to the general presenter query, with the state passed
                    // through as a filter.
                    iPresenterCurrentPage = iPage;
                    GetPresenterPageInfoReq req = new GetPresenterPageInfoReq();
                    req.iPageNum = iPage;
                    req.sCacheId = sSearchKey;
                    req.iPageSize = kPresenterPageSize;
                    req.iLiveState = liveState;
                    req.iTerminalType = 4;//人立体搜搜屋类型
                    SearchPresenterHandler(req);
                }
                //工会主播需要检测工会长度
                else
                {
                    // A guild state needs vGuildInfo to reach index liveState-2; for example,
                    // state 3 needs at least 2 guilds and uses the guild at index 1.
                    if (vGuildInfo.Count < liveState - 1)
                        return;
                    iPresenterCurrentPage = iPage;
                    GetGuildPresenterPageInfoReq req = new GetGuildPresenterPageInfoReq();
                    req.iPage = iPage;
                    req.tId = FXService.Instance.UserId(false);
                    req.lGuildId = vGuildInfo[liveState - 2].lGuildId;
                    SearchPresenterHandler(req);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        /// <summary>
        /// Sends either presenter request type, picking the server object and method by the
        /// request's runtime type name; any other type leaves the packet null. The reply is decoded
        /// in the branch that matches the same type.
        /// </summary>
        private void SearchPresenterHandler(object req)
        {
            UniPacket packet = null;
            //工会主播
            if (req.GetType().ToString() == typeof(GetGuildPresenterPageInfoReq).ToString())
            {
                packet = WupHelper.MakeupPacket<GetGuildPresenterPageInfoReq>(req as GetGuildPresenterPageInfoReq,
                                                        "wupui", "getGuildPresenterPageInfo");
            }
            else if (req.GetType().ToString() == typeof(GetPresenterPageInfoReq).ToString())
            {
                packet = WupHelper.MakeupPacket<GetPresenterPageInfoReq>(req as GetPresenterPageInfoReq,
                                                        "liveui", "getPresenterPageInfo");
            }

            TafReq reqCmd = new TafReq();
            reqCmd.reqPack = packet;

            reqCmd.OnCallRsp = (TafRsp obj) =>
            {
                try
                {
                    if (obj == null || obj.rspPack == null)
                        return;

                    ObservableCollection<SSPresenterInfo> vPresenterInfo_ = new ObservableCollection<SSPresenterInfo>();

                    // The page size comes from the guild reply itself but is fixed at 60 for the
                    // general query; it feeds the last-page calculation below.
                    int iTotalNum_ = 0;
                    int iPageSize_ = 0;
                    ///工会主播
                    if (req.GetType().ToString() == typeof(GetGuildPresenterPageInfoReq).ToString())
                    {
                        GetGuildPresenterPageInfoRsp rsp = WupHelper.PacketToResp<GetGuildPresenterPageInfoRsp>(obj.rspPack);
                        if (rsp == null)
                            return;

                        iTotalNum_ = rsp.iTotalNum;
                        iPageSize_ = rsp.iPageSize;
                        foreach (var i in rsp.vPresenterInfo)
                        {
                            vPresenterInfo_.Add(i);
                        }
                    }
                    //主播，全部主播，直播中主播
                    else if (req.GetType().ToString() == typeof(GetPresenterPageInfoReq).ToString())
                    {
                        GetPresenterPageInfoRsp rsp = WupHelper.PacketToResp<GetPresenterPageInfoRsp>(obj.rspPack);
                        if (rsp == null)
                            return;

                        iTotalNum_ = rsp.iTotalNum;
                        iPageSize_ = kPresenterPageSize;
                        foreach (var i in rsp.vPresenterInfo)
                        {
                            vPresenterInfo_.Add(i);
                        }
                    }
                    // The tab list is replaced as a whole with the new page, and the presenter
                    // count then follows this filter's total.
                    vPresenterInfo = vPresenterInfo_;
                    iPresenterCount = iTotalNum_;
                    // Same rounding as the live tab; for example, a total of 61 at 60 per page
                    // gives a last page index of 1.
                    iPresenterMaxPageNum = (iTotalNum_ + iPageSize_ - 1) / iPageSize_ - 1;//视图显示从1开始，数据是从0开始
                    UpdatePresenterPageList();
                    bShowPresenterPageLayout = (vPresenterInfo.Count > 0) ? true : false;

                    //回到顶部
                    PresenterPageScrollToHomeAction?.Invoke();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
                finally
                {
                    bLoading = false;
                }
            };
            // Loading stays set until the callback's finally block runs.
            bLoading = true;
            BelvaTra.Net.NetService.Instance.Req(reqCmd);
        }


        /// <summary>
        /// Called when the video tab opens. It always scrolls to the top, but it fetches only when
        /// the tab list is empty and no fetch ran in the last 300 ms.
        /// </summary>
        public void InitVideoList()
        {
            VideoPageScrollToHomeAction?.Invoke();

            if (vVideoInfo != null && vVideoInfo.Count <= 0)
            {
                long ticks = DateTime.Now.Ticks - this.LastIncreaseVideoTime;

                // 300 ms is 3,000,000 ticks, since one DateTime tick is 100 ns.
                if (ticks <= TimeSpan.FromMilliseconds(300).Ticks)
                {
                    return;
                }
                this.LastIncreaseVideoTime = DateTime.Now.Ticks;

                SearchVideoList(0);
            }
        }

        //刷新视频搜索结果页
        public void SearchVideoList(int page)
        {
            try
            {
                GetMomentInfoSearchResultReq req = new GetMomentInfoSearchResultReq();
                req.tId = FXService.Instance.UserId(false);
                req.sKeyword = sSearchKey;
                // The server cursor decides where the page starts; the page argument only becomes
                // iVideoCurrentPage after a successful reply.
                req.iIndex = iVideoIndexSave;
                req.iSize = kVideoPageSize;
                req.iSortType = 1;
                req.iFreeFlag = 0;

                TafReq reqCmd = new TafReq();
                reqCmd.reqPack = WupHelper.MakeupPacket<GetMomentInfoSearchResultReq>(req, "wupui", "getMomentInfoSearchResult");

                // A null, undecodable or empty reply returns early, so the cursor and the list
                // stay unchanged and the next scroll retries from the same position.
                reqCmd.OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        if (obj == null || obj.rspPack == null)
                            return;
                        GetMomentInfoSearchResultRsp rsp = WupHelper.PacketToResp<GetMomentInfoSearchResultRsp>(obj.rspPack);
                        if (rsp == null || rsp.vMoments == null)
                            return;

                        if (rsp.vMoments.Count <= 0)
                            return;

                        // A negative cursor stops further appends.
                        if (this.iVideoIndexSave < 0)
                        {
                            return;
                        }

                        VideoPageInfo = rsp.vMoments;

                        if (rsp.iTotal < rsp.vMoments.Count)
                        {
                            iVideoCount = rsp.vMoments.Count;
                        }
                        else
                        {
                            iVideoCount = rsp.iTotal;
                        }

                        // The cursor advances to the index that the server returned, ready for the
                        // next request.
                        iVideoIndexSave = rsp.iIndex;


                        bShowVideoPageLayout = (iVideoCount > 0) ? true : false;


                        iVideoCurrentPage = page;
                        // New moments are appended on the UI thread, never replacing the list, and
                        // VideoScBottomCall runs 300 ms later.
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            foreach (var i in rsp.vMoments)
                            {
                                vVideoInfo.Add(i);
                            }
                            
                            DelayTaskHelp.Instance.AddTask(300, (object o) =>
                            {
                                VideoScBottomCall?.Invoke();
                            }, null);
                        });
                        
                    }
                    catch
                    {
                    }
                    finally
                    {
                        bLoading = false;
                    }
                };
                // Only the first page shows the loading state; later pages load quietly, though
                // the finally block clears bLoading either way.
                if (page == 0)
                {
                    bLoading = true;
                }
                BelvaTra.Net.NetService.Instance.Req(reqCmd);
            }
            catch
            {
            }
        }

        //当前列表到底部时添加数据
        public void IncreaseLiveData()
        {
            try
            {
                // Between Clear and Show this returns at once, so a hidden page does not grow its
                // list.
                if(!bCanIncrease)
                {
                    return;
                }

                if (SearchDataRsp == null)
                    return;

                // Appends up to 12 more items from the stored live page after those already shown;
                // for example, with 25 of 60 shown, items 25 to 36 are added. It never requests
                // another page.
                int Index = vSubChannelInfo.Count;
                for (int i = Index; i < Index + _iIncreaseLive; i++)
                {
                    if (LivePageInfo == null || i >= LivePageInfo.Count)
                        break;
                    vSubChannelInfo.Add(LivePageInfo[i]);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Requests the next video batch when the list hits the bottom, unless loading is disabled
        /// or the previous fetch ran less than 300 ms ago.
        /// </summary>
        public void IncreaseVideoData()
        {
            try
            {
                if(!bCanIncrease)
                {
                    return;
                }
                long ticks = DateTime.Now.Ticks - this.LastIncreaseVideoTime;

                if (ticks <= TimeSpan.FromMilliseconds(300).Ticks)
                {
                    return;
                }
                this.LastIncreaseVideoTime = DateTime.Now.Ticks;
                if (SearchVideoDataRsp == null)
                    return;

                // The page number only advances the counter; the position actually fetched comes
                // from iVideoIndexSave.
                SearchVideoList(iVideoCurrentPage + 1);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 页码
        /// <summary>
        /// Builds the live page strip from one-based numbers. It does nothing when there is at most
        /// one page, keeping the previous lists, and clamps a current page that is past the end.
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

                var vLiveLeftPageList_ = new ObservableCollection<PageNumberItem>();
                var vLiveMiddlePageList_ = new ObservableCollection<PageNumberItem>();
                var vLiveRightPageList_ = new ObservableCollection<PageNumberItem>();

                int iPageNum = iLiveCurrentPage + 1;
                int iMaxPageNum = iLiveMaxPageNum + 1;
                // Up to 7 pages are all listed in the left part.
                if (iMaxPageNum <= 7)
                {
                    for (int i = 1; i <= iMaxPageNum; ++i)
                    {
                        vLiveLeftPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                }
                else if (iPageNum > 4 && iPageNum + 3 < iMaxPageNum)
                {
                    // In the middle of a long range, the strip is page 1, then three pages on each
                    // side of the current page, then the last page. For example, page 10 of 20
                    // gives 1 | 7-13 | 20.
                    vLiveLeftPageList_.Add(new PageNumberItem() { iPageNum = 1 });
                    for (int i = iPageNum - 3; i <= iPageNum + 3; ++i)
                    {
                        vLiveMiddlePageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                    vLiveRightPageList_.Add(new PageNumberItem() { iPageNum = iMaxPageNum });
                }
                else if (iPageNum <= 4)
                {
                    // Near the start, pages 1 to 7 are followed by the last page; for example,
                    // page 2 of 20 gives 1-7 | 20.
                    for (int i = 1; i <= 7; ++i)
                    {
                        vLiveLeftPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                    vLiveRightPageList_.Add(new PageNumberItem() { iPageNum = iMaxPageNum });
                }
                else
                {
                    // Near the end, page 1 is followed by the last seven pages; for example, page
                    // 18 of 20 gives 1 | 14-20.
                    vLiveLeftPageList_.Add(new PageNumberItem() { iPageNum = 1 });
                    for (int i = iMaxPageNum - 6; i <= iMaxPageNum; ++i)
                    {
                        vLiveRightPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                }

                // New collections replace the old ones, so the view rebinds all three parts
                // together.
                vLiveLeftPageList = vLiveLeftPageList_;
                vLiveMiddlePageList = vLiveMiddlePageList_;
                vLiveRightPageList = vLiveRightPageList_;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same strip rules as UpdateLivePageList, applied to the presenter page fields.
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

                var vLeftPageList_ = new ObservableCollection<PageNumberItem>();
                var vMiddlePageList_ = new ObservableCollection<PageNumberItem>();
                var vRightPageList_ = new ObservableCollection<PageNumberItem>();

                int iPageNum = iPresenterCurrentPage + 1;
                int iMaxPageNum = iPresenterMaxPageNum + 1;
                if (iMaxPageNum <= 7)
                {
                    for (int i = 1; i <= iMaxPageNum; ++i)
                    {
                        vLeftPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                }
                else if (iPageNum > 4 && iPageNum + 3 < iMaxPageNum)
                {
                    vLeftPageList_.Add(new PageNumberItem() { iPageNum = 1 });
                    for (int i = iPageNum - 3; i <= iPageNum + 3; ++i)
                    {
                        vMiddlePageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                    vRightPageList_.Add(new PageNumberItem() { iPageNum = iMaxPageNum });
                }
                else if (iPageNum <= 4)
                {
                    for (int i = 1; i <= 7; ++i)
                    {
                        vLeftPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                    vRightPageList_.Add(new PageNumberItem() { iPageNum = iMaxPageNum });
                }
                else
                {
                    vLeftPageList_.Add(new PageNumberItem() { iPageNum = 1 });
                    for (int i = iMaxPageNum - 6; i <= iMaxPageNum; ++i)
                    {
                        vRightPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                }

                vPresenterLeftPageList = vLeftPageList_;
                vPresenterMiddlePageList = vMiddlePageList_;
                vPresenterRightPageList = vRightPageList_;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same strip rules as UpdateLivePageList, applied to the video page fields.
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

                var vLeftPageList_ = new ObservableCollection<PageNumberItem>();
                var vMiddlePageList_ = new ObservableCollection<PageNumberItem>();
                var vRightPageList_ = new ObservableCollection<PageNumberItem>();
                
                int iPageNum = iVideoCurrentPage + 1;
                int iMaxPageNum = iVideoMaxPageNum + 1;
                if (iMaxPageNum <= 7)
                {
                    for (int i = 1; i <= iMaxPageNum; ++i)
                    {
                        vLeftPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                }
                else if (iPageNum > 4 && iPageNum + 3 < iMaxPageNum)
                {
                    vLeftPageList_.Add(new PageNumberItem() { iPageNum = 1 });
                    for (int i = iPageNum - 3; i <= iPageNum + 3; ++i)
                    {
                        vMiddlePageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                    vRightPageList_.Add(new PageNumberItem() { iPageNum = iMaxPageNum });
                }
                else if (iPageNum <= 4)
                {
                    for (int i = 1; i <= 7; ++i)
                    {
                        vLeftPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                    vRightPageList_.Add(new PageNumberItem() { iPageNum = iMaxPageNum });
                }
                else
                {
                    vLeftPageList_.Add(new PageNumberItem() { iPageNum = 1 });
                    for (int i = iMaxPageNum - 6; i <= iMaxPageNum; ++i)
                    {
                        vRightPageList_.Add(new PageNumberItem() { iPageNum = i, bIsSelect = (i == iPageNum) });
                    }
                }

                vVideoLeftPageList = vLeftPageList_;
                vVideoMiddlePageList = vMiddlePageList_;
                vVideoRightPageList = vRightPageList_;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 页面跳转
        /// <summary>
        /// Posts a message asking to enter or leave the watch view for the given room id, tagged
        /// with this page as the source; any failure is swallowed.
        /// </summary>
        public void GoToRoom(bool enter, long pid)
        {
            try
            {
                var fEnterMsg1 = new EnterWatch();
                fEnterMsg1.bEnter = enter;
                fEnterMsg1.lPid = pid; //保存进入的房间号，后续TV切换清晰度使用              
                fEnterMsg1.iSourceType = 0;//进入的来源类型
                fEnterMsg1.BusinessName = "搜索页";  //业务的名称，比如：lives,activity等                           
                // The context string comes from EntryRoomQuality for a click step on this room.
                fEnterMsg1.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.RTVV_Click,
                   fEnterMsg1.lPid, "", "searh page to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2");

                MsgService.PostMsg(fEnterMsg1);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Posts a message to open the live list of the given game id and name.
        /// </summary>
        public void GoToLives(int id, string name)
        {
            try
            {
                var lives = new EnterLives();

                lives.sGameName = name;
                lives.iGameId = id;

                MsgService.PostMsg(lives);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Puts the key into the search box first, then posts the message that starts a search page
        /// for it.
        /// </summary>
        public void GoToSearch(string searchKey)
        {
            SearchCtrlVm.Instance().SetSearchBoxContentAct?.Invoke(searchKey);
            var lives = new EnterSearch();
            lives.sSearchKey = searchKey;
            MsgService.PostMsg(lives);
        }


        //显示全部游戏
        public void ShowMoreGame()
        {
            try
            {
                // The button is hidden and every game past the initial limit is appended; for
                // example, 10 games with a limit of 6 add indexes 6 to 9.
                bShowMoreClassBtn = false;
                // When every game already fits, nothing is appended, which also covers the case
                // where the shown list is _vGameInfo itself.
                if (_vGameInfo.Count > _iInitGameSize)
                {
                    for (int i = _iInitGameSize; i < _vGameInfo.Count; i++)
                    {
                        vClassInfoShow.Add(_vGameInfo[i]);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Posts a message to open the video page for the given video id, with fixed game id and
        /// scene values.
        /// </summary>
        public void ShowSelectedVideo(long vid,string title)
        {
            var selectVid = new EnterVideoPage();
            selectVid.GameName = "视频";
            selectVid.GameID = -104;
            selectVid.Vid = vid;
            selectVid.FromScene = 1004;
            MsgService.PostMsg(selectVid);
        }
        #endregion
        #region  clear show
        /// <summary>
        /// Called when the page is hidden. It stops incremental loading, saves every shown
        /// collection together with the current key, and then empties the shown collections.
        /// </summary>
        public void Clear()
        {
            bCanIncrease = false;

            //保存当前数据
            _vVideoInfoSave?.Clear();
            // The saved lists are emptied first so that repeated calls do not pile up old items.
            _vSummaryVideoInfoSave?.Clear();
            _vSubChannelInfoSave?.Clear();
            _vSummaryPresenterInfoSave?.Clear();
            _vSummarySubChannelInfoSave?.Clear();
            _vPresenterInfoSave?.Clear();
            _vGameInfoShowSave?.Clear();
            _RoomIdSearchInfoSave?.Clear();
            _vGuildInfoSave?.Clear();
            //保存搜索词
            _sSearchKeySave = sSearchKey;
            // Copies are taken before the shown lists are cleared below; reversing the order would
            // save empty lists.
            foreach (var i in vVideoInfo)
            {
                _vVideoInfoSave.Add(i);
            }
            foreach (var i in vSummaryVideoInfo)
            {
                _vSummaryVideoInfoSave.Add(i);
            }
            foreach (var i in vSubChannelInfo)
            {
                _vSubChannelInfoSave.Add(i);
            }
            foreach (var i in vSummaryPresenterInfo)
            {
                _vSummaryPresenterInfoSave.Add(i);
            }
            foreach (var i in vSummarySubChannelInfo)
            {
                _vSummarySubChannelInfoSave.Add(i);
            }
            foreach (var i in vPresenterInfo)
            {
                _vPresenterInfoSave.Add(i);
            }
            foreach (var i in vClassInfoShow)
            {
                _vGameInfoShowSave.Add(i);
            }
            foreach (var i in RoomIdSearchInfo)
            {
                _RoomIdSearchInfoSave.Add(i);
            }
            foreach (var i in vGuildInfo)
            {
                _vGuildInfoSave.Add(i);
            }

            //清空结果
            vClassInfoShow?.Clear();
            // Counts, page numbers and stored replies are left as they are, so only these
            // collections need restoring later.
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
        /// Called when the page is shown again. With the same key it rebuilds the shown collections
        /// from the snapshot; with a different key it discards the snapshot.
        /// </summary>
        public void Show()
        {
            // Incremental loading is re-enabled whichever branch runs below.
            bCanIncrease = true;
            //当搜索词相同时使用已经保存的数据
            if (_sSearchKeySave == sSearchKey)
            {
                //清空当前显示
                vVideoInfo?.Clear();
                // The shown lists are emptied before refilling so that restored items are not
                // added twice.
                vSummaryVideoInfo?.Clear();
                vSubChannelInfo?.Clear();
                vSummaryPresenterInfo?.Clear();
                vSummarySubChannelInfo?.Clear();
                vPresenterInfo?.Clear();
                vClassInfoShow?.Clear();
                RoomIdSearchInfo?.Clear();
                vGuildInfo?.Clear();
                //加载上次的数据进行展示
                foreach (var i in _vVideoInfoSave)
                {
                    vVideoInfo.Add(i);
                }
                foreach (var i in _vSummaryVideoInfoSave)
                {
                    vSummaryVideoInfo.Add(i);
                }
                foreach (var i in _vSubChannelInfoSave)
                {
                    vSubChannelInfo.Add(i);
                }
                foreach (var i in _vSummaryPresenterInfoSave)
                {
                    vSummaryPresenterInfo.Add(i);
                }
                foreach (var i in _vSummarySubChannelInfoSave)
                {
                    vSummarySubChannelInfo.Add(i);
                }
                foreach (var i in _vPresenterInfoSave)
                {
                    vPresenterInfo.Add(i);
                }
                foreach (var i in _vGameInfoShowSave)
                {
                    vClassInfoShow.Add(i);
                }
                foreach (var i in _RoomIdSearchInfoSave)
                {
                    RoomIdSearchInfo.Add(i);
                }
                foreach (var i in _vGuildInfoSave)
                {
                    vGuildInfo.Add(i);
                }
            }
            else//否则清空保存的数据
            {
                // A different key means the snapshot belongs to an old search, so it is dropped;
                // the new search fills the lists itself.
                _vVideoInfoSave?.Clear();
                _vSummaryVideoInfoSave?.Clear();
                _vSubChannelInfoSave?.Clear();
                _vSummaryPresenterInfoSave?.Clear();
                _vSummarySubChannelInfoSave?.Clear();
                _vPresenterInfoSave?.Clear();
                _vGameInfoShowSave?.Clear();
                _RoomIdSearchInfoSave?.Clear();
                _vGuildInfoSave?.Clear();
            }
        }
        #endregion
    }
}
