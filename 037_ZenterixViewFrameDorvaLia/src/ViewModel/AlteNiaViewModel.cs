/*
 * Drives a video browsing panel with a three-slot rotating banner, a TV or movie category switch
 * and horizontally paged rows of video items. Choosing a category or receiving a Refresh message
 * calls CheckAndFetchVideoListByType, which uses a per-category cache younger than 60 seconds or
 * else POSTs one request per hard-coded class definition on a thread-pool thread. Responses become
 * VideoListInfo rows, and UpdateVideoShowList copies them into vVideoClassList.
 * AdjustVideoItemShowWidth and AdjustVideoListShowCount share iVideoListWidth and
 * iVideoListMaxShowCount to decide item size and how many items each row shows. Commands bound
 * from the view move banners and pages, open banner or video targets, and post click-statistics
 * messages.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.IO;
using System.Text;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Zenterix.ViewFrame.DorvaLia.ViewModel
{
    /// <summary>
    /// A single shared instance is reached through Instance(); the constructor is private, so views
    /// bind to that one object.
    /// </summary>
    public class AlteNiaViewModel : ViewModelBase
    {
        public static AlteNiaViewModel _instance = null;
        /// <summary>
        /// Creates the instance on the first call and returns the same object on every later call.
        /// </summary>
        public static AlteNiaViewModel Instance()
        {
            if(null == AlteNiaViewModel._instance)
            {
                AlteNiaViewModel._instance = new AlteNiaViewModel();
            }
            return AlteNiaViewModel._instance;
        }

        /// <summary>
        /// One video shown in a row; only sCoverPath raises change notifications, so it is the only
        /// field the view sees change after binding.
        /// </summary>
        public class VideoInfo : ViewModelBase
        {
            /// <summary>
            /// Set here when a cover image download succeeds, swapping the bound image to the local
            /// file.
            /// </summary>
            public string sCoverPath
            {
                get
                {
                    return this._sCoverPath;
                }
                set
                {
                    this.Set("sCoverPath", ref this._sCoverPath, value);
                }
            }
            public string sTitle { get; set; } = "";
            public string sSecondTitle { get; set; } = "";
            public string sVideoId { get; set; } = "";
            public string sPicUrl { get; set; } = "";
            private string _sCoverPath = "";
            public string sTag { get; set; } = "";
            /// <summary>
            /// Report type copied from the class definition the video was fetched under; it becomes
            /// the suffix of the click-statistics key.
            /// </summary>
            public string sReportType = "";
            public VideoInfo()
            {
            }
        }

        /// <summary>
        /// Fetched rows for one category plus the time they were stored.
        /// </summary>
        public class VideoListCacheInfo
        {
            /// <summary>
            /// Defaults far in the past so the first freshness check finds the cache stale and
            /// fetches.
            /// </summary>
            public DateTime dtLastUpdateTime = new DateTime(1970, 1, 1);
            /// <summary>
            /// Holds the parsed rows; UpdateVideoShowList wraps them in new objects rather than
            /// binding these directly.
            /// </summary>
            public List<VideoListInfo> vCaches = new List<VideoListInfo>();
            public VideoListCacheInfo()
            {
            }
        }

        /// <summary>
        /// Static description of one class of videos; its fields are formatted into the request by
        /// GetRequestParam and copied onto the resulting row.
        /// </summary>
        public class VideoClassDef
        {
            public string sIntfID = "";
            /// <summary>
            /// Goes into the request as the type= value.
            /// </summary>
            public int iClassType = -1;
            /// <summary>
            /// Inserted verbatim as one query segment, so it must already be in key=value form.
            /// </summary>
            public string sTypeParam = "";
            /// <summary>
            /// Left at -1 unless set; the request always carries an iarea value.
            /// </summary>
            public int iArea = -1;
            public string sClassName = "";
            public string sClassIcon { get; set; } = "";
            public string sReportType = "";

            public VideoClassDef()
            {
            }
        }

        /// <summary>
        /// One class row: the full fetched list, a start index, and the slice of it currently
        /// visible, plus paging button flags.
        /// </summary>
        public class VideoListInfo : ViewModelBase
        {
            private ObservableCollection<VideoInfo> _vShowVideoList = new ObservableCollection<VideoInfo>();
            /// <summary>
            /// Complete result for the class; may hold more items than fit, and is shared by
            /// reference with the cached row.
            /// </summary>
            public List<VideoInfo> vAllVideoList = new List<VideoInfo>();
            /// <summary>
            /// Index into vAllVideoList of the first visible item; AdjustVideoListShowCount clamps
            /// it so the visible window stays inside the list.
            /// </summary>
            public int iStartShowIndex;
            /// <summary>
            /// Replaced as a whole by AdjustVideoListShowCount, so the view gets one notification
            /// per paging step.
            /// </summary>
            public ObservableCollection<VideoInfo> vShowVideoList
            {
                get
                {
                    return this._vShowVideoList;
                }
                set
                {
                    this.Set("vShowVideoList", ref this._vShowVideoList, value);
                }
            }
            private bool _bLeftBtnVisible;
            private bool _bRightBtnVisible;
            /// <summary>
            /// True whenever the window does not start at index 0.
            /// </summary>
            public bool bLeftBtnVisible
            {
                get
                {
                    return this._bLeftBtnVisible;
                }
                set
                {
                    this.Set("bLeftBtnVisible", ref this._bLeftBtnVisible, value);
                }
            }
            /// <summary>
            /// True whenever at least one item lies after the visible window.
            /// </summary>
            public bool bRightBtnVisible
            {
                get
                {
                    return this._bRightBtnVisible;
                }
                set
                {
                    this.Set("bRightBtnVisible", ref this._bRightBtnVisible, value);
                }
            }

            public string sClassName { get; set; } = "";
            public string sClassIcon { get; set; } = "";
        }

        /// <summary>
        /// Selects which class table and which cache CheckAndFetchVideoListByType uses.
        /// </summary>
        public enum VideoCatalogType
        {
            kTV = 1,
            kMovie = 2,
        }

        /// <summary>
        /// Rows bound by the view; replaced wholesale by UpdateVideoShowList.
        /// </summary>
        public ObservableCollection<VideoListInfo> vVideoClassList
        {
            get
            {
                return this._vVideoClassList;
            }
            set
            {
                this.Set("vVideoClassList", ref this._vVideoClassList, value);
            }
        }
        private ObservableCollection<VideoListInfo> _vVideoClassList = new ObservableCollection<VideoListInfo>();

        /// <summary>
        /// Refresh messages are ignored until this is set to true.
        /// </summary>
        public bool bLoaded { get; set; }

        /// <summary>
        /// Stays 0 until AdjustVideoItemShowWidth receives a positive width; while 0, rows are
        /// built without any visible items.
        /// </summary>
        public int iVideoListWidth = 0;                 //当前显示区域
        public int iVideoItemMinWidth = 220;            //单个视频的最小宽度
        public int iVideoItemMaxWidth = 280;            //单个视频的最大宽度
        /// <summary>
        /// Derived in AdjustVideoItemShowWidth and read by AdjustVideoListShowCount for every row.
        /// </summary>
        private int iVideoListMaxShowCount = 1;         //当前宽度最多能展示几个

        /// <summary>
        /// TV classes, requested in this order; a row appears only if its request returns at least
        /// one video.
        /// </summary>
        private List<VideoClassDef> _vTVClassList = new List<VideoClassDef>()
        {
            new VideoClassDef(){
                sIntfID = "tv",
                iClassType = 2,
                sTypeParam = "feature=8",
                sClassName = "喜剧",
                sReportType = "TV/Comedy",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_xiju.png"
            },
            new VideoClassDef(){
                sIntfID = "tv",
                iClassType = 2,
                sTypeParam = "feature=4",
                sClassName = "都市",
                sReportType = "TV/City",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_dushi.png"
            },
            new VideoClassDef(){
                sIntfID = "tv",
                iClassType = 2,
                sTypeParam = "feature=7",
                sClassName = "抗战",
                sReportType = "TV/Anti-war",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_kangzhan.png"
            },
            new VideoClassDef(){
                sIntfID = "tv",
                iClassType = 2,
                sTypeParam = "feature=2",
                sClassName = "古装",
                sReportType = "TV/Ancient",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_guzhuang.png"
            }
        };

        /// <summary>
        /// Movie classes, requested in this order; only the first sets an area, the rest send the
        /// default -1.
        /// </summary>
        private List<VideoClassDef> _vMovieClassList = new List<VideoClassDef>()
        {
            new VideoClassDef(){
                sIntfID = "movie",
                iClassType = 1,
                sTypeParam = "itype=-1",
                iArea = 100029,
                sClassName = "美国",
                sReportType = "Film/USA",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_meiguo.png"
            },
            new VideoClassDef(){
                sIntfID = "movie",
                iClassType = 1,
                sTypeParam = "itype=100061",
                sClassName = "动作",
                sReportType = "Film/Action",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_dongzuo.png"
            },
            new VideoClassDef(){
                sIntfID = "movie",
                iClassType = 1,
                sTypeParam = "itype=100004",
                sClassName = "喜剧",
                sReportType = "Film/Comedy",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_xiju.png"
            },
            new VideoClassDef(){
                sIntfID = "movie",
                iClassType = 1,
                sTypeParam = "itype=100012",
                sClassName = "科幻",
                sReportType = "Film/Science",
                sClassIcon = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/icon_kehuan.png"
            }
        };
        
        /// <summary>
        /// Endpoint that DoPostRequest sends every list request to.
        /// </summary>
        private string _sNetReqDomain = "http://access.video.qq.com/mac/vlist_data?vappid=YOUR_VAPPID&vsecret=YOUR_VSECRET";
        /// <summary>
        /// Doubled when used, giving 16 pixels of horizontal margin per item.
        /// </summary>
        private static int kVideoItemLeftMargin = 8;                        //视频列表后的左右边距
        /// <summary>
        /// Also doubled, adding 16 pixels to the computed item height.
        /// </summary>
        private static int kVideoItemTopMargin = 8;                         //视频列表后的上下边距，主要是看视频须不须要遮罩用
        private int _iVideoItemControlWidth = 180;
        private int _iVideoItemControlHeight = 160;
        /// <summary>
        /// Recomputed from the list width on each resize; bound by every item.
        /// </summary>
        public int iVideoItemControlWidth        //控件展示的宽度，需要不断刷新
        {
            get
            {
                return this._iVideoItemControlWidth;
            }
            set
            {
                this.Set("iVideoItemControlWidth", ref this._iVideoItemControlWidth, value);
            }
        }
        public int iVideoItemControlHeight        //控件展示的高度，需要不断刷新
        {
            get
            {
                return this._iVideoItemControlHeight;
            }
            set
            {
                this.Set("iVideoItemControlHeight", ref this._iVideoItemControlHeight, value);
            }
        }
        /// <summary>
        /// Optional callback set from outside; DoRefresh calls it to scroll the view back to the
        /// start before reloading.
        /// </summary>
        public Action ScrollToHomeAction { get; internal set; }

        #region 初始化
        /// <summary>
        /// Registers the Refresh handler first, then builds the banner list and fills the three
        /// banner slots from it.
        /// </summary>
        private AlteNiaViewModel()
        {
            try
            {
                this.InitializeAction();
                InitBannerInfo();
                RefreshBanner();
            }
            catch (Exception exp)
            {
                
            }
        }

        private void InitializeAction()
        {
            // The handler runs whenever a Refresh message is delivered and defers to DoRefresh
            // only after the view has marked itself loaded.
            CommImpl.Impl.Register(typeof(Refresh), obj =>
            {
                try
                {
                    if(!this.bLoaded)
                    {
                        return;
                    }
                    DoRefresh();
                }
                catch (Exception exp)
                {
                }
            });
        }
        #endregion

        #region Banner
        /// <summary>
        /// The three banner slot objects are created once and kept; ChangeBannerPic copies data
        /// into them instead of replacing them.
        /// </summary>
        private BannerItemInfo _MidBanner = new BannerItemInfo();
        public BannerItemInfo MidBanner
        {
            get
            {
                return this._MidBanner;
            }
            set
            {
                this.Set("MidBanner", ref this._MidBanner, value);
            }
        }
        private BannerItemInfo _LeftBanner = new BannerItemInfo();
        public BannerItemInfo LeftBanner
        {
            get
            {
                return this._LeftBanner;
            }
            set
            {
                this.Set("LeftBanner", ref this._LeftBanner, value);
            }
        }
        private BannerItemInfo _RightBanner = new BannerItemInfo();
        public BannerItemInfo RightBanner
        {
            get
            {
                return this._RightBanner;
            }
            set
            {
                this.Set("RightBanner", ref this._RightBanner, value);
            }
        }

        /// <summary>
        /// Either sAction is set and opened directly, or the three ids are set and used to start
        /// playback; BannerCommand checks them in that order.
        /// </summary>
        public class BannerItemInfo : ViewModelBase
        {
            private string _sCoverPath = "";
            public string sCoverPath
            {
                get
                {
                    return this._sCoverPath;
                }
                set
                {
                    this.Set("sCoverPath", ref this._sCoverPath, value);
                }
            }
            public string sAction { get; set; } = "";

            public long lTid { get; set; }

            public long lSid { get; set; }

            public long lPid { get; set; }
        }

        /// <summary>
        /// Index of the banner in the middle slot; starting at 1 puts the first banner on the left
        /// and the third on the right.
        /// </summary>
        private int _iCurBannerIndex = 1;
        private List<BannerItemInfo> _vBannerItemInfo = new List<BannerItemInfo>();

        /// <summary>
        /// Builds the fixed banner list: the first entry carries playback ids, the other two carry
        /// an action to open.
        /// </summary>
        private void InitBannerInfo()
        {
            try
            {
                BannerItemInfo objBanner1 = new BannerItemInfo();
                objBanner1.sCoverPath = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/Banner/img_banner1.jpg";
                objBanner1.lTid = 94525224;
                objBanner1.lSid = 2460685313;
                objBanner1.lPid = 1394575534;
                this._vBannerItemInfo.Add(objBanner1);

                BannerItemInfo objBanner2 = new BannerItemInfo();
                objBanner2.sCoverPath = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/Banner/img_banner2.jpg";
                objBanner2.sAction = "https://film.qq.com/film/p/topic/huyazhibo/index.html";
                this._vBannerItemInfo.Add(objBanner2);

                BannerItemInfo objBanner3 = new BannerItemInfo();
                objBanner3.sCoverPath = "pack://application:,,,/Zenterix.ViewFrame.DorvaLia;Component/Resources/Banner/img_banner3.jpg";
                objBanner3.sAction = "https://film.qq.com/film/p/topic/huyazhibo/index.html";
                this._vBannerItemInfo.Add(objBanner3);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Maps the current index to three neighbouring indexes with wrap-around; with 3 banners
        /// and index 0 the slots get 0, 2 and 1.
        /// </summary>
        public void RefreshBanner()
        {
            // Nothing to show; also keeps the modulo below from dividing by zero.
            if(this._vBannerItemInfo.Count == 0)
            {
                return;
            }
            int iMidBannerIdx = this._iCurBannerIndex;
            // Adding Count before the modulo keeps the result non-negative: index 0 with 3 banners
            // gives (0 - 1 + 3) % 3 = 2.
            int iLeftBannerIdx = (this._iCurBannerIndex - 1 + this._vBannerItemInfo.Count) % this._vBannerItemInfo.Count;
            // Wraps past the end: index 2 with 3 banners gives 0.
            int iRightBannerIdx = (this._iCurBannerIndex + 1) % this._vBannerItemInfo.Count;
            ChangeBannerPic(iMidBannerIdx, this.MidBanner);
            ChangeBannerPic(iLeftBannerIdx, this.LeftBanner);
            ChangeBannerPic(iRightBannerIdx, this.RightBanner);
        }

        /// <summary>
        /// Copies the banner at pos field by field into an existing slot object; only sCoverPath
        /// raises a notification, so the other fields take effect when the next command reads them.
        /// </summary>
        private void ChangeBannerPic(int pos, BannerItemInfo banner)
        {
            try
            {
                BannerItemInfo objData = this._vBannerItemInfo[pos];
                banner.sCoverPath = objData.sCoverPath;
                banner.sAction = objData.sAction;
                banner.lTid = objData.lTid;
                banner.lSid = objData.lSid;
                banner.lPid = objData.lPid;
            }
            catch (Exception exp)
            {
                
            }
        }

        /// <summary>
        /// Marshals onto the UI thread, resets the scroll position, then reloads the current
        /// category, which may be served from the cache.
        /// </summary>
        public void DoRefresh()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    if (null != this.ScrollToHomeAction)
                    {
                        this.ScrollToHomeAction();
                    }
                    this.CheckAndFetchVideoListByType(this._curSelectCategory);
                }
                catch (Exception exp)
                {
                    
                }
            });
        }
        #endregion

        #region 分类
        private VideoCatalogType _curSelectCategory = VideoCatalogType.kTV;
        private VideoListCacheInfo _TvVideoListCache = new VideoListCacheInfo();
        private VideoListCacheInfo _MovieVideoListCache = new VideoListCacheInfo();
        /// <summary>
        /// Serves the category from its cache when stored less than 60 seconds ago; otherwise
        /// fetches every class of that category on a pool thread and replaces the cache.
        /// </summary>
        private void CheckAndFetchVideoListByType(VideoCatalogType classType)
        {
            VideoListCacheInfo curCacheInfo = this._TvVideoListCache;
            if (classType == VideoCatalogType.kMovie)
            {
                curCacheInfo = this._MovieVideoListCache;
            }
            // Example: a cache stored 45 seconds ago is shown immediately; at 61 seconds a new
            // fetch starts.
            if ((DateTime.Now - curCacheInfo.dtLastUpdateTime).TotalSeconds < 60)
            {
                this.UpdateVideoShowList(curCacheInfo.vCaches);
                return;
            }
            // The fetch runs off the calling thread; the UI keeps its current rows until the
            // results arrive.
            ThreadPool.QueueUserWorkItem((state) =>
            {
                try
                {
                    List<VideoClassDef> vNewClassList = this._vTVClassList;
                    if (classType == VideoCatalogType.kMovie)
                    {
                        vNewClassList = this._vMovieClassList;
                    }

                    List<VideoListInfo> vNewList = new List<VideoListInfo>();
                    foreach (VideoClassDef objClassDef in vNewClassList)
                    {
                        // A null result means the request or its parsing failed, so one immediate
                        // retry is made.
                        VideoListInfo objNewInfo = this.RequestVideoList(objClassDef);
                        if (null == objNewInfo)
                        {
                            objNewInfo = this.RequestVideoList(objClassDef);
                        }
                        // Classes that returned no videos are left out, so the row count can be
                        // smaller than the class table.
                        if (null != objNewInfo && objNewInfo.vAllVideoList.Count > 0)
                        {
                            vNewList.Add(objNewInfo);
                        }
                    }

                    // The cache is replaced even if the user has switched category meanwhile, so
                    // switching back within 60 seconds reuses it.
                    switch (classType)
                    {
                        case VideoCatalogType.kTV:
                            this._TvVideoListCache.vCaches = vNewList;
                            this._TvVideoListCache.dtLastUpdateTime = DateTime.Now;
                            break;
                        case VideoCatalogType.kMovie:
                            this._MovieVideoListCache.vCaches = vNewList;
                            this._MovieVideoListCache.dtLastUpdateTime = DateTime.Now;
                            break;
                    }

                    // Results are shown only if this category is still the selected one when the
                    // fetch ends.
                    if (this._curSelectCategory == classType)
                    {
                        this.UpdateVideoShowList(vNewList);
                    }
                    
                }
                catch (Exception exp)
                {
                }
            });
        }
        #endregion

        #region 视频列表相关
        /// <summary>
        /// Builds a fresh row per class, so every row starts at index 0, then publishes them with a
        /// single property change.
        /// </summary>
        private void UpdateVideoShowList(List<VideoListInfo> vNewList)
        {
            try
            {
                ObservableCollection<VideoListInfo> vNewClassList = new ObservableCollection<VideoListInfo>();
                foreach(VideoListInfo objClassInfo in vNewList)
                {
                    VideoListInfo objUpdateInfo = new VideoListInfo();
                    objUpdateInfo.sClassName = objClassInfo.sClassName;
                    objUpdateInfo.sClassIcon = objClassInfo.sClassIcon;
                    // Shares the fetched list by reference; only paging state is new.
                    objUpdateInfo.vAllVideoList = objClassInfo.vAllVideoList;
                    // Fills the visible slice now if the list width is already known.
                    this.AdjustVideoListShowCount(objUpdateInfo);
                    vNewClassList.Add(objUpdateInfo);
                }
                this.vVideoClassList = vNewClassList;
            }
            catch(Exception exp)
            {
            }
        }

        //调整当前显示窗口的宽度
        public void AdjustVideoItemShowWidth(int iNewListWidth)
        {
            try
            {
                // Zero or negative widths are ignored so the previous layout stays.
                if(iNewListWidth <= 0)
                {
                    return;
                }
                this.iVideoListWidth = iNewListWidth;
                int iLeftMargin = kVideoItemLeftMargin * 2;
                int iTopMargin = kVideoItemTopMargin * 2;

                int iWidthWithMargin = this.iVideoItemMinWidth + iLeftMargin;
                // Integer division rounds down, so items never become narrower than the minimum
                // plus margins.
                this.iVideoListMaxShowCount = this.iVideoListWidth / (iWidthWithMargin);
                // A list narrower than one item, e.g. 200 pixels, still shows one item, 200 pixels
                // wide.
                if(this.iVideoListMaxShowCount <= 0)
                {
                    this.iVideoListMaxShowCount = 1;
                }

                this.iVideoItemControlWidth = this.iVideoListWidth / this.iVideoListMaxShowCount;
                // On wide lists items stop growing at the maximum, leaving spare space rather than
                // stretching.
                if(this.iVideoItemControlWidth > this.iVideoItemMaxWidth)
                {
                    this.iVideoItemControlWidth = this.iVideoItemMaxWidth;
                }

                double iItemImageWidth = this.iVideoItemControlWidth - iLeftMargin;
                //目前仅支持16：9的图片宽高比，所以缩放除以16乘以9
                iItemImageWidth *= 9.0;
                iItemImageWidth /= 16.0;
                this.iVideoItemControlHeight = (int)iItemImageWidth + iTopMargin + 60;      //图片高度+上下边距+底部空间
                // Every existing row is re-sliced because the number of visible items may have
                // changed.
                foreach (VideoListInfo objListInfo in this.vVideoClassList)
                {
                    this.AdjustVideoListShowCount(objListInfo);
                }
            }
            catch(Exception exp)
            {
            }
        }

        //调整当前视频列表实际显示数量
        private void AdjustVideoListShowCount(VideoListInfo listInfo)
        {
            // Clamps the visible count to the list size and the start index so the window fits,
            // then rebuilds the visible slice and the paging flags.
            try
            {
                // Before the first width arrives no slice is built, leaving vShowVideoList empty.
                if(this.iVideoListWidth <= 0)
                {
                    return;
                }
                int iCurrentShowCount = this.iVideoListMaxShowCount;
                if (iCurrentShowCount <= 0)
                {
                    iCurrentShowCount = 1;
                }
                // A row with fewer items than fit shows them all; an empty row shows none.
                if (iCurrentShowCount > listInfo.vAllVideoList.Count)
                {
                    iCurrentShowCount = listInfo.vAllVideoList.Count;
                }

                // Example: 30 items, 4 visible, start 28 gives 32 > 30, so start becomes 26 and
                // items 26 to 29 show.
                if ((listInfo.iStartShowIndex + iCurrentShowCount) > listInfo.vAllVideoList.Count)
                {
                    listInfo.iStartShowIndex = listInfo.vAllVideoList.Count - iCurrentShowCount;
                }

                ObservableCollection<VideoInfo> vShowVideoList = new ObservableCollection<VideoInfo>();
                for (int i = 0; i < iCurrentShowCount; i++)
                {
                    // Each visible item starts a cover download; on success the callback sets its
                    // sCoverPath, and on failure the item keeps its current cover.
                    VideoInfo objVideoItem = listInfo.vAllVideoList[i + listInfo.iStartShowIndex];
                    //开始尝试更新图片
                    ImageDownloadHelper.Instance().DownLoadImage(objVideoItem.sPicUrl, (bSuccess, sImageUrl, sLocalPath) =>

                    {
                        if (!bSuccess)
                        {
                            return;
                        }

                        objVideoItem.sCoverPath = sLocalPath;
                    });

                    vShowVideoList.Add(objVideoItem);
                }
                // Publishing a new collection rather than editing the old one gives the view a
                // single change per re-slice.
                listInfo.vShowVideoList = vShowVideoList;
                listInfo.bLeftBtnVisible = listInfo.iStartShowIndex > 0;
                // With 30 items, start 26 and 4 visible, 30 <= 29 is false, so the right button
                // hides at the end of the list.
                listInfo.bRightBtnVisible = (listInfo.iStartShowIndex + iCurrentShowCount) <= (listInfo.vAllVideoList.Count - 1);
            }
            catch(Exception exp)
            {
            }
        }

        /// <summary>
        /// Posts the request for one class and unwraps the reply through several nested JSON layers
        /// down to the results array, turning each entry with an id and fields into a VideoInfo.
        /// </summary>
        private VideoListInfo RequestVideoList(VideoClassDef objClassDef)
        {
            VideoListInfo videolist = null;
            try
            {
                string SendContent = GetRequestParam(objClassDef);
                string RecvContent = this.DoPostRequest(SendContent);
                // DoPostRequest returns an empty string on failure, which also ends here and leads
                // the caller to retry.
                if (RecvContent.Length <= 5)
                {
                    return null;
                }
                // The reply must begin with a data= prefix, checked without regard to case;
                // everything after it is parsed as JSON.
                if (RecvContent.Substring(0, 5).ToLower() != "data=")
                {
                    return null;
                }
                string sData = RecvContent.Substring(5);

                JObject JsObjRoot = JsonConvert.DeserializeObject(sData) as JObject;
                if (null == JsObjRoot)
                {
                    return null;
                }
                string sValue = "";
                // Each layer is read back as text and parsed again, so a value works whether it is
                // an embedded object or a string holding JSON.
                if (!GetJsonElementDataString(JsObjRoot, "data", ref sValue))
                {
                    return null;
                }

                JObject JsObjMsg = JsonConvert.DeserializeObject(sValue) as JObject;
                if (null == JsObjMsg)
                {
                    return null;
                }
                if (!GetJsonElementDataString(JsObjMsg, "strListValue", ref sValue))
                {
                    return null;
                }
                JObject JsObj = JsonConvert.DeserializeObject(sValue) as JObject;
                if (null == JsObj)
                {
                    return null;
                }
                if (!GetJsonElementDataString(JsObj, "results", ref sValue))
                {
                    return null;
                }

                // From here on a failure does not give null: the catch falls through and returns
                // the items collected so far.
                videolist = new VideoListInfo();
                JArray JsMsgArray = JArray.Parse(sValue);
                for (int i = 0; i < JsMsgArray.Count; ++i)
                {
                    // Each entry is expected to be an object; an entry that is not one throws and
                    // ends the loop.
                    JObject arrayJsObj = (JObject)JsMsgArray[i];
                    if (null != arrayJsObj)
                    {
                        string sVid = "";
                        if (GetJsonElementDataString(arrayJsObj, "id", ref sValue))
                        {
                            sVid = sValue;

                            if (GetJsonElementDataString(arrayJsObj, "fields", ref sValue))
                            {
                                JObject Jsfields = JsonConvert.DeserializeObject(sValue) as JObject;
                                if (null != Jsfields)
                                {
                                    // The displayable fields sit inside the entry's fields object;
                                    // the id sits beside it.
                                    VideoInfo info = GetVideoInfoItemByJsonObject(Jsfields);
                                    if (null != info)
                                    {
                                        info.sVideoId = sVid;
                                        info.sReportType = objClassDef.sReportType;
                                        videolist.vAllVideoList.Add(info);
                                    }
                                }
                            }
                        }
                    }
                }
                // The row takes its heading and icon from the class definition, not from the
                // reply.
                videolist.sClassName = objClassDef.sClassName;
                videolist.sClassIcon = objClassDef.sClassIcon;
                return videolist;
            }
            catch (Exception)
            {
            }
            return videolist;
        }

        /// <summary>
        /// Reads title, second title, picture URL and an optional tag; missing fields keep their
        /// empty defaults, so an object with none of them still yields a VideoInfo.
        /// </summary>
        private VideoInfo GetVideoInfoItemByJsonObject(JObject JsObj)
        {
            if (null == JsObj)
            {
                return null;
            }

            try
            {
                string sValue = "";
                VideoInfo info = new VideoInfo();
                if (GetJsonElementDataString(JsObj, "title", ref sValue))
                {
                    info.sTitle = sValue;
                }
                if (GetJsonElementDataString(JsObj, "second_title", ref sValue))
                {
                    info.sSecondTitle = sValue;
                }
                if (GetJsonElementDataString(JsObj, "horizontal_pic_url", ref sValue))
                {
                    info.sPicUrl = sValue;
                }
                // The tag is nested three levels deep; any missing level leaves sTag empty.
                if (GetJsonElementDataString(JsObj, "pc_client_imgtag", ref sValue))
                {
                    JObject JsObjImageTag = JsonConvert.DeserializeObject(sValue) as JObject;
                    if (null != JsObjImageTag)
                    {
                        if (GetJsonElementDataString(JsObjImageTag, "tag_2", ref sValue))
                        {
                            JObject JsObjImageTagSecond = JsonConvert.DeserializeObject(sValue) as JObject;
                            if (null != JsObjImageTagSecond)
                            {
                                if (GetJsonElementDataString(JsObjImageTagSecond, "text", ref sValue))
                                {
                                    info.sTag = sValue.Trim();
                                }
                            }
                        }
                    }
                }

                return info;
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Serializes the request body for one class; with the first TV class the list parameter
        /// becomes type=2&amp;sourcetype=1&amp;feature=8&amp;iarea=-1&amp;sort=18&amp;pagesize=30.
        /// </summary>
        public string GetRequestParam(VideoClassDef objClassDef)
        {
            try
            {
                JObject JsObjRoot = new JObject();
                JsObjRoot.Add("strPlatform", "1");          //PC平台
                JsObjRoot.Add("strVersion", "20055");       //版本号随便写一个
                JsObjRoot.Add("strIntfID", objClassDef.sIntfID);
                string sListParam = string.Format("type={0}&sourcetype=1&{1}&iarea={2}&sort=18&pagesize=30",
                    objClassDef.iClassType, objClassDef.sTypeParam, objClassDef.iArea);
                JsObjRoot.Add("strListParam", sListParam);
                JsObjRoot.Add("iNoUnionValue", "0");
                JsObjRoot.Add("iVerType", "0");
                JsObjRoot.Add("iSourceId", "0");
                JsObjRoot.Add("strAppID", "YOUR_APP_ID");
                JsObjRoot.Add("strAppKey", "YOUR_APP_KEY");
                JsObjRoot.Add("iListId", "0");
                JsObjRoot.Add("iNoCache", "1");             //强制不使用缓存

                // The request carries a one-element array of identifying information alongside the
                // top-level fields.
                JObject JsObjTid = new JObject();
                JsObjTid.Add("Tid", "1342");
                JsObjTid.Add("strAppKey", "YOUR_APP_KEY");
                JsObjTid.Add("strAppID", "YOUR_APP_ID");
                JArray JsArrayFuncNet = new JArray();
                JsArrayFuncNet.Add(JsObjTid);
                JsObjRoot.Add("vecUnionInfo", JsArrayFuncNet);

                // Indented JSON text; an exception while building returns an empty string instead.
                string sTestSend = JsObjRoot.ToString();
                return sTestSend;
            }
            catch (Exception exp)
            {

            }
            return "";
        }

        #region Post Request
        /// <summary>
        /// Sends sParam as a UTF-8 POST body and returns the whole response text, or an empty
        /// string on any error, timeout or non-success status.
        /// </summary>
        public string DoPostRequest(string sParam)
        {
            Stream reqStream = null;
            Stream recStream = null;
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(this._sNetReqDomain);
                // Timeout is in milliseconds, so a request waits at most 6 seconds.
                httpRequest.Timeout = 6000;     //设置连接6秒超时
                httpRequest.Method = "POST";
                byte[] bs = Encoding.UTF8.GetBytes(sParam);
                reqStream = httpRequest.GetRequestStream();
                reqStream.Write(bs, 0, bs.Length);
                // The stream is closed before reading the response; the second Close in finally
                // has no further effect.
                reqStream.Close();

                HttpWebResponse webResponse = (HttpWebResponse)httpRequest.GetResponse();
                recStream = webResponse.GetResponseStream();
                StreamReader sr = new StreamReader(recStream);
                string recvContent = sr.ReadToEnd();
                return recvContent;
            }
            catch (Exception exp)
            {
            }
            finally
            {
                if (null != reqStream)
                {
                    reqStream.Close();
                }
                if (null != recStream)
                {
                    recStream.Close();
                }
            }
            return "";
        }
        #endregion

        #region JSON数据相关
        /// <summary>
        /// Reports whether the element exists and returns its text form; a string value yields its
        /// content without quotes, an object or array yields JSON text.
        /// </summary>
        private bool GetJsonElementDataString(JObject JsObj, string sElementName, ref string sDataString)
        {
            // Cleared first, so a false result always leaves an empty string in the caller's
            // variable.
            sDataString = "";
            try
            {
                if (null == JsObj)
                {
                    return false;
                }
                JToken JsonElement = JsObj.GetValue(sElementName);
                if (null == JsonElement)
                {
                    return false;
                }
                sDataString = JsonElement.ToString();
                return true;
            }
            catch (System.Exception exp)
            {
            }
            return false;
        }
        #endregion

        #endregion

        #region Commands
        private RelayCommand _BannerLeftCommand;
        /// <summary>
        /// Moves the middle slot one banner back, wrapping from the first to the last, then refills
        /// all three slots.
        /// </summary>
        public RelayCommand BannerLeftCommand
        {
            get
            {
                return this._BannerLeftCommand
                    ?? (this._BannerLeftCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            if(this._iCurBannerIndex <= 0)
                            {
                                this._iCurBannerIndex = this._vBannerItemInfo.Count - 1;
                            }
                            else
                            {
                                this._iCurBannerIndex -= 1;
                            }
                            this.RefreshBanner();
                        }
                        catch(Exception exp)
                        {
                            
                        }
                    }));
            }
        }

        private RelayCommand _BannerRightCommand;
        /// <summary>
        /// Moves the middle slot one banner forward, wrapping from the last to the first; with 3
        /// banners index 2 goes to 0.
        /// </summary>
        public RelayCommand BannerRightCommand
        {
            get
            {
                return this._BannerRightCommand
                    ?? (this._BannerRightCommand = new RelayCommand(() =>
                    {
                        try
                        {
                            if (this._iCurBannerIndex >= this._vBannerItemInfo.Count - 1)
                            {
                                this._iCurBannerIndex = 0;
                            }
                            else
                            {
                                this._iCurBannerIndex += 1;
                            }
                            this.RefreshBanner();
                        }
                        catch (Exception exp)
                        {

                        }
                    }));
            }
        }

        private RelayCommand<object> _BannerCommand;
        /// <summary>
        /// Receives the clicked banner slot; opens its action if set, otherwise starts playback
        /// when all three ids are positive, and posts a click event either way.
        /// </summary>
        public RelayCommand<object> BannerCommand
        {
            get
            {
                return this._BannerCommand
                    ?? (this._BannerCommand = new RelayCommand<object>(obj =>
                    {
                        try
                        {
                            if (null == obj)
                            {
                                return;
                            }
                            BannerItemInfo objItem = obj as BannerItemInfo;
                            if (null == objItem)
                            {
                                return;
                            }
                            if(objItem.sAction.Length > 0)
                            {
                                ProcessStartInfo pStart = new ProcessStartInfo(objItem.sAction);
                                Process.Start(pStart);
                            }
                            else if(objItem.lPid > 0 && objItem.lTid > 0 && objItem.lSid > 0)
                            {
                                // The GoWatch message goes out before the PlayVideo message
                                // carrying the ids.
                                CommImpl.Impl.PostMessage(new GoWatch());
                                PlayVideo objVideo = new PlayVideo();
                                objVideo.lTid = objItem.lTid;
                                objVideo.lSid = objItem.lSid;
                                objVideo.lPid = objItem.lPid;
                                CommImpl.Impl.PostMessage(objVideo);
                            }
                            //发送点击统计事件
                            ClickEvent objEvent = new ClickEvent();
                            // Sent after the banner is handled, even when neither an action nor
                            // valid ids were present.
                            objEvent.sEventKey = "Audience/LeftColumn/TXVideo/Banner";
                            CommImpl.Impl.PostMessage(objEvent);
                        }
                        catch (Exception exp)
                        {
                        }
                    }));
            }
        }

        private RelayCommand _CategoryTVCommand;
        /// <summary>
        /// Selects TV, then shows cached rows or starts a fetch, and reports the click.
        /// </summary>
        public RelayCommand CategoryTVCommand
        {
            get
            {
                return this._CategoryTVCommand
                    ?? (this._CategoryTVCommand = new RelayCommand(() =>
                    {
                        this._curSelectCategory = VideoCatalogType.kTV;
                        this.CheckAndFetchVideoListByType(this._curSelectCategory);
                        //发送点击统计事件
                        ClickEvent objEvent = new ClickEvent();
                        objEvent.sEventKey = "Audience/LeftColumn/TXVideo/TV";
                        CommImpl.Impl.PostMessage(objEvent);
                    }));
            }
        }

        private RelayCommand _CategoryMovieCommand;
        /// <summary>
        /// Selects movies, then shows cached rows or starts a fetch, and reports the click.
        /// </summary>
        public RelayCommand CategoryMovieCommand
        {
            get
            {
                return this._CategoryMovieCommand
                    ?? (this._CategoryMovieCommand = new RelayCommand(() =>
                    {
                        this._curSelectCategory = VideoCatalogType.kMovie;
                        this.CheckAndFetchVideoListByType(this._curSelectCategory);
                        //发送点击统计事件
                        ClickEvent objEvent = new ClickEvent();
                        objEvent.sEventKey = "Audience/LeftColumn/TXVideo/Film";
                        CommImpl.Impl.PostMessage(objEvent);
                    }));
            }
        }

        private RelayCommand<object> _VideoItemCommand;
        /// <summary>
        /// Opens the clicked video through a custom URI scheme and reports a click keyed by its
        /// report type.
        /// </summary>
        public RelayCommand<object> VideoItemCommand
        {
            get
            {
                return this._VideoItemCommand
                    ?? (this._VideoItemCommand = new RelayCommand<object>(obj =>
                    {
                        try
                        {
                            if (null == obj)
                            {
                                return;
                            }
                            VideoInfo objItem = obj as VideoInfo;
                            if (null == objItem)
                            {
                                return;
                            }
                            // Items without an id do nothing and send no click event.
                            if (objItem.sVideoId.Length <= 0)
                            {
                                return;
                            }
                            // The id is escaped so characters such as & or = cannot break the
                            // URI's parameters.
                            string sUrl = string.Format("altenia://sso/vbarid={0}&atag=huyapc&stag=page&activeHome=0", Uri.EscapeDataString(objItem.sVideoId));
                            ProcessStartInfo pStart = new ProcessStartInfo(sUrl);
                            Process.Start(pStart);
                            //发送点击统计事件
                            if (objItem.sReportType.Length > 0)
                            {
                                // Example: a video from the movie action class reports under
                                // Audience/LeftColumn/TXVideo/Film/Action.
                                string sType = string.Format("Audience/LeftColumn/TXVideo/{0}", objItem.sReportType);
                                ClickEvent objEvent = new ClickEvent();
                                objEvent.sEventKey = sType;
                                CommImpl.Impl.PostMessage(objEvent);
                            }
                        }
                        catch (Exception exp)
                        {
                        }
                    }));
            }
        }

        private RelayCommand<object> _VideoLeftCommand;
        /// <summary>
        /// Pages a row back by the number of items now visible, stopping at the start, then
        /// re-slices.
        /// </summary>
        public RelayCommand<object> VideoLeftCommand
        {
            get
            {
                return this._VideoLeftCommand
                    ?? (this._VideoLeftCommand = new RelayCommand<object>(obj =>
                    {
                        if (null == obj)
                        {
                            return;
                        }
                        VideoListInfo objItem = obj as VideoListInfo;
                        if (null == objItem)
                        {
                            return;
                        }
                        // Example: start 8 with 4 visible moves to 4; start 2 moves to -2 and is
                        // clamped to 0.
                        objItem.iStartShowIndex = objItem.iStartShowIndex - objItem.vShowVideoList.Count;
                        if(objItem.iStartShowIndex < 0)
                        {
                            objItem.iStartShowIndex = 0;
                        }
                        this.AdjustVideoListShowCount(objItem);
                    }));
            }
        }
    private RelayCommand<object> _VideoRightCommand;
        /// <summary>
        /// Pages a row forward by the number of items now visible; the re-slice keeps the last page
        /// full.
        /// </summary>
        public RelayCommand<object> VideoRightCommand
        {
            get
            {
                return this._VideoRightCommand
                    ?? (this._VideoRightCommand = new RelayCommand<object>(obj =>
                    {
                        if (null == obj)
                        {
                            return;
                        }
                        VideoListInfo objItem = obj as VideoListInfo;
                        if (null == objItem)
                        {
                            return;
                        }
                        int iShowCount = objItem.vShowVideoList.Count;
                        objItem.iStartShowIndex = objItem.iStartShowIndex + iShowCount;
                        // Example: 30 items, 4 visible, start 28 gives 32, pulled back to 26;
                        // start 24 gives 28, which AdjustVideoListShowCount then pulls back to 26.
                        if (objItem.iStartShowIndex >= objItem.vAllVideoList.Count)
                        {
                            objItem.iStartShowIndex = objItem.vAllVideoList.Count - iShowCount;
                        }
                        this.AdjustVideoListShowCount(objItem);
                    }));
            }
        }
        #endregion
    }
}
