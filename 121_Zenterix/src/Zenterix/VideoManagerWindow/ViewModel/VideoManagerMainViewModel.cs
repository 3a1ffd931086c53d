/*
 * Singleton WPF view model behind the video manager window: it holds per-tab and per-category
 * video lists, loading states and tip-bar flags, and exposes the DelegateCommands the views bind
 * to. Navigation commands turn a button's string parameter into an enum through lookup maps;
 * FetchFirstPageVideoList then sets the loading state, asks VideoNetServiceImpl for data, and
 * _RefreshVideoListByPageType decorates the items and swaps the bound collection on the UI thread.
 * The carousel section keeps its own queue, a playing item advanced each second, and a delay timer
 * that reloads shortly after any operation. Local uploads run through FileUploadManagerImpl and
 * report back via OnFileUploadNotify.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Timers;
using System.Windows.Threading;
using Microsoft.Win32;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Report;
using BelvaTra.MsgBox;
using BelvaTra.Login;
using BelvaTra.Net;
using Zenterix.VideoManagerWindow.Model;
using static Zenterix.VideoManagerWindow.Model.VideoNetService;
using Zenterix.VideoManagerWindow.UI;
using Zenterix.VideoManagerWindow.Views;
using Zenterix.VideoManagerWindow.Views.PublishManager;
using Zenterix.VideoManagerWindow.VodPlayer.ViewModel;
using IXRANIA;

namespace Zenterix.VideoManagerWindow.ViewModel
{
    public class VideoManagerMainViewModel : ViewModelBase
    {
        /// <summary>
        /// Top-level tabs of the window, numbered from 1. Each member's name string, such as
        /// "nvtPublish", is the key NavRadioCommand looks up in _vNavViewTypeMap, so a bound
        /// command parameter has to match the member name exactly; nvtCarouselManager only becomes
        /// a valid key after the carousel permission check succeeds.
        /// </summary>
        public enum NavViewType
        {
            nvtUnpublish = 1,
            nvtPublish,
            nvtModerate,
            nvtPublishFail,
            nvtPublishManager,
            nvtCarouselManager,
            nvtDot,
        }

        /// <summary>
        /// Category sub-tab inside a top-level tab. The member name strings are the keys of the
        /// per-tab navigation maps, and _GetVideoListClassTypeByPageType turns each value into the
        /// class type sent to the server; ptSearch has no class of its own and falls through to
        /// vlctAll.
        /// </summary>
        public enum PageType
        {
           ptAllVideo = 1,
           ptFullVideo = 2,
           ptLiveVideo = 3,
           ptLocalUpload = 4,
           ptDot = 5,
           ptSearch = 6,
        };

        /// <summary>
        /// The two sub-pages of the publish manager tab; PublishMgrNavRadioCommand resolves the
        /// clicked name through _vPublishMgrNavPageTypeMap and uses the result to decide which
        /// request and timer to run.
        /// </summary>
        public enum PublishManagerPageType
        {
            kAccountMgr = 1,
            kUploadHistory,
        }

        /// <summary>
        /// Sub-pages of the unpublished local upload category: kUploading shows the in-memory
        /// vUnpublishedUploadingList and never fetches, while kUploadFinish loads finished uploads
        /// from the server through FetchFirstPageVideoList.
        /// </summary>
        public enum UnpublishedLocalUploadPageType
        {
            kUploading = 1,
            kUploadFinish,
        }

        /// <summary>
        /// Platform chosen for account binding. DoThirdPartyAccountLogin carries the value through
        /// the request as reqContext, OnRequestThirdPartyAuthUrlFinish casts it back for the bind
        /// window, and GetThirdPartyStateString turns each member into a short type code.
        /// </summary>
        public enum ThirdPartyAccountType
        {
            kTencentAccount = 1,
            kWeiBo,
        }

        /// <summary>
        /// Display states shared by every list page and the carousel page: kLoading while a request
        /// is pending, kShowList when items are present (also used to clear the spinner after a
        /// failed fetch), and kEmptyList when the server answered with nothing.
        /// </summary>
        public enum VideoListLoadingStatus
        {
            kLoading = 1, //初始正在加载
            kShowList,
            kEmptyList,
        }

        #region 第三方账号平台发布的历史记录
        /// <summary>
        /// One row per target platform inside a publish-history entry. These are plain
        /// auto-properties with no change notification, so their values should be final before the
        /// list is bound; bShowUperline is filled in afterwards by OnGetPublishHistoryListFinish.
        /// </summary>
        public class ThirdAuthHistoryPublishItem
        {
            public int iOpenType { get; set; }
            public string sPlatformShowName { get; set; } = "";
            public string sTitle { get; set; } = "";
            public string sAccountName { get; set; } = "";
            public int iStatus { get; set; }
            public string sStatus { get; set; } = "";
            public string sReason { get; set; } = "";
            /// <summary>
            /// True for every platform row except the first, so a separator line appears only
            /// between rows; OnGetPublishHistoryListFinish sets it by position.
            /// </summary>
            public bool bShowUperline { get; set; }
        }

        /// <summary>
        /// Publish-history entry bound in the upload history page. Title, display time and platform
        /// rows raise change notifications through Set, while dtEditTime is a plain value that
        /// OnGetPublishHistoryListFinish converts into sShowTime with GetUploadShowTime before the
        /// list is bound.
        /// </summary>
        public class HistoryPublishItem : ViewModelBase
        {
            public string sTitle
            {
                get => _sTitle;
                set => Set(nameof(sTitle), ref _sTitle, value);
            }
            /// <summary>
            /// Defaults to the moment the object is created, so an entry whose edit time is never
            /// filled is shown by GetUploadShowTime as just now.
            /// </summary>
            public DateTime dtEditTime { get; set; } = DateTime.Now;
            public string sShowTime
            {
                get => _sShowTime;
                set => Set(nameof(sShowTime), ref _sShowTime, value);
            }
            /// <summary>
            /// Replaced as a whole collection rather than edited item by item, so the view rebinds
            /// through the change notification when a new list is assigned.
            /// </summary>
            public ObservableCollection<ThirdAuthHistoryPublishItem> vThirdAuthPlatformPublishList
            {
                get => _vThirdAuthPlatformPublishList;
                set => Set(nameof(vThirdAuthPlatformPublishList), ref _vThirdAuthPlatformPublishList, value);
            }

            private string _sTitle = "";
            private string _sShowTime = "";
            private ObservableCollection<ThirdAuthHistoryPublishItem> _vThirdAuthPlatformPublishList 
                = new ObservableCollection<ThirdAuthHistoryPublishItem>();
        }
        #endregion 第三方账号平台发布的历史记录

        #region 轮播相关
        /// <summary>
        /// True only while the last UpdateCarouselUI pass found an item flagged bIsPlaying; it is
        /// set back to false whenever a refresh finds none.
        /// </summary>
        public bool isPlayingCarousel
        {
            get => _isPlayingCarousel;
            set => Set(nameof(isPlayingCarousel), ref _isPlayingCarousel, value);
        }

        /// <summary>
        /// Title settings returned by GetPlayStatusAndTitle. StartPlayCarouselButtonCommand reads
        /// iTitleType and, when it is 0, requires sTitle to be non-blank; ReqStartPlayCarousel
        /// sends sTitle and iTitleType as they are at send time.
        /// </summary>
        public CarouselTitle PlayTitle
        {
            get => _PlayTitle;
            set => Set(nameof(PlayTitle), ref _PlayTitle, value);
        }

        /// <summary>
        /// Cover switch value received with the play status and passed back unchanged when a
        /// carousel start is requested.
        /// </summary>
        public int iUseVideoCover
        {
            get => _iUseVideoCover;
            set => Set(nameof(iUseVideoCover), ref _iUseVideoCover, value);
        }

        /// <summary>
        /// Item the progress bar follows. UpdateCarouselUI replaces it with the playing item of
        /// each refresh and UpdateProgressBarTimer_Tick advances its iCurPlaySecond once per tick;
        /// when nothing plays it becomes a blank item rather than null, so bindings never see null.
        /// </summary>
        public CarouselVideoListItem PlayingItemInfo
        {
            get => _PlayingItemInfo;
            set => Set(nameof(PlayingItemInfo), ref _PlayingItemInfo, value);
        }

        /// <summary>
        /// Bound carousel queue. UpdateCarouselUI swaps in a new collection only when no reorder,
        /// selection or search is active; the order of this collection is exactly what
        /// ChangeIndexUpLoad sends, and its unchecked items are what MoveOutFromCarouselListCommand
        /// keeps.
        /// </summary>
        public ObservableCollection<CarouselVideoListItem> CarouselList
        {
            get => _CarouselList;
            set => Set(nameof(CarouselList), ref _CarouselList, value);
        }

        /// <summary>
        /// Snapshot of the queue taken when reorder mode starts. The entries are separate copies
        /// made by CopyItem, so edits to the live items during reordering leave the snapshot as it
        /// was; Reset empties it.
        /// </summary>
        public ObservableCollection<CarouselVideoListItem> OldCarouselList
        {
            get => _OldCarouselList;
            set => Set(nameof(OldCarouselList), ref _OldCarouselList, value);
        }

        /// <summary>
        /// Loading state of the carousel page. Starts as kShowList, is forced to kLoading by every
        /// carousel operation and by a first fetch, and is settled again only by GetCarouselList's
        /// callback.
        /// </summary>
        public VideoListLoadingStatus eCarouselLoadingStatus
        {
            get => _eCarouselLoadingStatus;
            set => Set(nameof(eCarouselLoadingStatus), ref _eCarouselLoadingStatus, value);
        }

        /// <summary>
        /// Set by the view; called with the playing item's sIndex (its 1-based position as text)
        /// after a refresh, and only when no reorder, selection or search is in progress.
        /// </summary>
        public Action<object>? ScrollViewerAction;//滚动列表到轮播视频
        /// <summary>
        /// Set by the view; invoked right after the queue is replaced, so any select-all state in
        /// the view can be cleared along with the items it referred to.
        /// </summary>
        public Action? AllSelectUnCheckedAction;
        /// <summary>
        /// Set by ChangeIndexBtnCmd and cleared only by Reset; while true, refreshes set
        /// bIsNeedToUpdateList instead of replacing CarouselList, and the view is not scrolled.
        /// </summary>
        public bool bIsChangingIndex //是否在换轮播顺序
        {
            get => _bIsChangingIndex;
            set => Set(nameof(bIsChangingIndex), ref _bIsChangingIndex, value);
        }
        /// <summary>
        /// While true, refreshes are deferred the same way as in reorder mode; cleared by Reset,
        /// which also empties SearchResultList.
        /// </summary>
        public bool bIsSearching //是否在搜索列表
        {
            get => _bIsSearching;
            set => Set(nameof(bIsSearching), ref _bIsSearching, value);
        }
        /// <summary>
        /// Emptied by Reset whenever the carousel page is opened or reloaded after an operation.
        /// </summary>
        public ObservableCollection<CarouselVideoListItem> SearchResultList
        {
            get => _SearchResultList;
            set => Set(nameof(SearchResultList), ref _SearchResultList, value);
        }

        /// <summary>
        /// Any value above zero blocks list replacement in UpdateCarouselUI and in
        /// UpdateListAfterOperateCancel; Reset sets it back to 0.
        /// </summary>
        public int iSelectItemCount //轮播列表选中视频个数
        {
            get => _iSelectItemCount;
            set => Set(nameof(iSelectItemCount), ref _iSelectItemCount, value);
        }

        private bool _isPlayingCarousel = false;
        private CarouselTitle _PlayTitle = new CarouselTitle();
        private int _iUseVideoCover = 0;
        private CarouselVideoListItem _PlayingItemInfo = new CarouselVideoListItem();
        private ObservableCollection<CarouselVideoListItem> _CarouselList = new ObservableCollection<CarouselVideoListItem>();
        private ObservableCollection<CarouselVideoListItem> _OldCarouselList = new ObservableCollection<CarouselVideoListItem>();
        /// <summary>
        /// Starts at kShowList so the page shows no spinner before the first GetCarouselList.
        /// </summary>
        private VideoListLoadingStatus _eCarouselLoadingStatus = VideoListLoadingStatus.kShowList;
        private bool _bIsChangingIndex = false;
        private bool _bIsSearching = false;
        private ObservableCollection<CarouselVideoListItem> _SearchResultList = new ObservableCollection<CarouselVideoListItem>();
        private int _iSelectItemCount = 0;

        /// <summary>
        /// Creates the three carousel timers without starting any. WaitToUpdateDataTimer and
        /// UpdateInfoTimer are System.Timers timers whose Elapsed runs on a thread-pool thread,
        /// while the progress timer is a DispatcherTimer ticking on the creating thread's
        /// dispatcher, so its handler can touch bound properties directly. The constructor calls
        /// this, and the carousel commands dereference these fields, so it has to have run before
        /// any of them.
        /// </summary>
        private void CarouselMgrInitAction()
        {
            try
            {
                WaitToUpdateDataTimer = new System.Timers.Timer();
                // Initial interval only; UpdateDataAfterOperate overwrites it before every start.
                WaitToUpdateDataTimer.Interval = 2000;
                WaitToUpdateDataTimer.Elapsed += WaitToUpdateDataTimer_Elapsed;

                UpdateProgressBarTimer = new System.Windows.Threading.DispatcherTimer();
                // One tick per second, so iCurPlaySecond counts whole seconds.
                UpdateProgressBarTimer.Interval = TimeSpan.FromSeconds(1);
                UpdateProgressBarTimer.Tick += UpdateProgressBarTimer_Tick;

                UpdateInfoTimer = new System.Timers.Timer();
                // 1000 × 60 × 5 = 300,000 ms; its Elapsed handler does a quiet refetch without the
                // loading indicator.
                UpdateInfoTimer.Interval = 1000 * 60 * 5; //5min 刷新一次
                UpdateInfoTimer.Elapsed += UpdateInfoTimer_Elapsed;
            }
            catch(Exception ex) 
            {
            }
        }

        /// <summary>
        /// Periodic background refresh on a thread-pool thread; passes false so the page keeps
        /// showing the current queue instead of a spinner while the request runs.
        /// </summary>
        private void UpdateInfoTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                GetCarouselList(false);
            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Advances the playing item by one second per tick. The check is strictly greater than, so
        /// with iTotalSecend 90 the value climbs to 90, the next tick makes it 91, and the tick
        /// after that stops the timer and refetches the queue; UpdateCarouselUI then restarts the
        /// timer for whatever item the server reports as playing.
        /// </summary>
        private void UpdateProgressBarTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if(PlayingItemInfo != null)
                {
                    if(PlayingItemInfo.iCurPlaySecond > PlayingItemInfo.iTotalSecend)
                    {
                        UpdateProgressBarTimer.Stop();
                        GetCarouselList(false);
                    }
                    else
                    {
                        PlayingItemInfo.iCurPlaySecond++;
                    }
                }
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Requests the carousel queue. firsGet true shows kLoading during the request; false keeps
        /// kShowList so a background refresh does not blank the page. A non-empty list goes to
        /// UpdateCarouselUI; a failed request, a response that is not a list, or an empty list only
        /// switch the state to kEmptyList and leave CarouselList as it was.
        /// </summary>
        public void GetCarouselList(bool firsGet) //是否第一次获取
        {
            try
            {
                eCarouselLoadingStatus = firsGet ? VideoListLoadingStatus.kLoading : VideoListLoadingStatus.kShowList;
                VideoNetServiceImpl.Instance().GetCarouselList((bool bIsSuccessed, object objRespone) =>
                {
                    if(bIsSuccessed)
                    {
                        // A response of any other type casts to null and is handled like an empty
                        // queue.
                        List<CarouselVideoListItem>? videoList = objRespone as List<CarouselVideoListItem>;
                        if(videoList != null)
                        {
                            if(videoList.Count > 0)
                            {
                                eCarouselLoadingStatus = VideoListLoadingStatus.kShowList;
                                UpdateCarouselUI(videoList);
                            }
                            else
                            {
                                eCarouselLoadingStatus = VideoListLoadingStatus.kEmptyList;//空列表
                            }
                        }
                        else
                        {
                            eCarouselLoadingStatus = VideoListLoadingStatus.kEmptyList;//空列表
                        }
                    }
                    else
                    {
                        eCarouselLoadingStatus = VideoListLoadingStatus.kEmptyList; //空列表
                    }
                });
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Turns a fetched queue into bound state. The first pass finds the first item flagged
        /// bIsPlaying and blanks its start time; the second numbers every item from 1 and, if
        /// nothing plays, blanks all start times. Then, on the UI thread, it replaces the queue
        /// unless an edit state is active, derives the elapsed seconds of the playing item,
        /// restarts the progress timer and scrolls to that item.
        /// </summary>
        public void UpdateCarouselUI(List<CarouselVideoListItem> videoList)
        {
            try
            {

                // Whether any item plays; it decides both the start-time blanking below and which
                // branch the UI block takes.
                bool _bIsHavePlayingVideo = false;

                CarouselVideoListItem? _playingItem = null;

                for(int i = 0; i < videoList.Count; i++)
                {
                    if(videoList[i].bIsPlaying)
                    {
                        _bIsHavePlayingVideo = true;
                        videoList[i].sVideoStart = "--:--"; //清除前一视频的开始时间
                        _playingItem = videoList[i];
                        // Stops at the first match, so only one item is ever tracked as playing
                        // even if several arrive flagged.
                        break;
                    }
                }

                // A new collection is built and swapped in rather than editing CarouselList in
                // place, so the view receives one change notification for the whole queue.
                ObservableCollection<CarouselVideoListItem> obser = new ObservableCollection<CarouselVideoListItem>();
                for(int i = 0; i < videoList.Count(); i++)
                {
                    // 1-based position as text: the third item gets "3". ScrollViewerAction
                    // receives this value for the playing item. The numbering is written onto the
                    // items even when the replacement below is deferred.
                    videoList[i].sIndex = (i + 1).ToString();

                    if(!_bIsHavePlayingVideo)
                    {
                        videoList[i].sVideoStart = "--:--"; //没有正在播放的视频则都不显示视频起始时间
                    }

                    obser.Add(videoList[i]);
                }
                // Bound properties and the DispatcherTimer are touched inside this block, so it
                // runs through the UI dispatcher; the edit-state flags are read when the block
                // runs, not when the response arrived.
                Helper.InvokeOnUIAsync(() => 
                {
                    try 
                    {
                        // Replacing the queue while reordering, selecting or searching would drop
                        // the user's pending changes, so the refresh is remembered in
                        // bIsNeedToUpdateList and replayed later by UpdateListAfterOperateCancel.
                        if(!bIsChangingIndex && iSelectItemCount <= 0 && !bIsSearching)
                        {
                            CarouselList = obser;
                            AllSelectUnCheckedAction?.Invoke();
                        }
                        else
                        {
                            bIsNeedToUpdateList = true;
                        }

                        //更新进度条
                        if(_bIsHavePlayingVideo && _playingItem != null)
                        {
                            //计算当前播放时间
                            if(_playingItem.iTotalSecend > 0) //计算已播放时间
                            {
                                // Elapsed seconds = total × percent / 100, truncated: 200 s at
                                // dPercent 37.5 gives 75. With iTotalSecend 0 the item keeps the
                                // iCurPlaySecond it arrived with.
                                _playingItem.iCurPlaySecond = (int)(_playingItem.iTotalSecend * _playingItem.dPercent / 100);
                            }

                            // The progress timer advances this object, and the same instance sits
                            // in the new CarouselList when that was replaced, so the row and the
                            // progress bar move together.
                            PlayingItemInfo = _playingItem;

                            //定时更新进度条
                            if (UpdateProgressBarTimer.IsEnabled)
                                UpdateProgressBarTimer.Stop();

                            // Stopped first and started again so the next tick comes a full
                            // interval after this refresh rather than continuing the previous
                            // cycle.
                            UpdateProgressBarTimer.Start();

                            // Always true in this branch, because the branch requires a playing
                            // item.
                            isPlayingCarousel = _bIsHavePlayingVideo;

                            //滚动列表切换视频到正在播放的视频
                            if (!bIsChangingIndex && iSelectItemCount <= 0 && !bIsSearching)
                                ScrollViewerAction?.Invoke(PlayingItemInfo.sIndex);
                        }
                        else
                        {
                            // No playing item: progress stops and a blank item replaces the
                            // previous one, so no stale video stays on the progress display.
                            isPlayingCarousel = false;
                            if (UpdateProgressBarTimer.IsEnabled)
                                UpdateProgressBarTimer.Stop();


                            PlayingItemInfo = new CarouselVideoListItem();

                            // Written on every refresh that finds no playing item, including the
                            // periodic five-minute ones.
                            LogHelper.LogError("UpdateCarouselUI: no playing video");
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                });
            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Fetches the carousel title and cover setting. On success it marshals to the UI thread,
        /// replaces PlayTitle only when the response is a CarouselTitle, and always takes
        /// iSwitchCover; on failure nothing changes. It runs together with GetCarouselList when the
        /// carousel page opens and after every delayed reload.
        /// </summary>
        public void GetPlayStatusAndTitle()
        {
            try
            {
                VideoNetServiceImpl.Instance().GetCurrentPlayStatus((bool bIsSuccess, bool bIsPlaying, object objRespone, int iSwitchCover) =>
                {
                    try
                    {
                        if(bIsSuccess)
                        {
                            Helper.InvokeOnUIAsync(() => 
                            {
                                try 
                                {
                                    CarouselTitle? item = objRespone as CarouselTitle;
                                    if(item != null)
                                    {
                                        PlayTitle = item;
                                    }
                                    iUseVideoCover = iSwitchCover;
                                }
                                catch(Exception ex)
                                {     
                                }                                  
                            });
                        }
                    }
                    catch(Exception ex)
                    {

                    }
                });
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Commands are built lazily on the first read of their property and cached in these
        /// nullable fields, so a binding always receives the same instance.
        /// </summary>
        DelegateCommand? _AddToCarouselButtonCommand;

        /// <summary>
        /// Adds a published video to the carousel. The parameter must be a VideoListItem with a
        /// non-empty sVid, otherwise nothing is sent and nothing is shown. Success flips the row's
        /// carousel flags on the UI thread; failure shows the server message, and closing that box
        /// brings the manager window back to the front.
        /// </summary>
        public DelegateCommand AddToCarouselButtonCommand
        {
            get
            {
                return _AddToCarouselButtonCommand ?? (_AddToCarouselButtonCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        VideoListItem? item = obj as VideoListItem;
                        if(item == null)
                            return;

                        if(item.sVid != "")
                        {
                            VideoNetServiceImpl.Instance().VideoAddToCarouselList(item.sVid, (bool bIsSuccessd, string msg) =>
                            {
                                try
                                {
                                    if(bIsSuccessd)
                                    {
                                        Helper.InvokeOnUIAsync(() => 
                                        {
                                            try                                        
                                            {
                                                // Status 2 is the value _RefreshVideoListByPageType
                                                // reads as already in the carousel, so the row looks
                                                // the same as it will after a reload.
                                                item.iAddToCarouselStatus = 2;//添加到了轮播则隐藏按钮
                                                item.bShowInCarouselBtn = true;
                                                item.bShowAddToCarouselBtn = false;
                                            }
                                            catch(Exception ex)
                                            {
                                            }
                                        });
                                    }
                                    else
                                    {
                                        // Error box with only an OK button, owned by the manager
                                        // window, which may be null after logout.
                                        MsgBoxOption opt = new MsgBoxOption()
                                        {
                                            MsgText = msg,
                                            ParentWnd = mainWindow,
                                            CancelVisible = false
                                        };
                                        // Closing the box reactivates the manager window if it
                                        // still exists; the same handler pattern recurs for the
                                        // message boxes below.
                                        opt.Act += (bRet) =>
                                        {
                                            if(mainWindow != null)
                                                mainWindow.Activate();
                                        };
                                        MsgBoxService.ShowAsync(opt);
                                    }
                                }
                                catch(Exception ex)
                                {
                                }
                            });
                        }
                    }
                    catch(Exception ex) { }
                }));
            }
        }

        DelegateCommand? _StopPlayCarouselButtonCommand;

        /// <summary>
        /// Stops the carousel. A short toast confirms the click at once, then the stop request
        /// runs; whatever its outcome, UpdateDataAfterOperate(2) schedules a reload, so the page
        /// ends up showing what the server reports rather than assuming success.
        /// </summary>
        public DelegateCommand StopPlayCarouselButtonCommand
        {
            get
            {
                return _StopPlayCarouselButtonCommand ?? (_StopPlayCarouselButtonCommand = new DelegateCommand(obj => 
                {
                    try
                    {
                        // Click statistics go through ClickEventReport, which drops empty event
                        // names and swallows reporting failures.
                        ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Off");
                        Helper.InvokeOnUIAsync(() => 
                        {
                            try
                            {
                                ToastWnd toast = new ToastWnd();
                                toast.Owner = mainWindow;
                                toast.ShowToastWindow(0.5, sCaption: "请求已发送，请稍等");
                            }
                            catch(Exception ex)
                            {
                            }
                        });

                        // The toast above is only queued to the UI thread; the request is sent
                        // without waiting for it.
                        VideoNetServiceImpl.Instance().StopPlayCarousel((bool bIsSuccessd, string msg) =>
                        {
                            try
                            {
                                if(bIsSuccessd)
                                {
                                    Helper.InvokeOnUIAsync(() => 
                                    {
                                        try 
                                        {
                                            ToastWnd toast = new ToastWnd();
                                            toast.Owner = mainWindow;
                                            toast.ShowToastWindow(1, sCaption: "操作成功");
                                        }
                                        catch(Exception ex) { }
                                    });
                                }
                                else
                                {
                                    MsgBoxOption opt = new MsgBoxOption()
                                    {
                                        MsgText = msg,
                                        ParentWnd = mainWindow,
                                        CancelVisible = false,
                                    };
                                    opt.Act += (bRet) =>
                                    {
                                        if(mainWindow != null)
                                            mainWindow.Activate();
                                    };
                                    MsgBoxService.ShowAsync(opt);
                                }
                                // Runs after both outcomes, so a failed stop still reloads the
                                // page.
                                UpdateDataAfterOperate(2); //2秒后刷新正在播放列表
                            }
                            catch(Exception ex)
                            {
                            }
                        });
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        DelegateCommand? _StartPlayCarouselButtonCommand;

        /// <summary>
        /// Starts the carousel after three checks: the queue must not be empty, a text title
        /// (iTitleType 0) must not be blank, and the room's live state is asked first. The actual
        /// start request is sent by ReqStartPlayCarousel, either directly or after the user
        /// confirms in OnReqLivingInfoAction.
        /// </summary>
        public DelegateCommand StartPlayCarouselButtonCommand
        {
            get
            {
                return _StartPlayCarouselButtonCommand ?? (_StartPlayCarouselButtonCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/On");
                        // With no queued videos the user is told to add some from the published
                        // tab, and no request is made.
                        if(CarouselList == null || CarouselList.Count <= 0)
                        {
                            MsgBoxOption opt = new MsgBoxOption()
                            {
                                MsgText = "未添加视频，请在【已发布】中添加视频后再尝试",
                                ParentWnd = mainWindow,
                                CancelVisible = false,
                            };
                            opt.Act += (bRet) =>
                            {
                                if(mainWindow != null)
                                    mainWindow.Activate();
                            };
                            MsgBoxService.ShowAsync(opt);
                            return;
                        }

                        // Only title type 0 needs a typed title; other types pass straight on to
                        // the live-state check.
                        if(PlayTitle.iTitleType == 0) //文本轮播
                        {
                            // Trim makes a title consisting only of spaces count as not filled in.
                            if(String.IsNullOrEmpty(PlayTitle.sTitle)|| PlayTitle.sTitle.Trim() == "" )
                            {
                                MsgBoxOption opt = new MsgBoxOption()
                                {
                                    MsgText = "你还没填写轮播标题，赶快去填写吧！",
                                    ParentWnd = mainWindow,
                                    CancelVisible = false,
                                };
                                opt.Act += (bRet) =>
                                {
                                    if(mainWindow != null)
                                        mainWindow.Activate();
                                };
                                MsgBoxService.ShowAsync(opt);
                                return;
                            }
                        }
                        //问下是否主播房间在直播
                        ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                        // Live-state request for the current user acting as presenter; the IP
                        // stack value comes from NetService.
                        req.tId = FXService.Instance.UserId();
                        req.lPresenterUid = FXService.Instance.UserId().lUid;
                        req.iIpStack = NetService.Instance.GetIPStack();
                        TafReq t = new TafReq();
                        // The packet is addressed by the servant and function names given here;
                        // OnReqLivingInfoAction decodes the answer with the matching
                        // GetLivingInfoRsp type.
                        t.reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetLivingInfoReq>(req, "solterenui", "getLivingInfo");
                        // Handling continues in OnReqLivingInfoAction, on whichever thread
                        // NetService delivers the response.
                        t.OnCallRsp += OnReqLivingInfoAction;
                        NetService.Instance.Req(t);
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Decides whether to start directly. A response listing at least one stream means the room
        /// is live, so the user must confirm with Yes before ReqStartPlayCarousel runs; any other
        /// decodable response starts at once. A null response or response packet ends here with no
        /// start and no message.
        /// </summary>
        private void OnReqLivingInfoAction(TafRsp? obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                    return;

                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj.rspPack);
                // Each link of the chain is null-checked; a null rsp, notice or stream list, or an
                // empty stream list, all count as not live.
                if(rsp != null && rsp.tNotice != null && rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0)
                {
                    MsgBoxOption opt = new MsgBoxOption();
                    opt.MsgText = "检测到直播间正在直播中，是否确认切换到轮播视频中？";
                    opt.Icon = IconType.Warn;
                    opt.OkContent = "是";
                    opt.CancelContent = "否";
                    opt.ParentWnd = mainWindow;
                    opt.Act += (bRet) =>
                    {
                        try
                        {
                            if(mainWindow != null)
                                mainWindow.Activate();

                            if(bRet)
                            {
                                // Only Yes leads to the start request; No just reactivates the
                                // window.
                                ReqStartPlayCarousel();
                            }
                        }
                        catch(Exception ex)
                        {
                        }
                    };
                    MsgBoxService.ShowAsync(opt);
                    LogHelper.LogInfo("OnReqLivingInfoAction: presenter is showing");
                }
                else
                {
                    ReqStartPlayCarousel();
                    LogHelper.LogError("OnReqLivingInfoAction: presenter is not showing");
                }

            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Sends the start request with the current title, title type and cover choice. The state
        /// goes to kLoading and a toast shows first; after the reply, success shows another toast
        /// and failure an error box, and in both cases the page reloads two seconds later.
        /// </summary>
        private void ReqStartPlayCarousel()
        {
            try
            {
                eCarouselLoadingStatus = VideoListLoadingStatus.kLoading;
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.Owner = mainWindow;
                        toast.ShowToastWindow(1.5, sCaption: "请求已发送，请稍等");
                    }
                    catch(Exception ex)
                    {
                    }
                });
                // PlayTitle and iUseVideoCover are read when the request is built, so values
                // changed while the confirm box was open are the ones sent.
                VideoNetServiceImpl.Instance().StartPlayCarousel(PlayTitle.sTitle, PlayTitle.iTitleType, iUseVideoCover, (bool bIsSuccessed, string msg) =>
                {
                    if(bIsSuccessed)
                    {
                        Helper.InvokeOnUIAsync(() => 
                        {
                            try
                            {
                                ToastWnd toast = new ToastWnd();
                                toast.Owner = mainWindow;
                                toast.ShowToastWindow(1, sCaption: "操作成功");
                            }
                            catch(Exception ex)
                            {
                            }
                        });
                    }
                    else
                    {
                        MsgBoxOption opt = new MsgBoxOption()
                        {
                            MsgText = msg,
                            ParentWnd = mainWindow,
                            CancelVisible = false,
                            Icon = IconType.Error
                        };
                        opt.Act += (bRet) =>
                        {
                            if(mainWindow != null)
                                mainWindow.Activate();
                        };
                        MsgBoxService.ShowAsync(opt);
                    }
                    // Runs after both outcomes, so the page always reflects the server's state
                    // after a start attempt.
                    UpdateDataAfterOperate(2);//2秒后刷新正在播放列表

                });
                
            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Schedules a single delayed reload of the carousel page. Negative delays are ignored;
        /// callers pass 1 or 2. A pending reload is cancelled and rescheduled, so operations close
        /// together collapse into one reload timed from the latest: a stop at t=0 followed by a
        /// removal at t=1 reloads once, at t=2.
        /// </summary>
        private void UpdateDataAfterOperate(int second)
        {
            try
            {
                if(second < 0)
                    return;

                // The spinner appears now and stays until the delayed fetch answers.
                eCarouselLoadingStatus = VideoListLoadingStatus.kLoading;
                if(WaitToUpdateDataTimer.Enabled)
                    WaitToUpdateDataTimer.Stop();
                // Seconds to milliseconds: 2 becomes 2000.
                WaitToUpdateDataTimer.Interval = second * 1000;
                WaitToUpdateDataTimer.Start();

            }
            catch(Exception ex) { }
        }

        /// <summary>
        /// Delayed reload after a carousel operation, on a thread-pool thread. Stopping first makes
        /// the timer fire once per scheduling. Reset queues the clearing of the edit states on the
        /// UI thread, then the title and the queue are fetched with the loading indicator.
        /// </summary>
        private void WaitToUpdateDataTimer_Elapsed(object sender, ElapsedEventArgs e)  //操作轮播后延迟刷新
        {
            try
            {
                WaitToUpdateDataTimer.Stop();
                Reset();
                GetPlayStatusAndTitle();
                GetCarouselList(true);
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Enters reorder mode: sets bIsChangingIndex so refreshes are deferred, and fills
        /// OldCarouselList with field copies of the current queue in its current order.
        /// </summary>
        DelegateCommand? _ChangeIndexBtnCmd;

        public DelegateCommand ChangeIndexBtnCmd
        {
            get
            {
                return _ChangeIndexBtnCmd ?? (_ChangeIndexBtnCmd = new DelegateCommand(obj => 
                {
                    try
                    {
                        ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Order");
                        bIsChangingIndex = true;//进入轮播排序模式禁止刷新
                        // A new collection each time, so an earlier snapshot is discarded rather
                        // than appended to.
                        OldCarouselList = new ObservableCollection<CarouselVideoListItem>();

                        for(int i = 0; i < CarouselList.Count; i++)
                        {
                            CarouselVideoListItem cloneItem = new CarouselVideoListItem();
                            CopyItem(CarouselList[i], cloneItem);
                            OldCarouselList.Add(cloneItem);
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }        
        }

        /// <summary>
        /// Copies the fourteen fields listed below from item to cloneItem; a null on either side
        /// returns without copying. A field added to CarouselVideoListItem is carried into
        /// snapshots only if it is added here too.
        /// </summary>
        public void CopyItem(CarouselVideoListItem item, CarouselVideoListItem cloneItem)
        {
            try
            {
                if(item == null || cloneItem == null)
                {
                    return;
                }

                cloneItem.sVid = item.sVid;
                cloneItem.sVideoTitle = item.sVideoTitle;
                cloneItem.sVideoCover = item.sVideoCover;
                cloneItem.dPercent = item.dPercent;
                cloneItem.sVideoEnd = item.sVideoEnd;
                cloneItem.bIsPlaying = item.bIsPlaying;
                cloneItem.sVideoStart = item.sVideoStart;
                cloneItem.sIndex = item.sIndex;
                cloneItem.bIsChecked = item.bIsChecked;
                cloneItem.sVideoDuration = item.sVideoDuration;
                cloneItem.iTotalSecend = item.iTotalSecend;
                cloneItem.iCurPlaySecond = item.iCurPlaySecond;
                cloneItem.bIsInputIndex = item.bIsInputIndex;
                cloneItem.sRoomId = item.sRoomId;
            }
            catch(Exception ex)
            {
            }
        }

        DelegateCommand? _ChangeIndexUpLoad;

        /// <summary>
        /// Confirms a new order: joins every sVid of CarouselList in its current order with commas,
        /// so a queue a, b, c becomes "a,b,c", and sends it through UpdateCarouselList. Reorder
        /// mode is not left here; the delayed reload's Reset clears it.
        /// </summary>
        public DelegateCommand ChangeIndexUpLoad
        {
            get
            {
                return _ChangeIndexUpLoad ?? (_ChangeIndexUpLoad = new DelegateCommand(obj => 
                {
                    try
                    {
                        ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Order/Confirm");
                        String Vids = "";
                        for(int i = 0; i < CarouselList.Count; i++)
                        {
                            Vids += CarouselList[i].sVid;

                            // Comma only between items: with three items, commas follow indexes 0
                            // and 1 but not 2.
                            if(i < CarouselList.Count - 1)
                            {
                                Vids += ",";
                            }
                        }

                        UpdateCarouselList(Vids);
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        DelegateCommand? _MoveOutFromCarouselListCommand;

        /// <summary>
        /// Removes the checked items after confirmation. The removal is expressed as a new full
        /// queue: the sVids of all unchecked items are joined and sent through UpdateCarouselList,
        /// so with a checked and b, c unchecked the string sent is "b,c".
        /// </summary>
        public DelegateCommand MoveOutFromCarouselListCommand
        {
            get
            {
                return _MoveOutFromCarouselListCommand ?? (_MoveOutFromCarouselListCommand = new DelegateCommand(obj => 
                {
                    try
                    {
                        ClickEventReport("Anchor/HomePage/VideoManagement/Carousel/Delete");
                        MsgBoxOption opt = new MsgBoxOption()
                        {
                            MsgText = "移出轮播列表后，可以在【已发布】中重新添加，是否确认移除？",
                            Icon = IconType.Warn,
                            ParentWnd = mainWindow,
                            OkContent = "是",
                            CancelContent = "否",
                        };
                        opt.Act += (bRet) =>
                        {
                            try
                            {
                                if(mainWindow != null)
                                    mainWindow.Activate();

                                // Only Yes builds and sends the new queue; No just reactivates the
                                // window.
                                if(bRet)
                                {
                                    String Vids = "";
                                    for(int i = 0; i < CarouselList.Count; i++)
                                    {

                                        if(!CarouselList[i].bIsChecked)
                                        {
                                            Vids += CarouselList[i].sVid;
                                            if(i < CarouselList.Count - 1)
                                            {
                                                Vids += ",";
                                            }
                                        }
                                    }

                                    UpdateCarouselList(Vids);
                                }
                            }
                            catch(Exception ex)
                            {
                            }
                        };
                        MsgBoxService.ShowAsync(opt);
                    }
                    catch(Exception ex) { }
                }));
            }
        }

        DelegateCommand? _RandomProgrammeCommand;

        /// <summary>
        /// Asks the server to shuffle the carousel programme. The header gets a new UserId whose
        /// six fields are copied from the current user, uid carries the current user's id, and the
        /// answer goes to OnCallRandomProgrammeRsp.
        /// </summary>
        public DelegateCommand RandomProgrammeCommand
        {
            get
            {
                return _RandomProgrammeCommand ?? (_RandomProgrammeCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        RandomProgrammeReq req = new RandomProgrammeReq();
                        req.reqHeader = new VideoReqHeader();
                        ZENTERIX.UserId uid = new ZENTERIX.UserId();
                        ZENTERIX.UserId fuid = FXService.Instance.UserId();
                        uid.iTokenType = fuid.iTokenType;
                        uid.lUid = fuid.lUid;
                        uid.sCookie = fuid.sCookie;
                        uid.sGuid = fuid.sGuid;
                        uid.sZenteRixUA = fuid.sZenteRixUA;
                        uid.sToken = fuid.sToken;
                        req.reqHeader.userId = uid;//操作人
                        req.uid = FXService.Instance.UserId().lUid; //当前用户uid

                        TafReq t = new TafReq();
                        // Servant and function names select the handler on the server;
                        // RandomProgrammeRsp is the matching decoder in the callback.
                        t.reqPack = Wup.WupHelper.MakeupPacket<RandomProgrammeReq>(req, "ixraNiaUI", "randomProgramme");
                        t.OnCallRsp += OnCallRandomProgrammeRsp;
                        NetService.Instance.Req(t);
                        
                        // Logs only the uid, not the token fields copied into the header.
                        LogHelper.LogInfo($"req randomProgramme lUid={fuid.lUid}");
                    }
                    catch(Exception ex)
                    {
                        
                    }
                }));
            }
        }

        /// <summary>
        /// Handles the shuffle answer. A null response, packet or decoded object is logged and ends
        /// silently; code 0 triggers a quiet refetch of the queue without the loading indicator,
        /// and any other code shows errMsg in an error box.
        /// </summary>
        private void OnCallRandomProgrammeRsp(TafRsp? obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                {
                    LogHelper.LogError("req randomProgramme error!");
                    return;
                }
                RandomProgrammeRsp? rsp = Wup.WupHelper.PacketToResp<RandomProgrammeRsp>(obj.rspPack);

                if(rsp == null)
                {
                    LogHelper.LogError("rsp randomProgramme null!");
                    return;
                }

                if(rsp.code == 0)
                {
                    GetCarouselList(false);
                }
                else
                {
                    MsgBoxOption opt = new MsgBoxOption()
                    {
                        MsgText = rsp.errMsg,
                        ParentWnd = mainWindow,
                        CancelVisible = false,
                        Icon = IconType.Error
                    };
                    opt.Act += (bRet) =>
                    {
                        if(mainWindow != null)
                            mainWindow.Activate();
                    };
                    MsgBoxService.ShowAsync(opt);
                }
            }
            catch 
            {
                
            }
        }

        /// <summary>
        /// Sends a complete queue as a comma-separated sVid string; reordering and removal both
        /// call this with the full list to keep. Null is rejected. A toast confirms the click, the
        /// reply shows a toast or the server message, and either way the page reloads after one
        /// second.
        /// </summary>
        private void UpdateCarouselList(String Vids) //更新轮播列表
        {
            try
            {
                if(Vids == null)
                {
                    return;
                }

                eCarouselLoadingStatus = VideoListLoadingStatus.kLoading; //loading
                Helper.InvokeOnUIAsync(() => 
                {
                    try
                    {
                        ToastWnd toast = new ToastWnd();
                        toast.Owner = mainWindow;
                        toast.ShowToastWindow(1, sCaption: "请求已发送，请稍等");
                    }
                    catch(Exception ex)
                    {
                    }
                });
                VideoNetServiceImpl.Instance().UpdateCarouselList(Vids, (bool bIsSuccessd, string msg) =>
                {

                    try
                    {
                        if(bIsSuccessd)
                        {
                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    ToastWnd toast = new ToastWnd();
                                    toast.Owner = mainWindow;
                                    toast.ShowToastWindow(1, sCaption: "操作成功");
                                }

                                catch(Exception ex)
                                {
                                }
                            });
                        }
                        else
                        {
                            MsgBoxOption opt = new MsgBoxOption()
                            {
                                MsgText = msg,
                                ParentWnd = mainWindow,
                                CancelVisible = false,
                            };
                            opt.Act += (bRet) =>
                            {
                                if(mainWindow != null)
                                    mainWindow.Activate();
                            };
                            MsgBoxService.ShowAsync(opt);
                        }

                        // The reload also runs Reset, which is how reorder mode is left after a
                        // confirmed order or removal.
                        UpdateDataAfterOperate(1);//1秒后刷新正在播放列表
                    }
                    catch(Exception ex)
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called by the view when the user leaves reorder, selection or search. It refetches only
        /// if a refresh was deferred while editing and no edit state is still active; the flag is
        /// cleared first, so repeated calls fetch at most once per deferred refresh.
        /// </summary>
        public void UpdateListAfterOperateCancel()
        {
            try
            {
                if(!bIsChangingIndex && iSelectItemCount <= 0 && !bIsSearching && bIsNeedToUpdateList)
                {
                    bIsNeedToUpdateList = false;
                    GetCarouselList(false);
                }
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Clears every carousel edit state on the UI thread: snapshot, reorder and search flags,
        /// search results, selection count and the deferred-refresh flag. The work is queued, so
        /// the flags may still be set when this returns.
        /// </summary>
        private void Reset()
        {
            try
            {
                Helper.InvokeOnUIAsync(() => 
                {
                    try
                    {
                        OldCarouselList = new ObservableCollection<CarouselVideoListItem>();
                        bIsChangingIndex = false;
                        bIsSearching = false;
                        SearchResultList = new ObservableCollection<CarouselVideoListItem>();
                        iSelectItemCount = 0;
                        bIsNeedToUpdateList = false;
                    }
                    catch(Exception ex)
                    {

                    }
                });
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Sends a click statistic with an empty display name; empty or null names are dropped, and
        /// failures in the report call are swallowed.
        /// </summary>
        public void ClickEventReport(string eventStr)
        {
            try
            {
                if(string.IsNullOrEmpty(eventStr))
                {
                    return;
                }
                WelriTo.ReportEvent(eventStr, "");
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Shared by all carousel operations; its interval is rewritten on every
        /// UpdateDataAfterOperate call.
        /// </summary>
        private System.Timers.Timer? WaitToUpdateDataTimer;// 延时刷新
        public System.Timers.Timer? UpdateInfoTimer; //5分钟刷新轮播信息
        public System.Windows.Threading.DispatcherTimer? UpdateProgressBarTimer;// 更新进度条定时器，一秒更新一次
        /// <summary>
        /// Set by UpdateCarouselUI when it skips a replacement; cleared by
        /// UpdateListAfterOperateCancel and by Reset.
        /// </summary>
        public bool bIsNeedToUpdateList = false;//判断是否需要更新轮播列表,如果在编辑时刷新了列表，则失去了相关操作按钮，所以编辑时不能刷新
        #endregion

        #region 运营打点页面
        /// <summary>
        /// Category of the operations dot tab; it stays ptDot, the only value _GetVideoListByType
        /// accepts for that tab.
        /// </summary>
        public PageType eDotPageType
        {
            get => _eDotPageType;
            set => Set(nameof(eDotPageType), ref _eDotPageType, value);
        }
        /// <summary>
        /// Bound list of the dot tab; filled from any dot-tab fetch regardless of the page type
        /// passed.
        /// </summary>
        public ObservableCollection<VideoListItem> vDotList
        {
            get => _vDotList;
            set => Set(nameof(vDotList), ref _vDotList, value);
        }
        /// <summary>
        /// Tip bars start visible and are hidden only in memory by their close command, so a newly
        /// created instance shows them again.
        /// </summary>
        public bool bDotBarVisible
        {
            get => _bDotBarVisible;
            set => Set(nameof(bDotBarVisible), ref _bDotBarVisible, value);
        }

        private PageType _eDotPageType = PageType.ptDot;
        private ObservableCollection<VideoListItem> _vDotList = new ObservableCollection<VideoListItem>();
        private bool _bDotBarVisible = true;

        DelegateCommand? _DotBarCloseBtnCommand;
        /// <summary>
        /// Hides the dot tab's tip bar and reports the close event name that the tip bars in this
        /// class share.
        /// </summary>
        public DelegateCommand DotBarCloseBtnCommand
        {
            get
            {
                return _DotBarCloseBtnCommand ?? (_DotBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bDotBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        #endregion

        #region 审核中页面
        /// <summary>
        /// Category shown in the moderation tab; UpdatePageLayoutByUserPresenterState and
        /// NavRadioCommand overwrite it depending on presenter status.
        /// </summary>
        public PageType eModeratePageType
        {
            get => _eModeratePageType;
            set => Set(nameof(eModeratePageType), ref _eModeratePageType, value);
        }
        /// <summary>
        /// Tip-bar visibility per category of the moderation tab; each flag is cleared by its own
        /// close command below.
        /// </summary>
        public bool bModerateLiveVideoBarVisible
        {
            get => _bModerateLiveVideoBarVisible;
            set => Set(nameof(bModerateLiveVideoBarVisible), ref _bModerateLiveVideoBarVisible, value);
        }
        public bool bModerateFullVideoBarVisible
        {
            get => _bModerateFullVideoBarVisible;
            set => Set(nameof(bModerateFullVideoBarVisible), ref _bModerateFullVideoBarVisible, value);
        }
        public bool bModerateLocalUploadBarVisible
        {
            get => _bModerateLocalUploadBarVisible;
            set => Set(nameof(bModerateLocalUploadBarVisible), ref _bModerateLocalUploadBarVisible, value);
        }
        /// <summary>
        /// One bound collection per category; _RefreshVideoListByPageType replaces them whole and
        /// _GetVideoListByType hands them out for in-place removal.
        /// </summary>
        public ObservableCollection<VideoListItem> vModerateAllVideoList
        {
            get => _vModerateAllVideoList;
            set => Set(nameof(vModerateAllVideoList), ref _vModerateAllVideoList, value);
        }
        public ObservableCollection<VideoListItem> vModerateFullVideoList
        {
            get => _vModerateFullVideoList;
            set => Set(nameof(vModerateFullVideoList), ref _vModerateFullVideoList, value);
        }
        public ObservableCollection<VideoListItem> vModerateLiveVideoList
        {
            get => _vModerateLiveVideoList;
            set => Set(nameof(vModerateLiveVideoList), ref _vModerateLiveVideoList, value);
        }
        public ObservableCollection<VideoListItem> vModerateDotList
        {
            get => _vModerateDotList;
            set => Set(nameof(vModerateDotList), ref _vModerateDotList, value);
        }
        public ObservableCollection<VideoListItem> vModerateLocalUploadVideoList
        {
            get => _vModerateLocalUploadVideoList;
            set => Set(nameof(vModerateLocalUploadVideoList), ref _vModerateLocalUploadVideoList, value);
        }

        private PageType _eModeratePageType = PageType.ptAllVideo;
        private bool _bModerateLiveVideoBarVisible = true;
        private bool _bModerateFullVideoBarVisible = true;
        private bool _bModerateLocalUploadBarVisible = true;
        /// <summary>
        /// Maps names such as "ptLiveVideo" to PageType; the constructor fills five entries, so
        /// ptSearch is never a valid moderation key.
        /// </summary>
        private Dictionary<string, PageType> _vModerateNavPageTypeMap = new Dictionary<string, PageType>();
        private ObservableCollection<VideoListItem> _vModerateAllVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vModerateFullVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vModerateLiveVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vModerateDotList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vModerateLocalUploadVideoList = new ObservableCollection<VideoListItem>();

        private DelegateCommand? _ModerateNavRadioCommand;

        /// <summary>
        /// Switches the moderation sub-tab. The parameter's ToString is looked up in the map; an
        /// unknown name keeps the current sub-tab but still refetches and reports it. The fetch
        /// uses eNavViewType, so it targets the moderation status only while that tab is the
        /// current one.
        /// </summary>
        public DelegateCommand ModerateNavRadioCommand
        {
            get
            {
                return _ModerateNavRadioCommand ?? (_ModerateNavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var stype = obj.ToString();
                    if(_vModerateNavPageTypeMap.ContainsKey(stype))
                    {
                        eModeratePageType = _vModerateNavPageTypeMap[stype];
                    }
                    FetchFirstPageVideoList (eNavViewType, eModeratePageType);

                    string sEvent = "";
                    string sEName = "点击/主播侧/主界面/视频管理/审核中/子标签";
                    // Each category maps to its own event suffix 1 to 5; ptSearch matches no case
                    // and reports nothing.
                    switch (eModeratePageType)
                    {
                        case PageType.ptAllVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Auditing/1";
                            break;
                        case PageType.ptFullVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Auditing/2";
                            break;
                        case PageType.ptLiveVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Auditing/3";
                            break;
                        case PageType.ptDot:
                            sEvent = "Anchor/HomePage/VideoManagement/Auditing/4";
                            break;
                        case PageType.ptLocalUpload:
                            sEvent = "Anchor/HomePage/VideoManagement/Auditing/5";
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }
                }));
            }
        }

        DelegateCommand? _ModerateLiveVideoBarCloseBtnCommand;
        /// <summary>
        /// Hides the moderation tab's live-video tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand ModerateLiveVideoBarCloseBtnCommand
        {
            get
            {
                return _ModerateLiveVideoBarCloseBtnCommand ?? (_ModerateLiveVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bModerateLiveVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        DelegateCommand? _ModerateFullVideoBarCloseBtnCommand;
        /// <summary>
        /// Hides the moderation tab's full-video tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand ModerateFullVideoBarCloseBtnCommand
        {
            get
            {
                return _ModerateFullVideoBarCloseBtnCommand ?? (_ModerateFullVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bModerateFullVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        DelegateCommand? _ModerateLocalUploadBarCloseBtnCommand;
        /// <summary>
        /// Hides the moderation tab's local-upload tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand ModerateLocalUploadBarCloseBtnCommand
        {
            get
            {
                return _ModerateLocalUploadBarCloseBtnCommand ?? (_ModerateLocalUploadBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bModerateLocalUploadBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }
        #endregion

        #region 已发布页面
        /// <summary>
        /// Category shown in the published tab; the default is replaced by the presenter layout,
        /// and PublishedGotoUnpublishedViewCommand reads it to pick the unpublished category.
        /// </summary>
        public PageType ePublishedPageType
        {
            get => _ePublishedPageType;
            set => Set(nameof(ePublishedPageType), ref _ePublishedPageType, value);
        }
        public bool bPublishFullVideoBarVisible
        {
            get => _bPublishFullVideoBarVisible;
            set => Set(nameof(bPublishFullVideoBarVisible), ref _bPublishFullVideoBarVisible, value);
        }
        public bool bPublisLiveVideoBarVisible
        {
            get => _bPublisLiveVideoBarVisible;
            set => Set(nameof(bPublisLiveVideoBarVisible), ref _bPublisLiveVideoBarVisible, value);
        }
        public bool bPublisLocalUploadBarVisible
        {
            get => _bPublisLocalUploadBarVisible;
            set => Set(nameof(bPublisLocalUploadBarVisible), ref _bPublisLocalUploadBarVisible, value);
        }

        /// <summary>
        /// Per-category bound lists of the published tab, replaced whole after each fetch.
        /// </summary>
        public ObservableCollection<VideoListItem> vPublishedAllVideoList
        {
            get => _vPublishedAllVideoList;
            set => Set(nameof(vPublishedAllVideoList), ref _vPublishedAllVideoList, value);
        }
        public ObservableCollection<VideoListItem> vPublishedFullVideoList
        {
            get => _vPublishedFullVideoList;
            set => Set(nameof(vPublishedFullVideoList), ref _vPublishedFullVideoList, value);
        }
        public ObservableCollection<VideoListItem> vPublishedLiveVideoList
        {
            get => _vPublishedLiveVideoList;
            set => Set(nameof(vPublishedLiveVideoList), ref _vPublishedLiveVideoList, value);
        }
        public ObservableCollection<VideoListItem> vPublishedDotList
        {
            get => _vPublishedDotList;
            set => Set(nameof(vPublishedDotList), ref _vPublishedDotList, value);
        }
        public ObservableCollection<VideoListItem> vPublishedLocalUploadVideoList
        {
            get => _vPublishedLocalUploadVideoList;
            set => Set(nameof(vPublishedLocalUploadVideoList), ref _vPublishedLocalUploadVideoList, value);
        }
        /// <summary>
        /// Set from ReqUserCarouselAuth's callback and read by _RefreshVideoListByPageType;
        /// published lists loaded before the answer arrives show no carousel buttons until they are
        /// fetched again.
        /// </summary>
        public bool bHaveCarouselAuth //是否具有视频轮播权限
        {
            get => _bHaveCarouselAuth;
            set => Set(nameof(bHaveCarouselAuth), ref _bHaveCarouselAuth, value);
        }

        private PageType _ePublishedPageType = PageType.ptAllVideo;
        private bool _bPublishFullVideoBarVisible = true;
        private bool _bPublisLiveVideoBarVisible = true;
        private bool _bPublisLocalUploadBarVisible = true;
        /// <summary>
        /// Filled in the constructor with five entries, ptSearch excluded.
        /// </summary>
        private Dictionary<string, PageType> _vPublishedNavPageTypeMap = new Dictionary<string, PageType>();
        private ObservableCollection<VideoListItem> _vPublishedAllVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishedFullVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishedLiveVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishedDotList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishedLocalUploadVideoList = new ObservableCollection<VideoListItem>();
        private bool _bHaveCarouselAuth = false; //是否具有视频轮播权限

        private DelegateCommand? _PublishedNavRadioCommand;

        /// <summary>
        /// Switches the published sub-tab; same flow as ModerateNavRadioCommand, with the published
        /// event names.
        /// </summary>
        public DelegateCommand PublishedNavRadioCommand
        {
            get
            {
                return _PublishedNavRadioCommand ?? (_PublishedNavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var stype = obj.ToString();
                    if(_vPublishedNavPageTypeMap.ContainsKey(stype))
                    {
                        ePublishedPageType = _vPublishedNavPageTypeMap[stype];
                    }
                    FetchFirstPageVideoList(eNavViewType, ePublishedPageType);

                    string sEvent = "";
                    string sEName = "点击/主播侧/主界面/视频管理/已发布/子标签";
                    switch (ePublishedPageType)
                    {
                        case PageType.ptAllVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Published/1";
                            break;
                        case PageType.ptFullVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Published/2";
                            break;
                        case PageType.ptLiveVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Published/3";
                            break;
                        case PageType.ptDot:
                            sEvent = "Anchor/HomePage/VideoManagement/Published/4";
                            break;
                        case PageType.ptLocalUpload:
                            sEvent = "Anchor/HomePage/VideoManagement/Published/5";
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }
                }));
            }
        }

        DelegateCommand? _PublishedGotoUnpublishedViewCommand;
        /// <summary>
        /// Jumps from an empty published page to the unpublished tab. On the UI thread it checks
        /// the unpublished radio button, sets eNavViewType itself, then picks the unpublished
        /// category: local upload when the published page was local upload (no fetch, only the
        /// spinner cleared), otherwise live video, which is fetched.
        /// </summary>
        public DelegateCommand PublishedGotoUnpublishedViewCommand
        {
            get
            {
                return _PublishedGotoUnpublishedViewCommand ?? (_PublishedGotoUnpublishedViewCommand = new DelegateCommand(obj => 
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        //请求转到未发布页面
                        if (mainWindow != null)
                            mainWindow.UnpublishedNavRadioBtn.IsChecked = true;//切换
                        // Assigned here as well, so the fetch below runs against the unpublished
                        // status whatever the radio button's own handling does.
                        eNavViewType = NavViewType.nvtUnpublish;
                        if (ePublishedPageType == PageType.ptLocalUpload)
                        {
                            eUnpublishedPageType = PageType.ptLocalUpload;
                            // Local upload rows come from the in-memory upload list, so only the
                            // loading state is reset.
                            eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;

                            if (viewUnpublish != null)
                                viewUnpublish.UnpublishedLocalUploadUnderLineBtn.IsChecked = true;
                        }
                        else
                        {
                            // Every published category other than local upload lands on live
                            // video.
                            eUnpublishedPageType = PageType.ptLiveVideo;
                            FetchFirstPageVideoList(eNavViewType, eUnpublishedPageType);
                            if (viewUnpublish != null)
                                viewUnpublish.UnpublishedLiveVideoUnderLineBtn.IsChecked = true;
                        }
                    });
                }));
            }
        }

        DelegateCommand? _PublishedFullVideoBarCloseBtnCommand;
        /// <summary>
        /// Hides the published tab's full-video tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand PublishedFullVideoBarCloseBtnCommand
        {
            get
            {
                return _PublishedFullVideoBarCloseBtnCommand ?? (_PublishedFullVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bPublishFullVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close", "");
                }));
            }
        }

        DelegateCommand? _PublishedLiveVideoBarCloseBtnCommand;
        /// <summary>
        /// Hides the published tab's live-video tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand PublishedLiveVideoBarCloseBtnCommand
        {
            get
            {
                return _PublishedLiveVideoBarCloseBtnCommand ?? (_PublishedLiveVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bPublisLiveVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close", "");
                }));
            }
        }

        DelegateCommand? _PublishedLocalUploadBarCloseBtnCommand;
        /// <summary>
        /// Hides the published tab's local-upload tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand PublishedLocalUploadBarCloseBtnCommand
        {
            get
            {
                return _PublishedLocalUploadBarCloseBtnCommand ?? (_PublishedLocalUploadBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bPublisLocalUploadBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close", "");
                }));
            }
        }
        #endregion

        #region 视频列表发布失败页面
        /// <summary>
        /// Category shown in the failed-publish tab; set by the presenter layout and by
        /// NavRadioCommand for presenters.
        /// </summary>
        public PageType ePublishFailPageType
        {
            get => _ePublishFailPageType;
            set => Set(nameof(ePublishFailPageType), ref _ePublishFailPageType, value);
        }
        public bool bPublishFailFullVideoBarVisible
        {
            get => _bPublishFailFullVideoBarVisible;
            set => Set(nameof(bPublishFailFullVideoBarVisible), ref _bPublishFailFullVideoBarVisible, value);
        }
        public bool bPublishFailLiveVideoBarVisible
        {
            get => _bPublishFailLiveVideoBarVisible;
            set => Set(nameof(bPublishFailLiveVideoBarVisible), ref _bPublishFailLiveVideoBarVisible, value);
        }
        public bool bPublishFailLocalUploadBarVisible
        {
            get => _bPublishFailLocalUploadBarVisible;
            set => Set(nameof(bPublishFailLocalUploadBarVisible), ref _bPublishFailLocalUploadBarVisible, value);
        }
        /// <summary>
        /// Per-category bound lists of the failed-publish tab; rows are removed in place after an
        /// edit or delete.
        /// </summary>
        public ObservableCollection<VideoListItem> vPublishFailAllVideoList
        {
            get => _vPublishFailAllVideoList;
            set => Set(nameof(vPublishFailAllVideoList), ref _vPublishFailAllVideoList, value);
        }
        public ObservableCollection<VideoListItem> vPublishFailFullVideoList
        {
            get => _vPublishFailFullVideoList;
            set => Set(nameof(vPublishFailFullVideoList), ref _vPublishFailFullVideoList, value);
        }
        public ObservableCollection<VideoListItem> vPublishFailLiveVideoList
        {
            get => _vPublishFailLiveVideoList;
            set => Set(nameof(vPublishFailLiveVideoList), ref _vPublishFailLiveVideoList, value);
        }
        public ObservableCollection<VideoListItem> vPublishFailDotList
        {
            get => _vPublishFailDotList;
            set => Set(nameof(vPublishFailDotList), ref _vPublishFailDotList, value);
        }
        public ObservableCollection<VideoListItem> vPublishFailLocalUploadVideoList
        {
            get => _vPublishFailLocalUploadVideoList;
            set => Set(nameof(vPublishFailLocalUploadVideoList), ref _vPublishFailLocalUploadVideoList, value);
        }

        private PageType _ePublishFailPageType = PageType.ptAllVideo;
        private bool _bPublishFailFullVideoBarVisible = true;
        private bool _bPublishFailLiveVideoBarVisible = true;
        private bool _bPublishFailLocalUploadBarVisible = true;
        /// <summary>
        /// Filled in the constructor with five entries, ptSearch excluded.
        /// </summary>
        private Dictionary<string, PageType> _vPublishFailNavPageTypeMap = new Dictionary<string, PageType>();
        private ObservableCollection<VideoListItem> _vPublishFailAllVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishFailFullVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishFailLiveVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishFailDotList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vPublishFailLocalUploadVideoList = new ObservableCollection<VideoListItem>();

        private DelegateCommand? _PublishFailNavRadioCommand;

        /// <summary>
        /// Switches the failed-publish sub-tab; same flow as the moderation one, with the
        /// ReleaseFailure event names.
        /// </summary>
        public DelegateCommand PublishFailNavRadioCommand
        {
            get
            {
                return _PublishFailNavRadioCommand ?? (_PublishFailNavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var stype = obj.ToString();
                    if(_vPublishFailNavPageTypeMap.ContainsKey(stype))
                    {
                        ePublishFailPageType = _vPublishFailNavPageTypeMap[stype];
                    }
                    FetchFirstPageVideoList(eNavViewType, ePublishFailPageType);

                    string sEvent = "";
                    string sEName = "点击/主播侧/主界面/视频管理/发布失败/子标签";
                    switch (ePublishFailPageType)
                    {
                        case PageType.ptAllVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/1";
                            break;
                        case PageType.ptFullVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/2";
                            break;
                        case PageType.ptLiveVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/3";
                            break;
                        case PageType.ptDot:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/4";
                            break;
                        case PageType.ptLocalUpload:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/5";
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }
                }));
            }
        }

        DelegateCommand? _PublishFailFullVideoBarCloseBtnCommand;
        /// <summary>
        /// Hides the failed-publish tab's full-video tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand PublishFailFullVideoBarCloseBtnCommand
        {
            get
            {
                return _PublishFailFullVideoBarCloseBtnCommand ?? (_PublishFailFullVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bPublishFailFullVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        DelegateCommand? _PublishFailLiveVideoBarCloseBtnCommand;
        /// <summary>
        /// Hides the failed-publish tab's live-video tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand PublishFailLiveVideoBarCloseBtnCommand
        {
            get
            {
                return _PublishFailLiveVideoBarCloseBtnCommand ?? (_PublishFailLiveVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bPublishFailLiveVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        DelegateCommand? _PublishFailLocalUploadBarCloseBtnCommand;
        /// <summary>
        /// Hides the failed-publish tab's local-upload tip bar and reports the shared close event.
        /// </summary>
        public DelegateCommand PublishFailLocalUploadBarCloseBtnCommand
        {
            get
            {
                return _PublishFailLocalUploadBarCloseBtnCommand ?? (_PublishFailLocalUploadBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bPublishFailLocalUploadBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        /// <summary>
        /// 60-second timer that reloads publish history. Created in the constructor, started only
        /// when the upload history page is shown, and stopped by every publish-manager sub-page
        /// switch and top-level tab switch.
        /// </summary>
        private System.Timers.Timer refeshHistoryPublishListTimer;

        #endregion

        #region 发布管理页面
        /// <summary>
        /// Current publish-manager sub-page; starts on account management.
        /// </summary>
        public PublishManagerPageType ePublishMgrPageType
        {
            get => _ePublishMgrPageType;
            set => Set(nameof(ePublishMgrPageType), ref _ePublishMgrPageType, value);
        }

        /// <summary>
        /// Bound third-party accounts; replaced whole on the UI thread after each successful fetch.
        /// </summary>
        public ObservableCollection<RALVAZA.ThirdAuthBindInfo> vThirdPartyAccountList
        {
            get => _vThirdPartyAccountList;
            set => Set(nameof(vThirdPartyAccountList), ref _vThirdPartyAccountList, value);
        }

        public ObservableCollection<HistoryPublishItem> vHistoryPublishList
        {
            get => _vHistoryPublishList;
            set => Set(nameof(vHistoryPublishList), ref _vHistoryPublishList, value);
        }

        /// <summary>
        /// Set to true after the first successful account fetch and never cleared in this class.
        /// </summary>
        public bool bHasFetchThirdAccountList = false;
        #endregion

        #region 发布管理页面
        private PublishManagerPageType _ePublishMgrPageType = PublishManagerPageType.kAccountMgr;
        /// <summary>
        /// Filled in the constructor with both sub-page names.
        /// </summary>
        private Dictionary<string, PublishManagerPageType> _vPublishMgrNavPageTypeMap = new Dictionary<string, PublishManagerPageType>();

        private ObservableCollection<RALVAZA.ThirdAuthBindInfo> _vThirdPartyAccountList = new ObservableCollection<RALVAZA.ThirdAuthBindInfo>();
        private ObservableCollection<HistoryPublishItem> _vHistoryPublishList = new ObservableCollection<HistoryPublishItem>();

        private DelegateCommand? _PublishMgrNavRadioCommand;

        /// <summary>
        /// Switches the publish-manager sub-page. The history timer is stopped first so it runs
        /// only while the history page is shown: the account page fetches bound accounts, the
        /// history page fetches history and restarts the 60-second timer. An unknown name keeps the
        /// current sub-page and reloads it.
        /// </summary>
        public DelegateCommand PublishMgrNavRadioCommand
        {
            get
            {
                return _PublishMgrNavRadioCommand ?? (_PublishMgrNavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var stype = obj.ToString();
                    if(_vPublishMgrNavPageTypeMap.ContainsKey(stype))
                    {
                        ePublishMgrPageType = _vPublishMgrNavPageTypeMap[stype];
                    }

                    string sEvent = "";
                    refeshHistoryPublishListTimer.Stop();
                    if(ePublishMgrPageType == PublishManagerPageType.kAccountMgr)
                    {
                        GetThirdPartyBindAccountList(null);
                        sEvent = "Anchor/HomePage/VideoManagement/Account";
                    }
                    else if(ePublishMgrPageType == PublishManagerPageType.kUploadHistory)
                    {
                        GetPublishHistoryList();
                        refeshHistoryPublishListTimer.Start();
                        sEvent = "Anchor/HomePage/VideoManagement/Upload";
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, "");
                    }
                }));
            }
        }

        DelegateCommand? _UnBindThirdPartyAccountCommand;

        /// <summary>
        /// Unbinds a third-party account after a modal confirmation window. Only a
        /// ThirdAuthBindInfo parameter is accepted; the request carries the signed common header,
        /// the login token, and the account's openid and openType. The click is reported once the
        /// request is sent, before the result is known.
        /// </summary>
        public DelegateCommand UnBindThirdPartyAccountCommand
        {
            get
            {
                return _UnBindThirdPartyAccountCommand ?? (_UnBindThirdPartyAccountCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        if(obj == null)
                        {
                            return;
                        }
                        RALVAZA.ThirdAuthBindInfo? item = obj as RALVAZA.ThirdAuthBindInfo;
                        if(item == null)
                        {
                            return;
                        }
                        UnbindAccountConfirmWnd wnd = new UnbindAccountConfirmWnd(item);
                        wnd.Owner = mainWindow;
                        wnd.ShowDialog();
                        // ShowDialog blocks until the window closes; only bIsOk true continues to
                        // the request.
                        if(wnd.bIsOk == false)
                        {
                            return;
                        }

                        RALVAZA.ThirdAuthUnBindReq req = new RALVAZA.ThirdAuthUnBindReq();
                        req.header = GenerateThirdAuthCommonHeader();
                        req.uid = FXService.Instance.UserId().lUid;
                        req.loginStateData = GenerateLoginState();
                        req.openId = item.openid;
                        req.openType = item.openType;
                        TafReq t = new TafReq();
                        t.reqPack = Wup.WupHelper.MakeupPacket<RALVAZA.ThirdAuthUnBindReq>(req, "userinfoui", "thirdAuthUnBind");
                        t.OnCallRsp += OnUnBindAccountFinish;
                        BelvaTra.Net.NetService.Instance.Req(t);
                        WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Account/Delete", "");
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Handles the unbind answer: returnCode 0 refetches the account list so the row
        /// disappears; every other outcome is silent.
        /// </summary>
        private void OnUnBindAccountFinish(TafRsp? obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                {
                    return;
                }
                RALVAZA.ThirdAuthUnBindRsp? rsp = Wup.WupHelper.PacketToResp<RALVAZA.ThirdAuthUnBindRsp>(obj.rspPack);
                if(rsp == null)
                {
                    return;
                }

                if(rsp.header != null && rsp.header.returnCode == 0)
                {
                    GetThirdPartyBindAccountList(null);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fetches the current user's bound accounts. The optional callback travels in reqContext
        /// and is called with true after the list is replaced, or false when the answer is
        /// unusable; null means no callback.
        /// </summary>
        public void GetThirdPartyBindAccountList(Action<bool>? actCallBack)
        {
            try
            {
                RALVAZA.ThirdAuthBindListReq req = new RALVAZA.ThirdAuthBindListReq();
                req.header = GenerateThirdAuthCommonHeader();
                req.uid = FXService.Instance.UserId().lUid;
                req.loginStateData = GenerateLoginState();
                TafReq t = new TafReq();
                t.reqPack = Wup.WupHelper.MakeupPacket<RALVAZA.ThirdAuthBindListReq>(req, "userinfoui", "getThirdAuthBindList");
                t.reqContext = actCallBack;
                t.OnCallRsp += OnGetThirdPartyAccountListFinish;
                BelvaTra.Net.NetService.Instance.Req(t);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the account list. An undecodable response or a non-zero returnCode reports
        /// false; success drops null entries, then assigns the list, sets bHasFetchThirdAccountList
        /// and reports true on the UI thread. A null response or packet returns before the callback
        /// is read, so the caller hears nothing.
        /// </summary>
        private void OnGetThirdPartyAccountListFinish(TafRsp? obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                {
                    return;
                }
                Action<bool>? actCallBack = obj.reqContext as Action<bool>;
                RALVAZA.ThirdAuthBindListRsp? rsp = Wup.WupHelper.PacketToResp<RALVAZA.ThirdAuthBindListRsp>(obj.rspPack);
                if(rsp == null)
                {
                    actCallBack?.Invoke(false);
                    return;
                }
                if(rsp.header != null && rsp.header.returnCode == 0)
                {
                    List<RALVAZA.ThirdAuthBindInfo>? bindList = rsp.thirdAuthBindInfoList;
                    ObservableCollection<RALVAZA.ThirdAuthBindInfo> tempList = new ObservableCollection<RALVAZA.ThirdAuthBindInfo>();
                    // A null or empty list still replaces the bound list, which then shows no
                    // accounts.
                    if(bindList != null && bindList.Count > 0)
                    {
                        foreach(var e in bindList)
                        {
                            if(e != null)
                            {
                                tempList.Add(e);
                            }
                        }
                    }
                    Helper.InvokeOnUIAsync(() => 
                    {
                        try 
                        {
                            vThirdPartyAccountList = tempList;
                            bHasFetchThirdAccountList = true;
                            actCallBack?.Invoke(true);
                        }
                        catch(Exception ex)
                        {

                        }
                    });
                }
                else
                {
                    actCallBack?.Invoke(false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests publish history; the answer is handled by OnGetPublishHistoryListFinish.
        /// </summary>
        private void GetPublishHistoryList()
        {
            try
            {
                VideoNetServiceImpl.Instance().FetchHistoryPublishList((bool bIsSuccess, object objCallback) =>
                {
                    OnGetPublishHistoryListFinish(bIsSuccess, objCallback);
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prepares publish history off the UI thread and then binds it. Failure, null or a
        /// response of another type keeps the current list. Each entry gets its display time, and
        /// platform rows get separator flags by position: three rows give false, true, true.
        /// </summary>
        private void OnGetPublishHistoryListFinish(bool bIsSuccess, object objCallback)
        {
            ObservableCollection<HistoryPublishItem>? vTempList;
            try
            {
                if(bIsSuccess == false)
                {
                    return;
                }

                if(objCallback == null)
                {
                    return;
                }

                vTempList = objCallback as ObservableCollection<HistoryPublishItem>;
                if(vTempList == null)
                {
                    return;
                }

                foreach(var e in vTempList)
                {
                    e.sShowTime = GetUploadShowTime(e.dtEditTime);

                    for(int i = 0; i < e.vThirdAuthPlatformPublishList.Count; ++i)
                    {
                        e.vThirdAuthPlatformPublishList[i].bShowUperline = (i > 0);
                    }
                }

                Helper.InvokeOnUIAsync(() => 
                {
                    try 
                    {
                        vHistoryPublishList = vTempList;
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts binding an account on the given platform by asking for an authorization URL. The
        /// state string names the platform, app id, terminal and uid, and eType rides in reqContext
        /// for the callback.
        /// </summary>
        public void DoThirdPartyAccountLogin(ThirdPartyAccountType eType)
        {
            try
            {
                RALVAZA.ThirdAuthGetAuthUrlReq req = new RALVAZA.ThirdAuthGetAuthUrlReq();
                req.header = GenerateThirdAuthCommonHeader();
                req.state = GetThirdPartyStateString(eType);
                req.loginStateData = GenerateLoginState();
                TafReq t = new TafReq();
                t.reqPack = Wup.WupHelper.MakeupPacket<RALVAZA.ThirdAuthGetAuthUrlReq>(req, "userinfoui", "getThirdAuthGetAuthUrl");
                t.reqContext = eType;
                t.OnCallRsp += OnRequestThirdPartyAuthUrlFinish;
                BelvaTra.Net.NetService.Instance.Req(t);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the bind window when an authorization URL comes back. A non-zero returnCode, a
        /// null header or an empty URL ends silently. The window is modal and created on the UI
        /// thread with the platform taken back from reqContext; a successful bind refetches the
        /// account list.
        /// </summary>
        private void OnRequestThirdPartyAuthUrlFinish(TafRsp? obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                {
                    return;
                }
                RALVAZA.ThirdAuthGetAuthUrlRsp? rsp = Wup.WupHelper.PacketToResp<RALVAZA.ThirdAuthGetAuthUrlRsp>(obj.rspPack);
                if(rsp == null)
                {
                    return;
                }
                if(rsp.header != null && rsp.header.returnCode == 0)
                {
                    string sUrl = rsp.authUrl;
                    if(sUrl.Length > 0)
                    {
                        Helper.InvokeOnUIAsync(() => 
                        {
                            try 
                            {
                                ThirdPartyAccountType eType = (ThirdPartyAccountType)obj.reqContext;
                                ThirdPartyAccountBindWnd wnd = new ThirdPartyAccountBindWnd(sUrl, eType);
                                wnd.Owner = mainWindow;
                                wnd.ShowDialog();
                                if(wnd.bBindAccountSuccess)
                                {
                                    GetThirdPartyBindAccountList(null);
                                }
                            }
                            catch
                            {
                            }
                        });
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the login-state block used by the third-party requests: type 1 with the current
        /// user's uid, token and token type. If reading the user throws, the partly filled object
        /// is still returned.
        /// </summary>
        private RALVAZA.AuthLoginStateData GenerateLoginState()
        {
            RALVAZA.AuthLoginStateData state = new RALVAZA.AuthLoginStateData();
            try
            {
                state.loginStateType = 1;
                state.appBizToken = new RALVAZA.AppBizToken();
                state.appBizToken.uid = FXService.Instance.UserId().lUid;
                state.appBizToken.sToken = FXService.Instance.UserId().sToken;
                state.appBizToken.etokenType = FXService.Instance.UserId().iTokenType;
            }
            catch
            {
            }
            return state;
        }

        /// <summary>
        /// Builds the common header for third-party requests. appSign is the MD5 of app id, version
        /// and key concatenated in that order, written as lowercase hex and cut to its first 8
        /// characters; the key itself is not placed in the header. If hashing throws, the header is
        /// returned without a signature.
        /// </summary>
        private RALVAZA.CommRequestHeader GenerateThirdAuthCommonHeader()
        {
            RALVAZA.CommRequestHeader header = new RALVAZA.CommRequestHeader();
            try
            {
                header.appid = kThirdPartyAuthAppId;
                header.appVer = kThirdPartyAuthAppVersion;
                string sAppSignSeqString = kThirdPartyAuthAppId +
                                        kThirdPartyAuthAppVersion +
                                        kThirdPartyAuthAppKey;
                // The string is encoded with Encoding.Default before hashing; for plain ASCII text
                // that gives the same bytes on any system, so the signature depends only on the
                // three values.
                byte[] btsAppSign = MD5.Create().ComputeHash(Encoding.Default.GetBytes(sAppSignSeqString));
                string sAppSign = _ByteArrayToHexString(btsAppSign);
                // MD5 yields 16 bytes, i.e. 32 hex characters; only the first 8 are kept, so a
                // digest starting 0a1b2c3d... gives "0a1b2c3d".
                if(sAppSign.Length > 8)
                {
                    sAppSign = sAppSign.Substring(0, 8);
                }
                // _ByteArrayToHexString already writes lowercase digits; this keeps the signature
                // lowercase regardless of how it was produced.
                sAppSign = sAppSign.ToLower();
                header.appSign = sAppSign;
            }
            catch
            {

            }
            return header;
        }

        /// <summary>
        /// Two lowercase hex digits per byte: { 0x0A, 0xFF } becomes "0aff". An exception, such as
        /// from a null array, returns "".
        /// </summary>
        private string _ByteArrayToHexString(byte[] data)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                for(int i = 0; i < data.Length; i++)
                {
                    sb.Append(data[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch(Exception ex) { }
            return "";
        }

        /// <summary>
        /// Builds the state text by hand as a JSON object with one field per CRLF-separated line: a
        /// type code chosen from the platform, the app id, the terminal "pc" and the uid. A
        /// platform outside the switch leaves the type empty.
        /// </summary>
        private string GetThirdPartyStateString(ThirdPartyAccountType eType)
        {
            string sString = "";
            try
            {
                sString += "{\r\n";
                string sType = "";
                switch(eType)
                {
                    case ThirdPartyAccountType.kTencentAccount:
                        sType = "qie";
                        break;
                    case ThirdPartyAccountType.kWeiBo:
                        sType = "wb";
                        break;
                }
                sString += "\"type\":\"" + sType + "\",\r\n";
                sString += "\"appid\":\"" + kThirdPartyAuthAppId + "\",\r\n";
                sString += "\"terminal\":\"pc\",\r\n";
                // uid is written without quotes, so it is a JSON number rather than a string, e.g.
                // "uid":12345.
                sString += "\"uid\":" + FXService.Instance.UserId().lUid.ToString() + "\r\n";
                sString += "}\r\n";
            }
            catch
            {
            }
            return sString;
        }

        /// <summary>
        /// Relative display time for a history entry. A different calendar year gives the full
        /// date; under 3 minutes gives the just-now text; otherwise the day-of-year difference
        /// decides: more than 2 gives month-day and time, 2 or 1 give day-before-yesterday or
        /// yesterday with the time, and the same day gives minutes or whole hours. Example: now
        /// 14:30, edited 12:05 the same day, 145 minutes, shows 2 hours ago.
        /// </summary>
        private string GetUploadShowTime(DateTime dtTime)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                // Checked first so dates across New Year never reach the day-of-year subtraction:
                // edited on Dec 31 and viewed on Jan 1 shows the full date.
                if(dtNow.Year != dtTime.Year) //跨年显示
                {
                    return dtTime.ToString("yyyy-MM-dd HH:mm");
                }

                TimeSpan ts = DateTime.Now - dtTime;
                // A time in the future gives a negative span and also lands here, so it shows as
                // just now.
                if(ts.TotalMinutes < 3.0) //3分钟以内显示刚刚
                {
                    return "刚刚";
                }

                int iDayDiff = dtNow.DayOfYear - dtTime.DayOfYear;
                if(iDayDiff > 2) //今年内2以上直接显示08-12
                {
                    return dtTime.ToString("MM-dd HH:mm");
                }

                if(iDayDiff == 2) //前天
                {
                    // The Chinese characters in these format strings are not format specifiers, so
                    // ToString copies them literally before the time.
                    return dtTime.ToString("前天 HH:mm");
                }

                if(iDayDiff == 1) //昨天
                {
                    return dtTime.ToString("昨天 HH:mm");
                }

                int iMinutesDiff = (int)ts.TotalMinutes;
                if(iMinutesDiff < 60) //不足1小时
                {
                    // Same day and under an hour: 45 minutes gives the count 45 followed by the
                    // minutes-ago text.
                    return iMinutesDiff.ToString() + "分钟前";
                }

                // Truncates: 119 minutes gives 1 hour.
                return ((int)ts.TotalHours).ToString() + "小时前";
            }
            catch
            {
            }
            // Reached only when formatting throws.
            return "未知";
        }

        /// <summary>
        /// App id and version are sent in the header and the state string; the key only enters the
        /// signature hash.
        /// </summary>
        private static String kThirdPartyAuthAppId = "YOUR_APP_ID";
        private static String kThirdPartyAuthAppKey = "YOUR_APP_KEY";
        private static String kThirdPartyAuthAppVersion = "1.0";

        #endregion


        #region 未发布页面
        /// <summary>
        /// Current local-upload sub-page of the unpublished tab.
        /// </summary>
        public UnpublishedLocalUploadPageType eUnpublishedLocalUploadPageType
        {
            get => _eUnpublishedLocalUploadPageType;
            set => Set(nameof(eUnpublishedLocalUploadPageType), ref _eUnpublishedLocalUploadPageType, value);
        }

        /// <summary>
        /// Files uploading in this session. Rows are added by _AddNewUploadFile and removed on the
        /// UI thread by _RemoveItemFromUnpublishLocalUploadList when an upload finishes, fails to
        /// start with a known code, is deleted, or the user is blocklisted.
        /// </summary>
        public ObservableCollection<LocalUploadItem> vUnpublishedUploadingList
        {
            get => _vUnpublishedUploadingList;
            set => Set(nameof(vUnpublishedUploadingList), ref _vUnpublishedUploadingList, value);
        }
        /// <summary>
        /// True while the uploading list is empty; cleared when a file is added and set again when
        /// the last row is removed.
        /// </summary>
        public bool bUnpublishUploadingEmptyPageVisible
        {
            get => _bUnpublishUploadingEmptyPageVisible;
            set => Set(nameof(bUnpublishUploadingEmptyPageVisible), ref _bUnpublishUploadingEmptyPageVisible, value);
        }
        /// <summary>
        /// Red dot on the upload-finished sub-tab; raised when an upload of an unedited file
        /// finishes and cleared when that sub-tab is opened.
        /// </summary>
        public bool bUnpublishUploadingFinishRedPointVisible
        {
            get => _bUnpublishUploadingFinishRedPointVisible;
            set => Set(nameof(bUnpublishUploadingFinishRedPointVisible), ref _bUnpublishUploadingFinishRedPointVisible, value);
        }

        private UnpublishedLocalUploadPageType _eUnpublishedLocalUploadPageType = UnpublishedLocalUploadPageType.kUploading;
        /// <summary>
        /// Filled by InitForUnPublishLocalUpload.
        /// </summary>
        private Dictionary<string, UnpublishedLocalUploadPageType> _vUnpublishedLocalUploadNavPageTypeMap = new Dictionary<string, UnpublishedLocalUploadPageType>();
        private ObservableCollection<LocalUploadItem> _vUnpublishedUploadingList = new ObservableCollection<LocalUploadItem>();
        private bool _bUnpublishUploadingEmptyPageVisible = true;
        private bool _bUnpublishUploadingFinishRedPointVisible = false;

        /// <summary>
        /// Kept in a field so UnregisterAction can detach the exact delegate that was subscribed.
        /// </summary>
        Action<object>? _FileUploadNotifyAction;

        /// <summary>
        /// View and control references set from outside; each use below checks for null first, and
        /// mainWindow is cleared on logout.
        /// </summary>
        public UnpublishedView? viewUnpublish;
        public VideoManagerWnd? mainWindow;
        public UiRadioButton? unpublishLocalUploadingRadioBtn;
        public UiRadioButton? unpublishLocalUploadFinishRadioBtn;

        private DelegateCommand? _UnpublishedLocalUploadNavRadioCommand;

        /// <summary>
        /// Switches between uploading and upload-finished. The uploading page is the in-memory list
        /// and needs no request; any other sub-page fetches the unpublished local-upload list and
        /// clears the red dot.
        /// </summary>
        public DelegateCommand UnpublishedLocalUploadNavRadioCommand
        {
            get
            {
                return _UnpublishedLocalUploadNavRadioCommand ?? (_UnpublishedLocalUploadNavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var stype = obj.ToString();
                    if(_vUnpublishedLocalUploadNavPageTypeMap.ContainsKey(stype))
                    {
                        eUnpublishedLocalUploadPageType = _vUnpublishedLocalUploadNavPageTypeMap[stype];
                    }

                    if(eUnpublishedLocalUploadPageType != UnpublishedLocalUploadPageType.kUploading)
                    {
                        // Uses eNavViewType and eUnpublishedPageType as they stand, so the fetch
                        // targets local upload only while that category is current.
                        FetchFirstPageVideoList(eNavViewType, eUnpublishedPageType);
                        bUnpublishUploadingFinishRedPointVisible = false;
                    }

                    string sEvent = "";
                    string sEName = "";
                    switch(eUnpublishedLocalUploadPageType)
                    {
                        case UnpublishedLocalUploadPageType.kUploading:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/5/Uploading";
                            sEName = "点击/主播侧/主界面/视频管理/未发布/本地上传/正在上传";
                            break;
                        case UnpublishedLocalUploadPageType.kUploadFinish:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/5/complete";
                            sEName = "点击/主播侧/主界面/视频管理/未发布/本地上传/上传成功";
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }
                }));
            }
        }

        DelegateCommand? _UnpublishedStopUploadCommand;

        /// <summary>
        /// Pauses one upload. The row is marked paused first, then the upload manager is told to
        /// stop the task identified by the file path.
        /// </summary>
        public DelegateCommand UnpublishedStopUploadCommand
        {
            get
            {
                return _UnpublishedStopUploadCommand ?? (_UnpublishedStopUploadCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        LocalUploadItem? item = obj as LocalUploadItem;
                        if(item == null)
                            return;
                        //使用当前文件路径作为进度回调上下文
                        item.bIsUploading = false;
                        item.sUploadStausText = "暂停中";
                        FileUploadManagerImpl.Instance().StopUploadFile(item.sFilePath);

                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        DelegateCommand? _UnpublishedContinueUploadCommand;

        /// <summary>
        /// Resumes a paused upload by file path after marking the row as uploading again.
        /// </summary>
        public DelegateCommand UnpublishedContinueUploadCommand
        {
            get
            {
                return _UnpublishedContinueUploadCommand ?? (_UnpublishedContinueUploadCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        LocalUploadItem? item = obj as LocalUploadItem;
                        if(item == null)
                            return;

                        //使用当前文件路径作为进度回调上下文
                        item.bIsUploading = true;
                        item.sUploadStausText = "开始上传";
                        FileUploadManagerImpl.Instance().ContinueUploadFile(item.sFilePath);
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        DelegateCommand? _UnpublishedNewUploadFileCommand;

        /// <summary>
        /// Picks new files and, if any were queued, jumps to unpublished, local upload, uploading:
        /// state is set at once and the radio buttons are checked on the UI thread. The parameter
        /// only selects the statistic: "0" and "1" name two entry points, and any other value or
        /// null reports nothing.
        /// </summary>
        public DelegateCommand UnpublishedNewUploadFileCommand
        {
            get
            {
                return _UnpublishedNewUploadFileCommand ?? (_UnpublishedNewUploadFileCommand = new DelegateCommand(obj =>
                {
                    if(_AddNewUploadFile())
                    {
                        eNavViewType = NavViewType.nvtUnpublish;
                        eUnpublishedPageType = PageType.ptLocalUpload;
                        eUnpublishedLocalUploadPageType = UnpublishedLocalUploadPageType.kUploading;
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                        Helper.InvokeOnUIAsync(() =>
                        {
                            if(viewUnpublish != null)
                                viewUnpublish.UnpublishedLocalUploadUnderLineBtn.IsChecked = true;
                            if (unpublishLocalUploadingRadioBtn != null)
                                unpublishLocalUploadingRadioBtn.IsChecked = true;
                        });
                    }

                    // Checked after the upload step, so a null parameter still allows adding
                    // files.
                    if(obj == null) return;

                    var sType = obj.ToString();
                    string sEevent = "";
                    string sEname = "";
                    if(sType == "0") 
                    {
                        sEevent = "Anchor/HomePage/VideoManagement/Unpublished/5/upload-2";
                        sEname = "点击/主播侧/主界面/视频管理/未发布/本地上传/上传-2";
                    }
                    else if(sType == "1")
                    {
                        sEevent = "Anchor/HomePage/VideoManagement/Unpublished/5/upload-1";
                        sEname = "点击/主播侧/主界面/视频管理/未发布/本地上传/上传-1";
                    }

                    if(sEevent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEevent, sEname);
                    }
                }));
            }
        }

        DelegateCommand? _IxraNiaUploadProtocolCommand;
        /// <summary>
        /// Opens the upload agreement page in the default browser through the shell; failures are
        /// swallowed.
        /// </summary>
        public DelegateCommand IxraNiaUploadProtocolCommand
        {
            get
            {
                return _IxraNiaUploadProtocolCommand ?? (_IxraNiaUploadProtocolCommand = new DelegateCommand(obj => 
                {
                    try
                    {
                         Process.Start(new ProcessStartInfo
                        {
                            FileName = "https://video.streamsite.example/index.php?r=default/agreement",
                            UseShellExecute = true
                        });
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        DelegateCommand? _LiveVideoSettingCommand;
        /// <summary>
        /// Opens a help page in the default browser through the shell; failures are swallowed.
        /// </summary>
        public DelegateCommand LiveVideoSettingCommand
        {
            get
            {
                return _LiveVideoSettingCommand ?? (_LiveVideoSettingCommand = new DelegateCommand(obj => 
                {
                    try
                    {
                         Process.Start(new ProcessStartInfo
                        {
                            FileName = "https://help.streamsite.example/409",
                            UseShellExecute = true
                        });
                    }
                    catch(Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Shows a multi-select dialog for video files and queues every chosen file. Each row's
        /// title is the file name without its last extension: "my.clip.mp4" becomes "my.clip",
        /// while ".mp4" keeps its dot because only positions above 0 are cut. The row is added to
        /// the uploading list and passed as the upload context, so notifications refer back to it.
        /// Returns true when at least one file was queued.
        /// </summary>
        private bool _AddNewUploadFile()
        {
            bool bAddNew = false;
            try
            {
                OpenFileDialog mOpenDialog = new OpenFileDialog();
                mOpenDialog.RestoreDirectory = true;
                mOpenDialog.Multiselect = true;
                mOpenDialog.Filter = "Video Files|*.flv;*.avi;*.rm;*.rmvb;*.wmv;*.mpg;*.mpeg;*.mp4;*.3gp;*.mov;*.mkv;*.ts";
                if(mOpenDialog.ShowDialog ().Value)
                {
                    foreach(string cFile in mOpenDialog.FileNames)
                    {
                        LocalUploadItem item = new LocalUploadItem();
                        string sName = new System.IO.FileInfo(cFile).Name;
                        int fi = sName.LastIndexOf(".");
                        if(fi > 0)
                        {
                            sName = sName.Remove(fi);
                        }
                        item.sTitleName = sName;
                        item.sFilePath = cFile;
                        // Added before the upload starts, so a notification arriving right away
                        // already finds the row to remove.
                        vUnpublishedUploadingList.Add(item);

                        FileUploadManagerImpl.Instance().UploadFile(cFile, item);
                        bAddNew = true;
                        if(bUnpublishUploadingEmptyPageVisible)
                            bUnpublishUploadingEmptyPageVisible = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // An exception is reported as an upload indicator with its message; files queued
                // before it stay queued, and the return value reflects them.
                ZenterixReportHelper.videoUploadIndicator(0, BrasaVia.VideoUploadStep.kAddNewUploadFile, -1, "", -1, ex.Message.ToString(), "v_zenterix_pc_upload_indicator");
            }
            return bAddNew;
        }

        DelegateCommand? _UnpublishedDeleteUploadFileCommand;

        /// <summary>
        /// Deletes one upload after confirmation. The upload manager deletes the task by file path;
        /// success removes the row, failure marks it not uploading and shows the error text, or a
        /// generic delete-failed text when none is given.
        /// </summary>
        public DelegateCommand UnpublishedDeleteUploadFileCommand
        {
            get
            {
                return _UnpublishedDeleteUploadFileCommand ?? (_UnpublishedDeleteUploadFileCommand = new DelegateCommand(obj =>
                {
                    if(obj == null) return;

                    LocalUploadItem? item = obj as LocalUploadItem;
                    if(item == null)
                        return;

                    WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Unpublished/Delete", "点击/主播侧/主界面/视频管理/未发布/删除");
                    MsgBoxOption opt = new MsgBoxOption()
                    {
                        MsgText = "是否删除？",
                        OkContent = "是",
                        CancelContent = "否",
                        Icon = IconType.Warn,
                        ParentWnd = mainWindow
                    };
                    opt.Act += (bRet) =>
                    {
                        if(bRet)
                        {
                            FileUploadManagerImpl.Instance().DeleteUploadFile(item.sFilePath, (bool bIsSuccessed, string sErrMsg) =>
                            {
                                if(bIsSuccessed)
                                {
                                    _RemoveItemFromUnpublishLocalUploadList(item);
                                }
                                else
                                {
                                    item.bIsUploading = false;
                                    item.sUploadStausText = (string.IsNullOrEmpty(sErrMsg)) ? "删除失败！" : sErrMsg;
                                }
                            });
                        }
                    };
                    MsgBoxService.ShowAsync(opt);
                }));
            }
        }

        DelegateCommand? _UnpublishedEditUploadFileCommand;

        /// <summary>
        /// Edits the metadata of an uploading file in the modal manuscript window, seeded from the
        /// row. After a successful edit the row is refreshed from the server by sVid and marked
        /// bIsHasEdited, and the user is told the video goes to moderation automatically once the
        /// upload finishes.
        /// </summary>
        public DelegateCommand UnpublishedEditUploadFileCommand
        {
            get
            {
                return _UnpublishedEditUploadFileCommand ?? (_UnpublishedEditUploadFileCommand = new DelegateCommand(obj =>
                {
                    if(obj == null) 
                        return;
                    LocalUploadItem? item = obj as LocalUploadItem;
                    if(item == null)
                        return;
                    WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Unpublished/Edit", "点击/主播侧/主界面/视频管理/未发布/编辑并发布");

                    ManuScriptEditWindow wnd = new ManuScriptEditWindow(
                        new ManuScriptInfo()
                        {
                            sVid = item.sVid,
                            sTitle = item.sTitleName,
                            sClipId = item.sClipId,
                            sCoverPath = item.sVideoIconUrl,
                            sChannelId = item.sVideoChannelId,
                            sLabels = item.sLabelName,
                            sDescription = item.sVideoDescription,
                            eSourceType = item.eSourceType,
                            sFromUrl = item.sFromUrl,
                        }
                        );
                    wnd.Owner = mainWindow;
                    wnd.ShowDialog();
                    if(wnd.bEditResult) //编辑成功
                    {
                       //更新上传列表项，编辑后标题可能修改了
                        VideoNetServiceImpl.Instance().GetVideoInfoByVid(item.sVid, (bool bIsSuccessed, object actObj) => 
                        {
                            if(bIsSuccessed)
                            {
                                VideoListItem? videoListItem = actObj as VideoListItem;
                                if(videoListItem == null)
                                    return;

                                // bIsHasEdited stops the red dot when this upload finishes and is
                                // passed inverted to the finish alarm window.
                                item.bIsHasEdited = true;
                                item.sTitleName = videoListItem.sTitleName;
                                item.sLabelName = videoListItem.sLabelName;
                                item.sClassName = videoListItem.sClassName;
                                item.sVideoChannelId = videoListItem.sVideoChannelId;
                                item.sVideoDescription = videoListItem.sVideoDescription;
                                item.sVideoIconUrl = videoListItem.sVideoIconUrl;
                                item.eSourceType = videoListItem.eSourceType;
                                item.sFromUrl = videoListItem.sFromUrl;
                            }
                        });

                        MsgBoxService.ShowAsync(new MsgBoxOption()
                        {
                            MsgText = "视频上传完成后将自动提交审核",
                            ParentWnd = mainWindow,
                            CancelVisible = false,
                        });
                    }
                }));
            }
        }

        DelegateCommand? _UnpublishedStopALlCommand;

        /// <summary>
        /// Pauses all uploads in the manager; row flags are not touched here.
        /// </summary>
        public DelegateCommand UnpublishedStopALlCommand
        {
            get
            {
                return _UnpublishedStopALlCommand ?? (_UnpublishedStopALlCommand = new DelegateCommand(obj => 
                {
                    FileUploadManagerImpl.Instance().StopAll();
                }));
            }
        }

        DelegateCommand? _UnpublishedStartALlCommand;

        /// <summary>
        /// Resumes all uploads in the manager; row flags are not touched here.
        /// </summary>
        public DelegateCommand UnpublishedStartALlCommand
        {
            get
            {
                return _UnpublishedStartALlCommand ?? (_UnpublishedStartALlCommand = new DelegateCommand(obj => 
                {
                    FileUploadManagerImpl.Instance().StartAll();
                }));
            }
        }

        DelegateCommand? _UnpublishedUploadFinsihRedPointCommand;
        /// <summary>
        /// Red-dot click: runs the sub-tab command with kUploadFinish, whose ToString matches the
        /// map key, then checks the matching radio button on the UI thread.
        /// </summary>
        public DelegateCommand UnpublishedUploadFinsihRedPointCommand
        {
            get
            {
                return _UnpublishedUploadFinsihRedPointCommand ?? (_UnpublishedUploadFinsihRedPointCommand = new DelegateCommand(obj => 
                {
                    UnpublishedLocalUploadNavRadioCommand.Execute(UnpublishedLocalUploadPageType.kUploadFinish);
                    Helper.InvokeOnUIAsync(() => 
                    {
                        if(unpublishLocalUploadFinishRadioBtn != null)
                            unpublishLocalUploadFinishRadioBtn.IsChecked = true;
                    });
                }));
            }
        }

        /// <summary>
        /// Subscribes the upload notification handler and fills the sub-page map. It must run once
        /// per instance: a second call throws from Dictionary.Add.
        /// </summary>
        public void InitForUnPublishLocalUpload()
        {
            _InitActionForUnPublishLocalUpload();
            _vUnpublishedLocalUploadNavPageTypeMap.Add(UnpublishedLocalUploadPageType.kUploading.ToString(), UnpublishedLocalUploadPageType.kUploading);
            _vUnpublishedLocalUploadNavPageTypeMap.Add(UnpublishedLocalUploadPageType.kUploadFinish.ToString(), UnpublishedLocalUploadPageType.kUploadFinish);
        }

        /// <summary>
        /// Init-error codes that trigger a message and row removal; the text shown comes from the
        /// notification, so only the keys matter here. Codes not listed leave the row in place.
        /// </summary>
        Dictionary<int, String> _vInitErrorMsgMap = new Dictionary<int, String>();

        /// <summary>
        /// Builds and subscribes the handler for upload notifications. It acts on three kinds:
        /// finished (remove row, red dot, optional alarm), init error with a known code (message,
        /// remove row) and blocklisted user (message, remove row, drop the task from the manager).
        /// Other kinds are ignored, and exceptions are logged.
        /// </summary>
        private void _InitActionForUnPublishLocalUpload()
        {
            try
            {
                _vInitErrorMsgMap.Add(-5003, "文件已经在上传");
                _vInitErrorMsgMap.Add(-5001, "文件路径不存在");
                _vInitErrorMsgMap.Add(-5004, "您处于秩序黑名单，无法上传");
                _vInitErrorMsgMap.Add(-5005, "文件已经上传完成");
                _FileUploadNotifyAction = (object obj) =>
                {
                    try
                    {
                        FileUploadNotify? fileUploadNotify = obj as FileUploadNotify;
                        if(fileUploadNotify == null)
                        {
                            return;
                        }

                        if(fileUploadNotify.eNotifyType == FileUploadNotify.NotifyType.ntOnProcess)// 上传完成后移出正在上传列表
                        {
                            // The row leaves the uploading list first; the red dot and alarm
                            // follow only when the sender is a LocalUploadItem.
                            _RemoveItemFromUnpublishLocalUploadList(fileUploadNotify.Sender);
                            LocalUploadItem? item = fileUploadNotify.Sender as LocalUploadItem;
                            if(item == null)
                                return;

                            if(!item.bIsHasEdited)
                            {
                                bUnpublishUploadingFinishRedPointVisible = true; //出现小红点提示
                            }
                            Helper.InvokeOnUIAsync(() => 
                            {
                                // The setting is read when each upload finishes, so changing it
                                // affects later uploads.
                                if(VideoMgrSettings.Instance().bRemindMeOnUploadFileFinish)
                                {
                                    // Non-modal window; the last argument is true only for files
                                    // not edited during upload.
                                    new UploadFinishAlarmWindow(new ManuScriptInfo()
                                    {
                                        sVid = item.sVid,
                                        sTitle = item.sTitleName,
                                        sClipId = item.sClipId,
                                        sCoverPath = item.sVideoIconUrl,
                                        sChannelId = item.sVideoChannelId,
                                        sLabels = item.sLabelName,
                                        sDescription = item.sVideoDescription,
                                        eSourceType = item.eSourceType,
                                        sFromUrl = item.sFromUrl,
                                    }, 
                                    mainWindow, 
                                    (!item.bIsHasEdited)
                                    ).Show();
                                }
                            });
                        }
                        else if(fileUploadNotify.eNotifyType == FileUploadNotify.NotifyType.ntInitError) //初始化上传出错警示并移出错误项
                        {
                            // Only the codes in _vInitErrorMsgMap are acted on.
                            if(_vInitErrorMsgMap.ContainsKey(fileUploadNotify.iCode))
                            {
                                MsgBoxService.ShowAsync(new MsgBoxOption()
                                {
                                    MsgText = fileUploadNotify.sErrorMsg,
                                    ParentWnd = mainWindow,
                                    CancelVisible = false
                                });
                                _RemoveItemFromUnpublishLocalUploadList(fileUploadNotify.Sender);
                            }
                        }
                        else if(fileUploadNotify.eNotifyType == FileUploadNotify.NotifyType.ntUserInBlackList) //用户进入黑名单
                        {
                            // Shown for every blocklist notification, without a code check.
                            MsgBoxService.ShowAsync(new MsgBoxOption()
                            {
                                MsgText = fileUploadNotify.sErrorMsg,
                                ParentWnd = mainWindow,
                                CancelVisible = false
                            });
                            _RemoveItemFromUnpublishLocalUploadList(fileUploadNotify.Sender);

                            // The task is also removed from the manager by file path.
                            if(fileUploadNotify.Sender != null)
                            {
                                LocalUploadItem? item = fileUploadNotify.Sender as LocalUploadItem;
                                if(item != null)
                                {
                                    FileUploadManagerImpl.Instance().RemoveUploadTask(item.sFilePath);
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        LogHelper.LogError(ex.Message.ToString());
                    }
                };
                // Detached again by UnregisterAction, which FreeInstance calls.
                VideoManagerWndImpl.Instance.OnFileUploadNotify += _FileUploadNotifyAction;
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Removes an upload row on the UI thread; a sender that is not a LocalUploadItem is
        /// ignored, and a row already gone is a no-op. When the list becomes empty the empty page
        /// is shown.
        /// </summary>
        private void _RemoveItemFromUnpublishLocalUploadList(object sender)
        {
            LocalUploadItem? item = sender as LocalUploadItem;
            if(item == null)
                return;
            Helper.InvokeOnUIAsync(() => 
            {
                vUnpublishedUploadingList.Remove(item);//上传完成后进入上传完成列表
                if(vUnpublishedUploadingList.Count <= 0)
                {
                    bUnpublishUploadingEmptyPageVisible = true;
                }
            });
        }

        #endregion

        #region 未发布页面
        /// <summary>
        /// Current unpublished category. Its default is replaced in the constructor by the
        /// non-presenter layout and again when presenter status arrives.
        /// </summary>
        public PageType eUnpublishedPageType
        {
            get => _eUnpublishedPageType;
            set => Set(nameof(eUnpublishedPageType), ref _eUnpublishedPageType, value);
        }
        public bool bShowSearchButton
        {
            get => _bShowSearchButton;
            set => Set(nameof(bShowSearchButton), ref _bShowSearchButton, value);
        }
        /// <summary>
        /// Per-category bound lists of the unpublished tab, including one for search results that
        /// only _RefreshVideoListByPageType assigns.
        /// </summary>
        public ObservableCollection<VideoListItem> vUnpublishedAllVideoList
        {
            get => _vUnpublishedAllVideoList;
            set => Set(nameof(vUnpublishedAllVideoList), ref _vUnpublishedAllVideoList, value);
        }
        public ObservableCollection<VideoListItem> vUnpublishedFullVideoList
        {
            get => _vUnpublishedFullVideoList;
            set => Set(nameof(vUnpublishedFullVideoList), ref _vUnpublishedFullVideoList, value);
        }
        public ObservableCollection<VideoListItem> vUnpublishedLiveVideoList
        {
            get => _vUnpublishedLiveVideoList;
            set => Set(nameof(vUnpublishedLiveVideoList), ref _vUnpublishedLiveVideoList, value);
        }
        public ObservableCollection<VideoListItem> vUnpublishedLocalUploadVideoList
        {
            get => _vUnpublishedLocalUploadVideoList;
            set => Set(nameof(vUnpublishedLocalUploadVideoList), ref _vUnpublishedLocalUploadVideoList, value);
        }
        public ObservableCollection<VideoListItem> vUnpublishedSearchVideoList
        {
            get => _vUnpublishedSearchVideoList;
            set => Set(nameof(vUnpublishedSearchVideoList), ref _vUnpublishedSearchVideoList, value);
        }
        public bool bUnpublishLiveVideoBarVisible
        {
            get => _bUnpublishLiveVideoBarVisible;
            set => Set(nameof(bUnpublishLiveVideoBarVisible), ref _bUnpublishLiveVideoBarVisible, value);
        }
        public bool bUnpublishFullVideoBarVisible
        {
            get => _bUnpublishFullVideoBarVisible;
            set => Set(nameof(bUnpublishFullVideoBarVisible), ref _bUnpublishFullVideoBarVisible, value);
        }
        public bool bUnpublishLocalUploadBarVisible
        {
            get => _bUnpublishLocalUploadBarVisible;
            set => Set(nameof(bUnpublishLocalUploadBarVisible), ref _bUnpublishLocalUploadBarVisible, value);
        }

        private PageType _eUnpublishedPageType = PageType.ptFullVideo;
        /// <summary>
        /// Updated only when the clicked name is a known key.
        /// </summary>
        public PageType eUnpublishedNavLastClickPageType = PageType.ptAllVideo; //最后一次选择的标签，切换整个视频管理界面时刷新未发布视频列表选中lable用
        /// <summary>
        /// Filled by InitForUnpublishedView with four entries; dot and search are not valid keys.
        /// </summary>
        private Dictionary<string, PageType> _vUnpublishedNavPageTypeMap = new Dictionary<string, PageType>();
        private bool _bShowSearchButton = true;
        private ObservableCollection<VideoListItem> _vUnpublishedAllVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vUnpublishedFullVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vUnpublishedLiveVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vUnpublishedLocalUploadVideoList = new ObservableCollection<VideoListItem>();
        private ObservableCollection<VideoListItem> _vUnpublishedSearchVideoList = new ObservableCollection<VideoListItem>();
        private bool _bUnpublishLiveVideoBarVisible = true;
        private bool _bUnpublishFullVideoBarVisible = true;
        private bool _bUnpublishLocalUploadBarVisible = true;

        private DelegateCommand? _unpublishedNavRadioCommand;

        /// <summary>
        /// Switches the unpublished category. A known name updates the category, records it and
        /// clears a non-empty search box; local upload only clears the spinner because its rows are
        /// in memory, and any other category is fetched.
        /// </summary>
        public DelegateCommand UnpublishedNavRadioCommand
        {
            get
            {
                return _unpublishedNavRadioCommand ?? (_unpublishedNavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var sType = obj.ToString();
                    if(_vUnpublishedNavPageTypeMap.ContainsKey(sType))
                    {
                        eUnpublishedPageType = _vUnpublishedNavPageTypeMap[sType];
                        eUnpublishedNavLastClickPageType = eUnpublishedPageType;
                        if(viewUnpublish != null && viewUnpublish.SearchTextBox.Text.Length > 0)
                        {
                            Helper.InvokeOnUIAsync(() => 
                            {
                                viewUnpublish.SearchTextBox.Text = ""; //清空搜索条件
                            });
                        }
                    }

                    if(eUnpublishedPageType == PageType.ptLocalUpload)
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    }
                    else
                    {
                        FetchFirstPageVideoList(eNavViewType, eUnpublishedPageType);
                    }


                    string sEvent = "";
                    string sEName = "点击/主播侧/主界面/视频管理/未发布/子标签";
                    switch(eUnpublishedPageType)
                    {
                        case PageType.ptAllVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/1";
                            break;
                        case PageType.ptFullVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/2";
                            break;
                        case PageType.ptLiveVideo:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/3";                                
                            break;
                        case PageType.ptDot:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/4";
                            break;
                        case PageType.ptLocalUpload:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/5";
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }
                }));
            }
        }

        DelegateCommand? _UnPublishedNewUploadLocalFileCommand;

        /// <summary>
        /// Same jump to the uploading page as UnpublishedNewUploadFileCommand, but always reports
        /// the third entry point, even when the dialog is cancelled.
        /// </summary>
        public DelegateCommand UnPublishedNewUploadLocalFileCommand
        {
            get
            {
                return _UnPublishedNewUploadLocalFileCommand ?? (_UnPublishedNewUploadLocalFileCommand = new DelegateCommand(obj =>
                {
                    if(_AddNewUploadFile())
                    {
                        eNavViewType = NavViewType.nvtUnpublish;
                        eUnpublishedPageType = PageType.ptLocalUpload;
                        eUnpublishedLocalUploadPageType = UnpublishedLocalUploadPageType.kUploading;
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;

                        Helper.InvokeOnUIAsync(() =>
                        {
                            if(viewUnpublish != null)
                                viewUnpublish.UnpublishedLocalUploadUnderLineBtn.IsChecked = true;
                            if (unpublishLocalUploadingRadioBtn != null)
                                unpublishLocalUploadingRadioBtn.IsChecked = true;
                        });
                    }

                    WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Unpublished/5/upload-3", "点击/主播侧/主界面/视频管理/未发布/本地上传/上传-3");
                }));
            }
        }

        DelegateCommand? _UnpublishLiveVideoBarCloseBtnCommand;
        public DelegateCommand UnpublishLiveVideoBarCloseBtnCommand
        {
            get
            {
                return _UnpublishLiveVideoBarCloseBtnCommand ?? (_UnpublishLiveVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bUnpublishLiveVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        DelegateCommand? _UnpublishFullVideoBarCloseBtnCommand;
        public DelegateCommand UnpublishFullVideoBarCloseBtnCommand
        {
            get
            {
                return _UnpublishFullVideoBarCloseBtnCommand ?? (_UnpublishFullVideoBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bUnpublishFullVideoBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }

        DelegateCommand? _UnpublishLocalUploadBarCloseBtnCommand;
        public DelegateCommand UnpublishLocalUploadBarCloseBtnCommand
        {
            get
            {
                return _UnpublishLocalUploadBarCloseBtnCommand ?? (_UnpublishLocalUploadBarCloseBtnCommand = new DelegateCommand(obj =>
                {
                    bUnpublishLocalUploadBarVisible = false;
					WelriTo.ReportEvent("Anchor/VideoManagement/Tips/Close","");
                }));
            }
        }
        public void DoSearch(string sKeyword)
        {
        }

        /// <summary>
        /// Fills the unpublished category map; like the other init methods it must run once, since
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        public void InitForUnpublishedView()
        {
            _vUnpublishedNavPageTypeMap.Add(PageType.ptAllVideo.ToString(), PageType.ptAllVideo);
            _vUnpublishedNavPageTypeMap.Add(PageType.ptFullVideo.ToString(), PageType.ptFullVideo);
            _vUnpublishedNavPageTypeMap.Add(PageType.ptLiveVideo.ToString(), PageType.ptLiveVideo);
            _vUnpublishedNavPageTypeMap.Add(PageType.ptLocalUpload.ToString(), PageType.ptLocalUpload);
        }
        #endregion

        /// <summary>
        /// Lock guarding creation of the single instance.
        /// </summary>
        private static object LockInstance = new object();
        private static VideoManagerMainViewModel? _instance = null;

        /// <summary>
        /// Double-checked creation: the lock is taken only while no instance exists, and the second
        /// check stops two threads from each creating one.
        /// </summary>
        public static VideoManagerMainViewModel Instance()
        {
            if(null == _instance)
            {
                lock(LockInstance)
                {
                    if(null == _instance)
                    {
                        _instance = new VideoManagerMainViewModel();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Detaches the upload handler and drops the instance; the next Instance() call builds a
        /// new one, which runs the constructor's requests and timer setup again.
        /// </summary>
        public static void FreeInstance()
        {
            if(_instance != null)
            {
                _instance.UnregisterAction();
                _instance = null;
            }
        }

        /// <summary>
        /// Fills the navigation maps, applies the non-presenter layout, subscribes to logout, loads
        /// the help red-dot setting, fetches the moderation and failure counts, asks for carousel
        /// permission, creates the history timer and the carousel timers, and finally asks whether
        /// the user is a presenter. The presenter answer changes the default categories and
        /// refetches the current tab.
        /// </summary>
        public VideoManagerMainViewModel()
        {
            _vNavViewTypeMap.Add(NavViewType.nvtUnpublish.ToString(), NavViewType.nvtUnpublish);
            _vNavViewTypeMap.Add(NavViewType.nvtPublish.ToString(), NavViewType.nvtPublish);
            _vNavViewTypeMap.Add(NavViewType.nvtModerate.ToString(), NavViewType.nvtModerate);
            _vNavViewTypeMap.Add(NavViewType.nvtPublishFail.ToString(), NavViewType.nvtPublishFail);
            _vNavViewTypeMap.Add(NavViewType.nvtPublishManager.ToString(), NavViewType.nvtPublishManager);
            // nvtCarouselManager is left out here; ReqUserCarouselAuth adds it once permission is
            // confirmed.
            _vNavViewTypeMap.Add(NavViewType.nvtDot.ToString(), NavViewType.nvtDot);

            _vModerateNavPageTypeMap.Add(PageType.ptAllVideo.ToString(), PageType.ptAllVideo);
            _vModerateNavPageTypeMap.Add(PageType.ptFullVideo.ToString(), PageType.ptFullVideo);
            _vModerateNavPageTypeMap.Add(PageType.ptLiveVideo.ToString(), PageType.ptLiveVideo);
            _vModerateNavPageTypeMap.Add(PageType.ptLocalUpload.ToString(), PageType.ptLocalUpload);
            _vModerateNavPageTypeMap.Add(PageType.ptDot.ToString(), PageType.ptDot);

            _vPublishedNavPageTypeMap.Add(PageType.ptAllVideo.ToString(), PageType.ptAllVideo);
            _vPublishedNavPageTypeMap.Add(PageType.ptFullVideo.ToString(), PageType.ptFullVideo);
            _vPublishedNavPageTypeMap.Add(PageType.ptLiveVideo.ToString(), PageType.ptLiveVideo);
            _vPublishedNavPageTypeMap.Add(PageType.ptLocalUpload.ToString(), PageType.ptLocalUpload);
            _vPublishedNavPageTypeMap.Add(PageType.ptDot.ToString(), PageType.ptDot);

            _vPublishFailNavPageTypeMap.Add(PageType.ptAllVideo.ToString(), PageType.ptAllVideo);
            _vPublishFailNavPageTypeMap.Add(PageType.ptFullVideo.ToString(), PageType.ptFullVideo);
            _vPublishFailNavPageTypeMap.Add(PageType.ptLiveVideo.ToString(), PageType.ptLiveVideo);
            _vPublishFailNavPageTypeMap.Add(PageType.ptLocalUpload.ToString(), PageType.ptLocalUpload);
            _vPublishFailNavPageTypeMap.Add(PageType.ptDot.ToString(), PageType.ptDot);

            _vPublishMgrNavPageTypeMap.Add(PublishManagerPageType.kAccountMgr.ToString(), PublishManagerPageType.kAccountMgr);
            _vPublishMgrNavPageTypeMap.Add(PublishManagerPageType.kUploadHistory.ToString(), PublishManagerPageType.kUploadHistory);

            // Until the presenter answer arrives every list tab defaults to the local upload
            // category.
            UpdatePageLayoutByUserPresenterState(false);

            // On logout the window is closed on the UI thread and the reference cleared; login
            // events are ignored.
            VideoManagerWndImpl.Instance.OnLoginStateChange += (bool bLogin) =>
            {
                try
                {
                    if(bLogin == false && mainWindow != null)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                mainWindow?.Close();
                                mainWindow = null;
                            }
                            catch
                            {
                            }
                        });
                    }
                }
                catch
                {
                }
            };
            // Persisted setting; HelpCmd turns it off and saves it after the first click.
            bShowHelpRedPoint = VideoMgrSettings.Instance().bShowHelpRedPoint;

            FreshVideoItemCount(NavViewType.nvtModerate);
            FreshVideoItemCount(NavViewType.nvtPublishFail);

            bHaveCarouselAuth = false;
            ReqUserCarouselAuth();//请求视频轮播权限

            refeshHistoryPublishListTimer = new System.Timers.Timer();
            refeshHistoryPublishListTimer.Interval = 60000; //60s有效间隔
            refeshHistoryPublishListTimer.Elapsed += RefeshHistoryPublishListTimer_Elapsed;
            CarouselMgrInitAction();
            ReqUserIsPresenter();
        }

        /// <summary>
        /// On a positive answer the carousel tab becomes a valid navigation key; without it
        /// NavRadioCommand resolves nothing for that tab and stays where it is. The Add would throw
        /// on a second positive answer, so this runs once, from the constructor.
        /// </summary>
        private void ReqUserCarouselAuth() //检测用户是否有视频轮播权限
        {
            try
            {
                VideoNetServiceImpl.Instance().CheckUserCarouselAuth((bool isHaveAuth) =>
                {
                    bHaveCarouselAuth = isHaveAuth;
                    if(isHaveAuth)
                    {
                        _vNavViewTypeMap.Add(NavViewType.nvtCarouselManager.ToString(), NavViewType.nvtCarouselManager);
                    }
                });
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks for the user profile to learn presenter status; skipped entirely when not logged
        /// in, which leaves the non-presenter layout.
        /// </summary>
        private void ReqUserIsPresenter()
        {
            try
            {
                if(!FXService.Instance.bLogined)
                {
                    return;
                }
                ZENTERIX.GetUserProfileReq req = new ZENTERIX.GetUserProfileReq();
                req.tId = FXService.Instance.UserId(true);
                req.lUid = FXService.Instance.UserId().lUid;
                TafReq t = new TafReq();
                t.reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(req, "huyauserui", "getUserProfile");
                t.OnCallRsp += OnReqUserIsPresenterAction;
                NetService.Instance.Req(t);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Presenter means tPresenterBase.iCertified equals 1; a missing profile part counts as not
        /// a presenter. The layout is applied, then the current list tab is refetched with its new
        /// default category; the manager, carousel and dot tabs are not refetched. A null response
        /// or packet returns before any of this.
        /// </summary>
        private void OnReqUserIsPresenterAction(TafRsp? obj)
        {
            try
            {
                if(obj == null || obj.rspPack == null)
                {
                    return;
                }
                bool bIsPresenter = false;
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj.rspPack);
                if(rsp == null || rsp.tUserProfile == null || rsp.tUserProfile.tPresenterBase == null)
                {
                    LogHelper.LogError("get presenter auth rsp is null");
                }
                else
                {
                    bIsPresenter = (rsp.tUserProfile.tPresenterBase.iCertified == 1);
                }

                UpdatePageLayoutByUserPresenterState(bIsPresenter);
                if (eNavViewType == NavViewType.nvtUnpublish)
                {
                    FetchFirstPageVideoList(eNavViewType, eUnpublishedPageType);
                }
                else if (eNavViewType == NavViewType.nvtPublish)
                {
                    FetchFirstPageVideoList(eNavViewType, ePublishedPageType);
                }
                else if (eNavViewType == NavViewType.nvtPublishFail)
                {
                    FetchFirstPageVideoList(eNavViewType, ePublishFailPageType);
                }
                else if (eNavViewType == NavViewType.nvtModerate)
                {
                    FetchFirstPageVideoList(eNavViewType, eModeratePageType);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Presenters default to full video for unpublished and all videos elsewhere; other users
        /// default to local upload on all four list tabs.
        /// </summary>
        private void UpdatePageLayoutByUserPresenterState(bool bPresenter)
        {
            bIsPresenter = bPresenter;
            if(bIsPresenter)
            {
                eUnpublishedPageType = PageType.ptFullVideo;
                ePublishedPageType = PageType.ptAllVideo;
                eModeratePageType = PageType.ptAllVideo;
                ePublishFailPageType = PageType.ptAllVideo;
            }
            else
            {
                eUnpublishedPageType = PageType.ptLocalUpload;
                ePublishedPageType = PageType.ptLocalUpload;
                eModeratePageType = PageType.ptLocalUpload;
                ePublishFailPageType = PageType.ptLocalUpload;
            }
        }

        /// <summary>
        /// Stops, fetches and restarts, so the next run comes 60 seconds after this request was
        /// sent.
        /// </summary>
        private void RefeshHistoryPublishListTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                refeshHistoryPublishListTimer.Stop();
                GetPublishHistoryList();
                refeshHistoryPublishListTimer.Start();
            }
            catch{}
        }

        /// <summary>
        /// Only the upload handler is detached; called by FreeInstance.
        /// </summary>
        public void UnregisterAction()
        {
            VideoManagerWndImpl.Instance.OnFileUploadNotify -= _FileUploadNotifyAction;
        }

        /// <summary>
        /// Current top-level tab; starts on unpublished.
        /// </summary>
        public NavViewType eNavViewType
        {
            get => _eNavViewType;
            set => Set(nameof(eNavViewType), ref _eNavViewType, value);
        }

        bool _bShowHelpRedPoint = true;
        public bool bShowHelpRedPoint
        {
            get => _bShowHelpRedPoint;
            set => Set(nameof(bShowHelpRedPoint), ref _bShowHelpRedPoint, value);
        }

        DelegateCommand? _helpCmd;

        /// <summary>
        /// Opens the help page; on the first click it also hides the help red dot and saves that to
        /// the settings file. The statistic is reported after the page opens.
        /// </summary>
        public DelegateCommand HelpCmd
        {
            get
            {
                return _helpCmd ?? (_helpCmd = new DelegateCommand(obj =>
                {
                    try
                    {
                        if (bShowHelpRedPoint)
                        {
                            bShowHelpRedPoint = false;
                            //保存设置，用户下次登录时界面不再显示红点
                            VideoMgrSettings.Instance().bShowHelpRedPoint = false;
                            VideoMgrSettings.Instance().SaveSettingsToFile();
                        }

                        Process.Start(new ProcessStartInfo
                        {
                            FileName = "https://blog.streamsite.example/product/199",
                            UseShellExecute = true
                        });

                        //统计上报
                        WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Help", "点击/主播侧/主界面/视频管理/帮助");
                    }
                    catch (Exception ex)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Set by _DoOnShowEmptyVideoList when a published category comes back empty.
        /// </summary>
        public bool bShowGotoUnpublish
        {
            get => _bShowGotoUnpublish;
            set => Set(nameof(bShowGotoUnpublish), ref _bShowGotoUnpublish, value);
        }

        private bool _bShowGotoUnpublish = false;
        private NavViewType _eNavViewType = NavViewType.nvtUnpublish;
        /// <summary>
        /// Maps tab names to tabs; filled in the constructor, plus the carousel tab after
        /// permission.
        /// </summary>
        private Dictionary<string, NavViewType> _vNavViewTypeMap = new Dictionary<string, NavViewType>();

        DelegateCommand? _NavRadioCommand;

        /// <summary>
        /// Switches the top-level tab. An unknown name or the current tab does nothing. Otherwise
        /// the history timer is stopped, the tab is set, and its content is loaded: list tabs fetch
        /// their category (reset to the presenter default for presenters), the manager loads its
        /// current sub-page, and the carousel tab resets its edit state and reloads title and
        /// queue.
        /// </summary>
        public DelegateCommand NavRadioCommand
        {
            get
            {
                return _NavRadioCommand ?? (_NavRadioCommand = new DelegateCommand(obj =>
                {
                    if(obj == null)
                    {
                        return;
                    }

                    var stype = obj.ToString();
                    NavViewType t = eNavViewType;
                    if(_vNavViewTypeMap.ContainsKey(stype))
                    {
                        t = _vNavViewTypeMap[stype];
                    }

                    if(t == eNavViewType)
                    {
                        return;
                    }

                    refeshHistoryPublishListTimer.Stop();
                    eNavViewType = t;

                    string sEvent = "";
                    string sEName = "";
                    switch (eNavViewType)
                    {
                        case NavViewType.nvtUnpublish:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished";
                            sEName = "点击/主播侧/主界面/视频管理/未发布";
                            //不同主播分类后的默认标签
                            if (bIsPresenter)
                            {
                                eUnpublishedPageType = PageType.ptFullVideo;//电竞
                            }
                            // Skips the fetch only for the uploading page of local upload, which
                            // shows in-memory rows.
                            if (eUnpublishedPageType != PageType.ptLocalUpload || eUnpublishedLocalUploadPageType != UnpublishedLocalUploadPageType.kUploading)
                            {
                                FetchFirstPageVideoList(eNavViewType, eUnpublishedPageType);
                            }
                            break;
                        case NavViewType.nvtPublish:
                            sEvent = "Anchor/HomePage/VideoManagement/Published";
                            sEName = "点击/主播侧/主界面/视频管理/已发布";
                            if (bIsPresenter)
                            { 
                                ePublishedPageType = PageType.ptAllVideo;//电竞
                            }
                            FetchFirstPageVideoList (eNavViewType, ePublishedPageType);
                            break;
                        case NavViewType.nvtModerate:
                            sEvent = "Anchor/HomePage/VideoManagement/Auditing";
                            sEName = "点击/主播侧/主界面/视频管理/审核中";
                            if (bIsPresenter)
                            { 
                                eModeratePageType = PageType.ptAllVideo;//电竞
                            }
                            FetchFirstPageVideoList (eNavViewType, eModeratePageType);
                            if(mainWindow != null && mainWindow.ModeratePageView != null)
                            {
                                // The sub-tab underline is reset to the all-videos button after
                                // the fetch is started.
                                mainWindow.ModeratePageView.AllVideoUnderLineBtn.IsChecked = true;
                            }
                            break;
                        case NavViewType.nvtPublishFail:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure";
                            sEName = "点击/主播侧/主界面/视频管理/发布失败";
                            if (bIsPresenter)
                            { 
                                ePublishFailPageType = PageType.ptAllVideo;//电竞
                            }
                            FetchFirstPageVideoList (eNavViewType, ePublishFailPageType);
                            if(mainWindow != null && mainWindow.PublishFailPageView != null)
                            {
                                mainWindow.PublishFailPageView.AllVideoUnderLineBtn.IsChecked = true;
                            }
                            break;
                        case NavViewType.nvtPublishManager:
                            if(ePublishMgrPageType == PublishManagerPageType.kAccountMgr)
                            {
                                GetThirdPartyBindAccountList(null);
                            }
                            else if (ePublishMgrPageType == PublishManagerPageType.kUploadHistory)
                            {
                                GetPublishHistoryList();
                                refeshHistoryPublishListTimer.Start();
                            }
                            sEvent = "Anchor/HomePage/VideoManagement/Distribute";
                            break;
                        case NavViewType.nvtCarouselManager:
                            Reset();
                            GetPlayStatusAndTitle();
                            GetCarouselList(true);
                            sEvent = "Anchor/HomePage/VideoManagement/Carousel";
                            break;
                        case NavViewType.nvtDot:
                            // The dot tab reports no statistic.
                            FetchFirstPageVideoList(eNavViewType, eDotPageType);
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }
                }));
            }
        }

        /// <summary>
        /// Loading state per list tab; each page binds to its own.
        /// </summary>
        public VideoListLoadingStatus eUnpublishedVideoListLoadingStaus
        {
            get => _eUnpublishedVideoListLoadingStaus;
            set => Set(nameof(eUnpublishedVideoListLoadingStaus), ref _eUnpublishedVideoListLoadingStaus, value);
        }

        public VideoListLoadingStatus ePublishedVideoListLoadingStaus
        {
            get => _ePublishedVideoListLoadingStaus;
            set => Set(nameof(ePublishedVideoListLoadingStaus), ref _ePublishedVideoListLoadingStaus, value);
        }

        public VideoListLoadingStatus eModerateVideoListLoadingStaus
        {
            get => _eModerateVideoListLoadingStaus;
            set => Set(nameof(eModerateVideoListLoadingStaus), ref _eModerateVideoListLoadingStaus, value);
        }

        public VideoListLoadingStatus ePublishFailVideoListLoadingStaus
        {
            get => _ePublishFailVideoListLoadingStaus;
            set => Set(nameof(ePublishFailVideoListLoadingStaus), ref _ePublishFailVideoListLoadingStaus, value);
        }

        /// <summary>
        /// Loading state of the local-upload finished sub-page, kept apart so the uploading rows
        /// stay visible while it loads.
        /// </summary>
        public VideoListLoadingStatus eUnpublishedUploalFinishPageLoadingStaus
        {
            get => _eUnpublishedUploalFinishPageLoadingStaus;
            set => Set(nameof(eUnpublishedUploalFinishPageLoadingStaus), ref _eUnpublishedUploalFinishPageLoadingStaus, value);
        }

        public VideoListLoadingStatus eDotVideoListLoadingStaus
        {
            get => _eDotVideoListLoadingStaus;
            set => Set(nameof(eDotVideoListLoadingStaus), ref _eDotVideoListLoadingStaus, value);
        }

        private VideoListLoadingStatus _eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
        private VideoListLoadingStatus _ePublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
        private VideoListLoadingStatus _eModerateVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
        private VideoListLoadingStatus _ePublishFailVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
        private VideoListLoadingStatus _eUnpublishedUploalFinishPageLoadingStaus = VideoListLoadingStatus.kShowList;
        private VideoListLoadingStatus _eDotVideoListLoadingStaus = VideoListLoadingStatus.kShowList;

        /// <summary>
        /// Counts shown on the moderation and failure tabs. They come from the server through
        /// FreshVideoItemCount or an all-category first-page fetch, and are decremented locally
        /// after a delete or edit, never below zero.
        /// </summary>
        public int iModerateVideoItemCount
        {
            get => _iModerateVideoItemCount;
            set => Set(nameof(iModerateVideoItemCount), ref _iModerateVideoItemCount, value);
        }

        public int iPublishFailVideoItemCount
        {
            get => _iPublishFailVideoItemCount;
            set => Set(nameof(iPublishFailVideoItemCount), ref _iPublishFailVideoItemCount, value);
        }

        private int _iModerateVideoItemCount = 0; //审核中视频个数
        private int _iPublishFailVideoItemCount = 0; // 发布失败视频个数

        /// <summary>
        /// Set only by UpdatePageLayoutByUserPresenterState.
        /// </summary>
        public bool bIsPresenter
        {
            get => _bIsPresenter;
            set => Set(nameof(bIsPresenter), ref _bIsPresenter, value);
        }
        private bool _bIsPresenter = false;

        DelegateCommand? _PlayVideoButtonCommand;

        /// <summary>
        /// Previews a video in the shared player, only on the published and dot tabs. The item
        /// needs a default stream with a non-empty URL; otherwise only a log line is written. The
        /// statistic is reported either way.
        /// </summary>
        public DelegateCommand PlayVideoButtonCommand
        {
            get
            {
                return _PlayVideoButtonCommand ?? (_PlayVideoButtonCommand = new DelegateCommand(obj =>
                {
                    if(eNavViewType == NavViewType.nvtPublish || eNavViewType == NavViewType.nvtDot)
                    {
                        VideoListItem? item = obj as VideoListItem;
                        if(item == null)
                            return;
                        if(item.playDefaultStreams != null && item.playDefaultStreams.Url.Length > 0)
                        {
                            VodPlayerVM.Instance.PlayVideoUrl(item.sVid, item.sTitleName, item.playDefaultStreams, item.vLineItems);
                            LogHelper.LogInfo($"vid:{item.sVid}, url:{item.playDefaultStreams.Url}");
                        }
                        else
                        {
                            LogHelper.LogInfo($"VideoMgr _PlayVideoButtonCommand url is empty!.  vid:{item.sVid}");
                        }

                        WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Play", "点击/主播侧/主界面/视频管理/视频预览");
                    }
                }));
            }
        }

        DelegateCommand? _EditButtonCommand;

        /// <summary>
        /// Edits the clicked item. Tab and category are captured first so later navigation does not
        /// change where the row is removed. The dot tab asks to publish to the dynamic feed, the
        /// unpublished full-video category opens the web clip editor, a published item in the
        /// carousel asks for confirmation first, and everything else goes to doEdit.
        /// </summary>
        public DelegateCommand EditButtonCommand
        {
            get
            {
                return _EditButtonCommand ?? (_EditButtonCommand = new DelegateCommand(obj =>
                {
                    VideoListItem? item = obj as VideoListItem;
                    if(item == null)
                    {
                        return;
                    }
                    PageType pageType = GetCurrentPageType();
                    NavViewType navType = eNavViewType;
                                        
                    string sEvent = "";
                    string sEName = "";
                    switch (navType)
                    {
                        case NavViewType.nvtUnpublish:
                            sEvent = "Anchor/HomePage/VideoManagement/Unpublished/Edit";
                            sEName = "点击/主播侧/主界面/视频管理/未发布/编辑并发布";
                            break;
                        case NavViewType.nvtPublish:
                            sEvent = "Anchor/HomePage/VideoManagement/Published/Edit";
                            sEName = "点击/主播侧/主界面/视频管理/已发布/编辑";
                            break;
                        case NavViewType.nvtModerate:
                            sEvent = "";
                            sEName = "";
                            break;
                        case NavViewType.nvtPublishFail:
                            sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/Edit";
                            sEName = "点击/主播侧/主界面/视频管理/发布失败/编辑并发布";
                            break;
                    }

                    if(sEvent.Length > 0)
                    {
                        WelriTo.ReportEvent(sEvent, sEName);
                    }

                    if (navType == NavViewType.nvtDot)
                    {
                        MsgBoxOption opt = new MsgBoxOption()
                        {
                            MsgText = "是否将该视频发布为动态？",
                            OkContent = "是",
                            CancelContent = "否",
                            ParentWnd = mainWindow,
                        };
                        opt.Act += (bRet) =>
                        {
                            try
                            {
                                if(bRet)
                                {
                                    VideoNetServiceImpl.Instance().PublishToDynamic(item.sVid, (bool bIsSuccessed, object objResponse) => 
                                    {
                                        try
                                        {
                                            // Success is recognised by the response text
                                            // containing the word for success; the edit button
                                            // then hides. The response text is shown in every
                                            // case, with an unknown-error text when it is empty.
                                            if(objResponse.ToString().Contains("成功"))
                                            {
                                                item.bShowEditBtn = false;
                                                item.iPublicToDynamic = true;
                                            }
                                            MsgBoxService.ShowAsync(new MsgBoxOption()
                                            {
                                                MsgText = (objResponse.ToString() == "") ? "未知错误" : objResponse.ToString(),
                                                CancelVisible = false,
                                                Icon = IconType.Warn,
                                                ParentWnd = mainWindow
                                            });
                                        }
                                        catch(Exception ex)
                                        {
                                        }
                                    });
                                }
                            }
                            catch(Exception ex) { }
                        };
                        MsgBoxService.ShowAsync(opt);
                        return;
                    }
                    //视频剪辑（全场次）
                    if (navType == NavViewType.nvtUnpublish && pageType == PageType.ptFullVideo)
                    {
                        // The vid is appended to the editor address; the dev-environment flag
                        // switches to the test editor.
                        string strUrl = "https://static.streamsite.example/amkit3/video-editor/index.html?vid=" + item.sVid;
                        if (BelvaTra.FXService.Instance.bDevEnv)
                        {
                             strUrl = "https://static.streamsite.example/amkit3/video-editor-test/index.html?vid=" + item.sVid;
                        }
                        // The address is passed through GetWebTokenUri; an empty result means
                        // nothing is opened.
                        strUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(strUrl);
                        if(strUrl.Length != 0)
                        {
                             Process.Start(new ProcessStartInfo
                            {
                                FileName = strUrl,
                                UseShellExecute = true
                            });
                        }
                        return;
                    }

                    //已发布的视频如果在轮播中则提示改动后需要重新加入轮播列表
                    if (navType == NavViewType.nvtPublish && item.iAddToCarouselStatus == 2)
                    {
                        MsgBoxOption opt = new MsgBoxOption()
                        {
                            MsgText = "当前视频正在轮播，编辑后需要重新加入轮播队列，是否编辑？",
                            OkContent = "是",
                            CancelContent = "否",
                            ParentWnd = mainWindow,
                        };
                        opt.Act += (bRet) =>
                        {
                            try
                            {
                                if (bRet)
                                {
                                    doEdit(item, navType, pageType);
                               }
                           }
                           catch (Exception ex)
                           {
                           }
                        };
                        MsgBoxService.ShowAsync(opt);
                        return;
                    }

                    //视频编辑
                    doEdit(item, navType, pageType);
                }));
            }
        }
        
        /// <summary>
        /// Opens the modal manuscript editor for a list item. After a successful edit, a clip with
        /// no vid (empty or "0") and a clip id is marked as published and shows the finished-edit
        /// tips window; any other item is removed from its list. The failure count is decremented
        /// on the failure tab; other tabs refetch the moderation count.
        /// </summary>
        private void doEdit(VideoListItem? item, NavViewType navType, PageType pageType)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                ManuScriptEditWindow wnd = new ManuScriptEditWindow(
                new ManuScriptInfo()
                {
                    sVid = item.sVid,
                    sTitle = item.sTitleName,
                    sClipId = item.sClipId,
                    sCoverPath = item.sVideoIconUrl,
                    sChannelId = item.sVideoChannelId,
                    sLabels = item.sLabelName,
                    sDescription = item.sVideoDescription,
                    eSourceType = item.eSourceType,
                    sFromUrl = item.sFromUrl,
                }
                );
                wnd.Owner = mainWindow;
                wnd.ShowDialog();
                if (wnd.bEditResult) //编辑成功
                {
                    if ((item.sVid.Length == 0 || item.sVid == "0") && item.sClipId.Length > 0) //视频剪辑编辑逻辑
                    {
                        item.bIsVideoClipPublished = true;//已编辑过的剪辑视频
                        item.bShowEditBtn = false;//不再显示编辑按钮
                        item.bShowVideoClipHasEditedTips = true;
                        LiveClipFinishEditTipsWnd clipWnd = new LiveClipFinishEditTipsWnd();
                        clipWnd.Owner = mainWindow;
                        clipWnd.ShowDialog();
                    }
                    else
                    {
                        //编辑完成后将视频从审核中或则发布失败的列表中移除
                        _RemoveItemFromVideoList(navType, pageType, item);
                        if (navType == NavViewType.nvtPublishFail)
                        {
                            if (iPublishFailVideoItemCount > 0)
                                iPublishFailVideoItemCount--;
                        }
                        else
                        {
                            FreshVideoItemCount(NavViewType.nvtModerate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        DelegateCommand? _VideoListItemDeleteButtonCommand;

        /// <summary>
        /// Deletes a list item after confirmation. The message warns when a published item is in
        /// the carousel. The server deletes by vid and clip id; success removes the row and lowers
        /// the local count for the moderation and failure tabs; failure changes nothing.
        /// </summary>
        public DelegateCommand VideoListItemDeleteButtonCommand
        {
            get
            {
                return _VideoListItemDeleteButtonCommand ?? (_VideoListItemDeleteButtonCommand = new DelegateCommand(obj =>
                {
                    try
                    {
                        VideoListItem? item = obj as VideoListItem;
                        if(item == null)
                        {
                            return;
                        }
                        PageType pageType = GetCurrentPageType();
                        NavViewType navType = eNavViewType;

                        string sEvent = "";
                        string sEName = "";
                        switch (navType)
                        {
                            case NavViewType.nvtUnpublish:
                                sEvent = "Anchor/HomePage/VideoManagement/Unpublished/Delete";
                                sEName = "点击/主播侧/主界面/视频管理/未发布/删除";
                                break;
                            case NavViewType.nvtPublish:
                                sEvent = "Anchor/HomePage/VideoManagement/Published/Delete";
                                sEName = "点击/主播侧/主界面/视频管理/已发布/删除";
                                break;
                            case NavViewType.nvtModerate:
                                sEvent = "Anchor/HomePage/VideoManagement/Auditing/Delete";
                                sEName = "点击/主播侧/主界面/视频管理/审核中/删除";
                                break;
                            case NavViewType.nvtPublishFail:
                                sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/Delete";
                                sEName = "点击/主播侧/主界面/视频管理/发布失败/删除";
                                break;
                            case NavViewType.nvtDot:
                                sEvent = "Anchor/HomePage/VideoManagement/ReleaseFailure/Delete";
                                sEName = "点击/主播侧/主界面/视频管理/运营打点/删除";
                                break;
                        }

                        if(sEvent.Length > 0)
                        {
                            WelriTo.ReportEvent(sEvent, sEName);
                        }

                        string sMsgText = "删除后不可恢复，是否确定删除？";
                        //如果是已发布的视频正在轮播则删除后从轮播列表一起删除
                        if (navType == NavViewType.nvtPublish && item.iAddToCarouselStatus == 2)
                        {
                            sMsgText = "当前视频正在轮播，删除后也会从轮播列表中删除，是否删除？";
                        }
                        MsgBoxOption opt = new MsgBoxOption()
                        {
                            MsgText = sMsgText,
                            OkContent = "是",
                            CancelContent = "否",
                            ParentWnd = mainWindow,
                        };
                        opt.Act += (bRet) =>
                        {
                            try
                            {
                                if(bRet)
                                {
                                    VideoNetServiceImpl.Instance().DeleteVideo(item.sVid, item.sClipId, (bool bIsSuccessed, object objResponse) =>
                                    {
                                        if(bIsSuccessed)
                                        {
                                            _RemoveItemFromVideoList(navType, pageType, item);
                                            if (navType == NavViewType.nvtPublishFail)
                                            {
                                                if (iPublishFailVideoItemCount > 0)
                                                    iPublishFailVideoItemCount--;
                                            }
                                            else if (navType == NavViewType.nvtModerate)
                                            {
                                                if (iModerateVideoItemCount > 0)
                                                    iModerateVideoItemCount--;
                                            }
                                        }
                                    });
                                }
                            }
                            catch(Exception ex)
                            {
                            }
                        };
                        MsgBoxService.ShowAsync(opt);
                    }
                    catch(Exception ex) { }
                }));
            }
        }

        /// <summary>
        /// Loads the first page of a tab and category. The loading state is set first; a successful
        /// list sets the show or empty state, then replaces the bound list. For the all category
        /// the total also updates the moderation or failure count. A failed request clears the
        /// spinner and binds an empty list.
        /// </summary>
        public void FetchFirstPageVideoList(NavViewType navType, PageType pageType)
        {
            _DoOnLoadingVideoList(navType, pageType);

            VideoListStatusType statusType = _GetVideoListStatusTypeByNavViewType(navType);
            VideoListClassType classType = _GetVideoListClassTypeByPageType(pageType);
            VideoNetServiceImpl.Instance().FetchFirstPageVideoList(statusType, classType, (bool bIsSuccessed, object objResponse, int iTotalItemCount) =>
            {
                try
                {
                    if(bIsSuccessed)
                    {
                        List<VideoListItem>? videoList = (objResponse as List<VideoListItem>);
                        if(videoList != null)
                        {
                            if(videoList.Count > 0)
                            {
                                _DoOnShowVideoList(navType, pageType);
                            }
                            else
                            {
                                _DoOnShowEmptyVideoList(navType, pageType);
                            }
                            _RefreshVideoListByPageType(navType, pageType, videoList);

                            if(bIsSuccessed && classType == VideoListClassType.vlctAll)
                            {
                                //当且仅当默认标签时获取视频列表刷新其他标签；
                                if(statusType == VideoListStatusType.vlsfModerate) //更新审核中视频个数
                                {
                                    iModerateVideoItemCount = iTotalItemCount;
                                }
                                else if (statusType == VideoListStatusType.vlstFail)//更新发布失败视频个数
                                {
                                    iPublishFailVideoItemCount = iTotalItemCount;
                                }
                            }
                        }
                    }
                    else
                    {
                        _DoOnLoadVideoListFail(navType, pageType);
                        List<VideoListItem>? videoList = new List<VideoListItem>();
                        _RefreshVideoListByPageType(navType, pageType, videoList);
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Loads a further page. The returned list goes through the same decoration and replaces
        /// the bound collection rather than being appended; loading states are not touched, and
        /// failures leave the list as it is.
        /// </summary>
        public void FetchMoreVideoList(NavViewType navType, PageType pageType)
        {
            VideoListStatusType statusType = _GetVideoListStatusTypeByNavViewType(navType);
            VideoListClassType classType = _GetVideoListClassTypeByPageType(pageType);
            VideoNetServiceImpl.Instance().FetchMoreVideoList(statusType, classType, (bool bIsSuccessed, object objResponse) =>
            {
                try
                {
                    if(bIsSuccessed)
                    {
                        List<VideoListItem>? videoList = (objResponse as List<VideoListItem>);
                        if(videoList != null)
                        {
                            _RefreshVideoListByPageType(navType, pageType, videoList);
                        }
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Decorates each item for the tab and category, then assigns the collection on the UI
        /// thread. Items are changed in place on the calling thread before they are bound. Class
        /// names show only in the all category, moderation items are flagged, and button visibility
        /// follows the rules below.
        /// </summary>
        private void _RefreshVideoListByPageType(NavViewType navType, PageType pageType, List<VideoListItem> videoList)
        {
            bool bIsDisplayClassName = ((pageType == PageType.ptAllVideo) ? true : false);

            bool bModerate = ((navType == NavViewType.nvtModerate) ? true : false);

            bool bFail = ((navType == NavViewType.nvtPublishFail) ? true : false);

            ObservableCollection<VideoListItem> vitemList = new ObservableCollection<VideoListItem>();
            foreach(var item in videoList)
            {
                item.bVideoClassNameVisible = bIsDisplayClassName;
                item.bIsModerate = bModerate;

                // A clip with no vid that was already published keeps its edit button hidden.
                // Otherwise the edit button hides for published items whose sVideoSourceClient is
                // "14", for every moderation item, and for status code 105.
                if((item.sVid.Length == 0 || item.sVid == "0") && item.sClipId.Length > 0 && item.bIsVideoClipPublished) // 已编辑发布过的剪辑视频
                {
                    item.bShowEditBtn = false;
                    item.bShowVideoClipHasEditedTips = true;
                }
                else
                {
                    // 30版本 网页投稿的视频也不适用客户端发布器编辑
                    if (navType == NavViewType.nvtPublish && item.sVideoSourceClient == "14")
                        item.bShowEditBtn = false;
                    else
                        item.bShowEditBtn = !bModerate && (item.iVideoStatusCode != 105);
                }
                // Fail reasons show only on the failure tab and only when non-empty.
                item.bShowFailReason = (bFail && item.sFailReason.Length > 0);
                // Published covers are clickable with a play icon, matching
                // PlayVideoButtonCommand, which plays only on the published and dot tabs.
                if(navType == NavViewType.nvtPublish)
                {
                    item.CoverCursor = Cursors.Hand;
                    item.CoverPlayIconVisibility = System.Windows.Visibility.Visible;
                    item.sEditButtonText = "编辑";
                }

                // Label for the web clip editor branch of EditButtonCommand.
                if (navType == NavViewType.nvtUnpublish && pageType == PageType.ptFullVideo)
                {
                    item.sEditButtonText = "剪辑并发布";
                }

                if(navType == NavViewType.nvtDot)
                {
                    item.CoverCursor = Cursors.Hand;
                    item.CoverPlayIconVisibility = System.Windows.Visibility.Visible;
                    // Once published to the dynamic feed the dot item keeps its default label.
                    if(!item.iPublicToDynamic)
                    {
                        item.sEditButtonText = "发布";
                    }
                }

                if(navType != NavViewType.nvtPublish || !bHaveCarouselAuth)//非已发布，或者没有轮播权限不可添加轮播
                {
                    item.bShowAddToCarouselBtn = false;
                    item.bShowInCarouselBtn = false;
                }
                else //已发布
                {
                    // On the published tab with permission, status 2 shows the in-carousel mark, 1
                    // shows the add button, and anything else shows neither.
                    if(item.iAddToCarouselStatus == 2)//添加到了轮播则隐藏按钮
                    {
                        item.bShowInCarouselBtn = true;
                        item.bShowAddToCarouselBtn = false;
                    }
                    else if(item.iAddToCarouselStatus == 1) //没有添加到轮播列表
                    {
                        item.bShowInCarouselBtn = false;
                        item.bShowAddToCarouselBtn = true;
                    }
                    else
                    {
                        item.bShowAddToCarouselBtn = false;
                        item.bShowInCarouselBtn = false;
                    }
                }
                vitemList.Add(item);
            }


            // Unpublished dot results and the manager and carousel tabs are not bound anywhere.
            switch(navType)
            {
                case NavViewType.nvtUnpublish:
                    Helper.InvokeOnUIAsync(() =>
                    {
                        switch(pageType)
                        {
                            case PageType.ptAllVideo:
                                vUnpublishedAllVideoList = vitemList;
                                break;
                            case PageType.ptFullVideo:
                                vUnpublishedFullVideoList = vitemList;
                                break;
                            case PageType.ptLiveVideo:
                                vUnpublishedLiveVideoList = vitemList;                                
                                break;
                            case PageType.ptLocalUpload:
                                vUnpublishedLocalUploadVideoList = vitemList;
                                break;
                            case PageType.ptSearch:
                                vUnpublishedSearchVideoList = vitemList;
                                break;
                            case PageType.ptDot:
                                break;
                        }
                    });
                    break;
                case NavViewType.nvtPublish:
                    Helper.InvokeOnUIAsync(() =>
                    {
                        switch (pageType)
                        {
                            case PageType.ptAllVideo:
                                vPublishedAllVideoList = vitemList;
                                break;
                            case PageType.ptFullVideo:
                                vPublishedFullVideoList = vitemList;
                                break;
                            case PageType.ptLiveVideo:
                                vPublishedLiveVideoList = vitemList;
                                break;
                            case PageType.ptLocalUpload:
                                vPublishedLocalUploadVideoList = vitemList;
                                break;
                            case PageType.ptDot:
                                vPublishedDotList = vitemList;
                                break;
                        }
                    });
                    break;
                case NavViewType.nvtModerate:
                    Helper.InvokeOnUIAsync(() =>
                    {
                        switch(pageType)
                        {
                            case PageType.ptAllVideo:
                                vModerateAllVideoList = vitemList;
                                break;
                            case PageType.ptFullVideo:
                                vModerateFullVideoList = vitemList;
                                break;
                            case PageType.ptLiveVideo:
                                vModerateLiveVideoList = vitemList;
                                break;
                            case PageType.ptLocalUpload:
                                vModerateLocalUploadVideoList = vitemList;
                                break;
                            case PageType.ptDot:
                                vModerateDotList = vitemList;                                
                                break;
                        }
                    });
                    break;
                case NavViewType.nvtPublishFail:
                    Helper.InvokeOnUIAsync(() =>
                    {
                        switch (pageType)
                        {
                            case PageType.ptAllVideo:
                                vPublishFailAllVideoList = vitemList;
                                break;
                            case PageType.ptFullVideo:
                                vPublishFailFullVideoList = vitemList;
                                break;
                            case PageType.ptLiveVideo:
                                vPublishFailLiveVideoList = vitemList;
                                break;
                            case PageType.ptLocalUpload:
                                vPublishFailLocalUploadVideoList = vitemList;
                                break;
                            case PageType.ptDot:
                                vPublishFailDotList = vitemList;                                
                                break;
                        }
                    });
                    break;
                case NavViewType.nvtDot:
                    Helper.InvokeOnUIAsync(() =>
                    {
                        vDotList = vitemList;
                    });
                    break;
                case NavViewType.nvtPublishManager:
                    break;
                case NavViewType.nvtCarouselManager:
                    break;
            }

        }

        // NavViewType 视图和 VideoListStatusType 对象的映射关系
        private VideoListStatusType _GetVideoListStatusTypeByNavViewType(NavViewType navType)
        {
            // Dot-tab items are fetched with the published status; unmapped tabs fall back to
            // unpublished.
            switch(navType)
            {
                case NavViewType.nvtUnpublish:
                    return VideoListStatusType.vlstUnpublished;
                case NavViewType.nvtPublish:
                    return VideoListStatusType.vlstPublished;
                case NavViewType.nvtModerate:
                    return VideoListStatusType.vlsfModerate;
                case NavViewType.nvtPublishFail:
                    return VideoListStatusType.vlstFail;
                case NavViewType.nvtDot:
                    return VideoListStatusType.vlstPublished;
            }
            return VideoListStatusType.vlstUnpublished;
        }

        // 页面类型 和 分类类型的映射关系
        private VideoListClassType _GetVideoListClassTypeByPageType(PageType pageType)
        {
            // Unmapped categories, such as ptSearch, fall back to the all class.
            switch(pageType)
            {
                case PageType.ptAllVideo:
                    return VideoListClassType.vlctAll;
                case PageType.ptFullVideo:
                    return VideoListClassType.vlctLiveRecord;
                case PageType.ptLiveVideo:
                    return VideoListClassType.vlctLiveRecordClip;
                case PageType.ptDot:
                    return VideoListClassType.vlctDot;
                case PageType.ptLocalUpload:
                    return VideoListClassType.vlctLocalUpload;
            }
            return VideoListClassType.vlctAll;
        }

        /// <summary>
        /// Returns the category of the current tab; tabs without categories give ptAllVideo.
        /// </summary>
        private PageType GetCurrentPageType()
        {
            switch(eNavViewType)
            {
                case NavViewType.nvtUnpublish:
                    return eUnpublishedPageType;
                case NavViewType.nvtPublish:
                    return ePublishedPageType;
                case NavViewType.nvtModerate:
                    return eModeratePageType;
                case NavViewType.nvtPublishFail:
                    return ePublishFailPageType;
                case NavViewType.nvtDot:
                    return eDotPageType;
            }

            return PageType.ptAllVideo;
        }

        /// <summary>
        /// Removes an item from the list of the given tab and category on the UI thread and
        /// switches that page to the empty state when nothing remains. Pairs without a list do
        /// nothing.
        /// </summary>
        private void _RemoveItemFromVideoList(NavViewType navType, PageType pageType, VideoListItem item)
        {
            ObservableCollection<VideoListItem>? videoList = _GetVideoListByType(navType, pageType);
            if(videoList == null)
            {
                return;
            }
            Helper.InvokeOnUIAsync(() =>
            {
                videoList.Remove(item);
                if(videoList.Count <= 0)
                {
                    _DoOnShowEmptyVideoList(navType, pageType);
                }
            });
        }

        /// <summary>
        /// Returns the bound list for a tab and category, or null for unpublished search and dot,
        /// the dot tab with any other category, and the manager and carousel tabs.
        /// </summary>
        private ObservableCollection<VideoListItem>? _GetVideoListByType(NavViewType navType, PageType pageType)
        {
            if(navType == NavViewType.nvtUnpublish)
            {
                switch(pageType)
                {
                    case PageType.ptAllVideo:
                        return vUnpublishedAllVideoList;
                    case PageType.ptFullVideo:
                        return vUnpublishedFullVideoList;
                    case PageType.ptLiveVideo:
                        return vUnpublishedLiveVideoList;
                    case PageType.ptLocalUpload:
                        return vUnpublishedLocalUploadVideoList;
                    case PageType.ptSearch:
                        break;
                    case PageType.ptDot:
                        break;
                }
            }
            else if(navType == NavViewType.nvtPublish)
            {
                switch (pageType)
                {
                    case PageType.ptAllVideo:
                        return vPublishedAllVideoList;
                    case PageType.ptFullVideo:
                        return vPublishedFullVideoList;
                    case PageType.ptLiveVideo:
                        return vPublishedLiveVideoList;
                    case PageType.ptLocalUpload:
                        return vPublishedLocalUploadVideoList;
                    case PageType.ptDot:
                        return vPublishedDotList;
                }
            }
            else if(navType == NavViewType.nvtModerate)
            {
                switch(pageType)
                {
                    case PageType.ptAllVideo:
                        return vModerateAllVideoList;
                    case PageType.ptFullVideo:
                        return vModerateFullVideoList;
                    case PageType.ptLiveVideo:
                        return vModerateLiveVideoList;
                    case PageType.ptLocalUpload:
                        return vModerateLocalUploadVideoList;
                    case PageType.ptDot:
                        return vModerateDotList;
                }
            }
            else if(navType == NavViewType.nvtPublishFail)
            {
                switch (pageType)
                {
                    case PageType.ptAllVideo:
                        return vPublishFailAllVideoList;
                    case PageType.ptFullVideo:
                        return vPublishFailFullVideoList;
                    case PageType.ptLiveVideo:
                        return vPublishFailLiveVideoList;
                    case PageType.ptLocalUpload:
                        return vPublishFailLocalUploadVideoList;
                    case PageType.ptDot:
                        return vPublishFailDotList;
                }
            }
            else if(navType == NavViewType.nvtDot && pageType == PageType.ptDot)
            {
                return vDotList;
            }
            return null;
        }

        /// <summary>
        /// Local upload keeps the main unpublished page showing so the uploading rows stay visible,
        /// and puts the spinner on the finished sub-page instead.
        /// </summary>
        private void _DoOnLoadingVideoList(NavViewType navType, PageType pageType)
        {
            switch(navType)
            {
                case NavViewType.nvtUnpublish:
                    if(pageType == PageType.ptLocalUpload)
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                        eUnpublishedUploalFinishPageLoadingStaus = VideoListLoadingStatus.kLoading;
                    }
                    else
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kLoading;
                    }
                    break;
                case NavViewType.nvtPublish:
                    ePublishedVideoListLoadingStaus = VideoListLoadingStatus.kLoading;
                    break;
                case NavViewType.nvtModerate:
                    eModerateVideoListLoadingStaus = VideoListLoadingStatus.kLoading;
                    break;
                case NavViewType.nvtPublishFail:
                    ePublishFailVideoListLoadingStaus = VideoListLoadingStatus.kLoading;
                    break;
                case NavViewType.nvtDot:
                    eDotVideoListLoadingStaus = VideoListLoadingStatus.kLoading;
                    break;
                case NavViewType.nvtPublishManager:
                    break;
                case NavViewType.nvtCarouselManager:
                    break;
            }
        }

        /// <summary>
        /// Same split as the loading states: local upload settles the finished sub-page, other
        /// categories the main unpublished page.
        /// </summary>
        private void _DoOnShowVideoList(NavViewType navType, PageType pageType)
        {
            switch(navType)
            {
                case NavViewType.nvtUnpublish:
                    if(pageType == PageType.ptLocalUpload)
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                        eUnpublishedUploalFinishPageLoadingStaus = VideoListLoadingStatus.kShowList;
                    }
                    else
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    }
                    break;
                case NavViewType.nvtPublish:
                    ePublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtModerate:
                    eModerateVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtPublishFail:
                    ePublishFailVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtDot:
                    eDotVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtPublishManager:
                    break;
                case NavViewType.nvtCarouselManager:
                    break;
            }
        }

        /// <summary>
        /// An empty published page offers the go-to-unpublished button only for categories other
        /// than full video, all and dot, i.e. live video, local upload and search.
        /// </summary>
        private void _DoOnShowEmptyVideoList(NavViewType navType, PageType pageType)
        {
            switch(navType)
            {
                case NavViewType.nvtUnpublish:
                    if(pageType == PageType.ptLocalUpload)
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                        eUnpublishedUploalFinishPageLoadingStaus = VideoListLoadingStatus.kEmptyList;
                    }
                    else
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kEmptyList;
                    }
                    break;
                case NavViewType.nvtPublish:
                    ePublishedVideoListLoadingStaus = VideoListLoadingStatus.kEmptyList;
                    bShowGotoUnpublish = (pageType != PageType.ptFullVideo && pageType != PageType.ptAllVideo && pageType != PageType.ptDot);
                    break;
                case NavViewType.nvtModerate:
                    eModerateVideoListLoadingStaus = VideoListLoadingStatus.kEmptyList;
                    break;
                case NavViewType.nvtPublishFail:
                    ePublishFailVideoListLoadingStaus = VideoListLoadingStatus.kEmptyList;
                    break;
                case NavViewType.nvtDot:
                    eDotVideoListLoadingStaus = VideoListLoadingStatus.kEmptyList;
                    break;
                case NavViewType.nvtPublishManager:
                    break;
                case NavViewType.nvtCarouselManager:
                    break;
            }
        }

        /// <summary>
        /// After a failed request every page leaves its spinner; the caller then binds an empty
        /// list.
        /// </summary>
        private void _DoOnLoadVideoListFail(NavViewType navType, PageType pageType)
        {
            switch(navType)
            {
                case NavViewType.nvtUnpublish:
                    if(pageType == PageType.ptLocalUpload)
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                        eUnpublishedUploalFinishPageLoadingStaus = VideoListLoadingStatus.kShowList;
                    }
                    else
                    {
                        eUnpublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    }
                    break;
                case NavViewType.nvtPublish:
                    ePublishedVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtModerate:
                    eModerateVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtPublishFail:
                    ePublishFailVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtDot:
                    eDotVideoListLoadingStaus = VideoListLoadingStatus.kShowList;
                    break;
                case NavViewType.nvtPublishManager:
                    break;
                case NavViewType.nvtCarouselManager:
                    break;
            }
        }


        /// <summary>
        /// Refreshes the moderation or failure count from the server; other tabs and failed
        /// requests change nothing.
        /// </summary>
        public void FreshVideoItemCount(NavViewType navType)
        {
            VideoListStatusType statusType = _GetVideoListStatusTypeByNavViewType(navType);
            VideoNetServiceImpl.Instance().GetVideoCountByStatusType(statusType, (bool bIsSuccessed, int iTotalItemCount) =>
            {
                try
                {
                    if(!bIsSuccessed)
                        return;
                    if(statusType == VideoListStatusType.vlsfModerate) //更新审核中视频个数
                    {
                        iModerateVideoItemCount = iTotalItemCount;
                    }
                    else if (statusType == VideoListStatusType.vlstFail)//更新发布失败视频个数
                    {
                        iPublishFailVideoItemCount = iTotalItemCount;
                    }

                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Closes the shared player window; exceptions are swallowed.
        /// </summary>
        public void CloseVideoPlayerWnd()
        {
            // 主窗口关闭则视频播放窗口关闭播放
			try
			{
				VodPlayerVM.Instance.CloseVideoWindow();
			}
			catch
			{
			}

        }
    }
}
