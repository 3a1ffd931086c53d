/*
 * Keeps a live room's activity entry buttons in step with the activity configuration fetched for
 * the current anchor, and opens a ranking window or a web page window when an entry is clicked. A
 * start notice (DoStart) or an anchor-side request message records the anchor's pid, tid and sid.
 * RequestActivityDIY then either reuses a result cached under that key for less than a minute or
 * sends a packed request and parses the reply. FinshRequestActivityDiy drops results whose key no
 * longer matches the current anchor, stores the list and starts resource downloads. It then either
 * posts the list back to the anchor side or binds it to reusable RankingViewCtrl controls and
 * posts a ShowActivityButtons message. Timer, request and download callbacks hop through
 * DispatcherHelper.CheckBeginInvokeOnUI before they touch the shared list, anchor info, cache map
 * or windows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zenterix.MessageBus;
using Zenterix.WatchFrame.RankingView.win;
using GalaSoft.MvvmLight.Threading;

using GalaSoft.MvvmLight;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using System.Windows.Media.Imaging;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdPresenter;
using ZENTERIX;
using Wup;

namespace Zenterix.WatchFrame.RankingView.ViewModel
{
    /// <summary>
    /// Single shared view model obtained through Instance(); its private constructor sets up the
    /// delay timer and registers the two bus handlers, so every caller works on the same list,
    /// cache, controls and windows.
    /// </summary>
    internal class RankingViewModel : ViewModelBase
    {
        /// <summary>
        /// Publicly visible, but only Instance() assigns it here; it stays null until the first
        /// call.
        /// </summary>
        public static RankingViewModel _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Double-checked lock: the outer test skips locking once the object exists, and the inner
        /// test stops two threads that both saw null from building two instances and registering
        /// the bus handlers twice.
        /// </summary>
        public static RankingViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new RankingViewModel();
                    }
                }
            }
            return _instance;
        }

        private ObservableCollection<ActivityDIYData> _vCurrentActivityDIYList = new ObservableCollection<ActivityDIYData>();  // 当前需要显示的diy活动列表
        private RankingViewData _currentAnchorInfo = new RankingViewData();                                                                    // 当前的主播和排行榜相关的信息
        /// <summary>
        /// Example key for pid 12, tid 34, sid 56 is "diy_12_34_56" (built by GetCacheMapKey); an
        /// entry is replaced when re-fetched and removed only when a later lookup finds it expired.
        /// </summary>
        private Dictionary<string, RankingViewDIYDataCache> rankingDIYCacheMap = new Dictionary<string, RankingViewDIYDataCache>();    // diy数据的缓存,key为pid_tid_sid。1分钟内的访问该缓存
        /// <summary>
        /// Controls are created on demand by CreateRankingViewCtrlList and never removed, so this
        /// list only grows; control i is paired with activity i of the current list.
        /// </summary>
        private ObservableCollection<RankingViewCtrl> _vRankingViewCtrlList = new ObservableCollection<RankingViewCtrl>();                      // 排行榜控件列表
        /// <summary>
        /// Created lazily in ShowRankingViewWin and set back to null by its Closed handler, so a
        /// null field means the next show builds a new window.
        /// </summary>
        private RankingWindow _mainWin; //显示主窗口
        /// <summary>
        /// Created lazily in ShowWebViewWin and cleared by its Closed handler or by
        /// CloseWebViewWin.
        /// </summary>
        private WebViewWindow _webViewerWin;                                                            // 用来显示h5页面的

        // 定时器回调中，需要使用UI界面才能请求
        private System.Timers.Timer delayRequestTimer;

        private RankingViewModel()
        {
            delayRequestTimer = new System.Timers.Timer();
            // 1000 ms gives the one-second delay DoStart relies on; the Elapsed handler stops the
            // timer on entry, so each Start yields one request.
            delayRequestTimer.Interval = 1000;
            delayRequestTimer.Elapsed += DelayRequestTimer_Elapsed;

            // Only Instance() calls this constructor, so the handlers are registered once for the
            // shared object.
            InitializeAction();
        }

        // rank_view_load 发来开播的定时器时间回调
        private void DelayRequestTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // System.Timers.Timer repeats by default, so stopping first turns it into a
                // one-shot delay; Elapsed runs on a pool thread, hence the hop to the UI thread
                // below.
                delayRequestTimer.Stop();

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // The game id comes from the network registration, and room id 0 is passed
                        // because DoStart carries none; the final false routes the result to the
                        // entry buttons instead of an anchor-side reply.
                        int nGameId = NetImpl.Impl.tafRegister.iGameId;
                        TafLog log = new TafLog(string.Format("activitydiy: Enter timer before RequestActivityDIY lPid={0},lTid={1},lSid={2},iGameId={3}", currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid, nGameId));
                        CommImpl.Impl.PostMessage(log);

                        // 活动配置中的pid,tid,sid将不再使用，而是使用当前直播中的值
                        RequestActivityDIY(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid, 0, nGameId,false);
                    }
                    catch (Exception)
                    { }
                });
            }
            catch (Exception)
            { }
        }

        // 根据数量确定排行榜控件的数量
        public void CreateRankingViewCtrlList(int nCount)
        {
            // Zero or negative counts leave the control list untouched.
            if (nCount <= 0) // 不显示
                return;

            // Example: nCount 5 with 2 existing controls creates 3; nCount 2 with 5 existing
            // creates none, and the surplus is hidden later by FinshRequestActivityDiy rather than
            // removed.
            int nCreateCtrl = nCount - this.vRankingViewCtrlList.Count;
            if (nCreateCtrl <= 0)   // 已经够了
                return;
            
            while(nCreateCtrl > 0)
            {
                RankingViewCtrl ctrl = new RankingViewCtrl();
                 // Each control is appended separately, so bound views see one collection change
                 // per new control.
                 this.vRankingViewCtrlList.Add(ctrl);
                nCreateCtrl--;
            }
        }
        // 查找出rankid对应的数据
        public ActivityDIYData FindDIYDataByRankId(int nRankId)
        {
            // Linear scan returning the first match; after caching, the list is in descending
            // weight, so with duplicate rank ids the higher-weight entry wins.
            foreach (var item in vCurrentActivityDIYList)
            {
                if (item.iRankId == nRankId)
                    return item;
            }
            // A miss is logged and returns null, which the click handler treats as nothing to
            // open.
            TafLog log = new TafLog(string.Format("activitydiy: 查找资源失败 nRankId={0}", nRankId));
            CommImpl.Impl.PostMessage(log);

            return null;
        }

        // 格局1：点击排行榜按钮，发送消息给diy模块，然后通过snapshot通过window窗体弹出来
        // 格局2：点击排行榜按钮，打开H5页面

        // 参考：ViewerView.OnToolTopWindows
        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool whose text is "True" or "False", which bool.Parse
                // accepts. Only the hide transition acts: both child windows close when their
                // owner hides, and showing the owner again does not reopen them.
                bool visible = bool.Parse(e.NewValue.ToString());
                if (!visible)
                {
                    if (_mainWin != null && _mainWin.IsVisible)
                        _mainWin.CloseRankingViewWin();

                    if (_webViewerWin != null && _webViewerWin.IsVisible)
                        _webViewerWin.CloseWebViewerWin();
                }
            }
            catch (Exception)
            { }
        }

        public void ShowRankingViewWin(ActivityDIYData diyData)
        {
            try
            {
                // The window is built once and reused until closed. Its owner is the visible
                // window from GetVideoPlayWindow, otherwise the main window, and that owner's
                // IsVisibleChanged is hooked so hiding the owner closes this window as well.
                if (_mainWin == null)
                {
                    _mainWin = new RankingWindow();
                    _mainWin.Closed += (s, e) =>
                    {
                        // Closing runs ViewModelBase.Cleanup and clears the field, so the next
                        // call builds a fresh window.
                        Cleanup();
                        _mainWin = null;
                    };

                    // GetVideoPlayWindow already falls back to the main window, so the else branch
                    // is taken mainly when the returned window is not visible.
                    Window videoPlayWin = GetVideoPlayWindow();
                    if (videoPlayWin != null && videoPlayWin.IsVisible)
                    {
                        _mainWin.Owner = videoPlayWin;
                        videoPlayWin.IsVisibleChanged += MainWindow_IsVisibleChanged;
                    }

                    else
                    {
                        _mainWin.Owner = System.Windows.Application.Current.MainWindow;
                        System.Windows.Application.Current.MainWindow.IsVisibleChanged += MainWindow_IsVisibleChanged;
                    }
                }
                
                // 状态改为可以打开
                if (_mainWin != null)
                {
                    ReportEvent repEvent = new ReportEvent();
                    // Example: rank id 7 posts the report key Show/Audience/LiveRoom/Activity/7
                    // every time this method shows the window.
                    repEvent.sEventKey = string.Format("Show/Audience/LiveRoom/Activity/{0}", diyData.iRankId);
                    CommImpl.Impl.PostMessage(repEvent);

                    if (diyData != null)
                    {
                        _mainWin.ShowWindow(diyData, currentAnchorInfo);
                    }
                }
            }
            catch (Exception)
            { }
        }

        public void ShowWebViewWin(ActivityDIYData diyData)
        {
            try
            {
                // A window that exists but is hidden is closed first; if that raises Closed, the
                // handler below clears the field and the next block builds a new one.
                if (_webViewerWin != null && !_webViewerWin.IsVisible)
                {
                    _webViewerWin.CloseWebViewerWin();
                }

                // 不存在的时候重新创建
                if (_webViewerWin == null)
                {
                    _webViewerWin = new WebViewWindow();
                    Window videoPlayWin = GetVideoPlayWindow();
                    // Unlike the ranking window, an owner is set only when the video window is
                    // visible; otherwise the web window has no owner and is not tied to any
                    // window's visibility.
                    if (videoPlayWin != null && videoPlayWin.IsVisible)
                    {
                        _webViewerWin.Owner = videoPlayWin;
                        videoPlayWin.IsVisibleChanged += MainWindow_IsVisibleChanged;
                    }

                    _webViewerWin.Closed += (s, e) =>
                    {
                        try
                        {
                            // Clearing the field on Closed is what lets the next ShowWebViewWin
                            // call build a new window.
                            _webViewerWin = null;
                        }
                        catch
                        { }
                    };
                }
                
                if (_webViewerWin != null)
                {
                    // Null data only logs; the existing window is left as it is.
                    if (diyData != null)
                    {
                        _webViewerWin.ShowUrl(diyData);
                    }
                    else
                    {
                        TafLog log = new TafLog(string.Format("activitydiy: ActivityDIYData empty cannot show H5 window"));
                        CommImpl.Impl.PostMessage(log);
                    }
                }
            }
            catch
            {
            }
        }

        public void CloseWebViewWin()
        {
            if (_webViewerWin != null)
            {
                // Closes with Window.Close; the field is nulled here and, if Closed fires, set to
                // the same null again by its handler.
                _webViewerWin.Close();
                _webViewerWin = null;
            }
        }

        public Window GetVideoPlayWindow()
        {
            try
            {
                // Prefers the shared tool window; a null value or any exception falls back to the
                // main window, so the result is non-null whenever the application has a main
                // window.
                Window ret = global::MsgBus.CenterInfo.Instance().toolWindow;
                if (ret != null)
                    return ret;
            }
            catch (Exception)
            { }

            return System.Windows.Application.Current.MainWindow;
        }

        // 停播的时候，重置DIy的配置
        private void ResetDIYDefault()
        {
            try
            {
                // Stopping a pending delay keeps the previous anchor's one-second request from
                // firing after the reset.
                if (delayRequestTimer.Enabled)
                {
                    delayRequestTimer.Stop();
                }

                 // 隐藏上次需要显示的入口
                HideAllActivityBtns();

                // The hide message is sent first because HideAllActivityBtns returns early once
                // the list is empty. The collection is replaced rather than cleared because the
                // current list can be the cache entry's own list, and clearing it would empty the
                // cache.
                vCurrentActivityDIYList = new ObservableCollection<ActivityDIYData>();
                currentAnchorInfo.sHeaderPicUrl = "";
                currentAnchorInfo.sNickName = "";
                // bRankAnchorLiving is not reset here; DoStart and the anchor request handler each
                // set it again.
                currentAnchorInfo.lPid = 0;
                currentAnchorInfo.lSid = 0;
                currentAnchorInfo.lTid = 0;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 隐藏diy按钮从按钮名称
        /// </summary>
        private void HideAllActivityBtns()
        {
            // Nothing is sent when either list is empty; otherwise the smaller count is used, e.g.
            // 4 controls and 2 activities hide only the first 2 controls.
            if (vRankingViewCtrlList.Count <= 0 || vCurrentActivityDIYList.Count <= 0)
                return;


            ShowActivityButtons showActivityBtns = new ShowActivityButtons();
            showActivityBtns.activityButtonType = ActivityButtonType.activity_button_type_rankview;    // 按钮类型
            showActivityBtns.sAnchorName = currentAnchorInfo.sNickName;     // 用来拼接图表id
            showActivityBtns.lPid = currentAnchorInfo.lPid;
            for (var index = 0; index < vRankingViewCtrlList.Count && index < vCurrentActivityDIYList.Count; index++)
            {
                DIYActivityButtonData itemBtnData = new DIYActivityButtonData();
                itemBtnData.frameworkElement = vRankingViewCtrlList.ElementAt(index);
                // The name is read from the data last bound to the control through InitItemData,
                // not from the activity list.
                itemBtnData.sEnterName = vRankingViewCtrlList.ElementAt(index).itemDIYData.sEnterName;
                itemBtnData.bShow = false;
                showActivityBtns.activityButtonDataList.Add(itemBtnData);
            }
            CommImpl.Impl.PostMessage(showActivityBtns);
        }

        // 开播的时候接收diy配置通知
        internal void DoStart(long lPid, long lTid, long lSid, bool bLiving)
        {
            try
            {
                // All work is queued to the UI thread because it touches windows and bound
                // collections; the outer catch covers only the scheduling call.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // 打开状态的时候需要先关闭窗口,打了可以再打开
                    if (_mainWin != null)
                        _mainWin.CloseRankingViewWin();
                    if (_webViewerWin != null)
                        _webViewerWin.CloseWebViewerWin();

                    if (bLiving)
                    {
                        // Order matters: the reset hides the previous anchor's buttons while the
                        // old list and nick name are still set, and only then are the new ids
                        // written.
                        ResetDIYDefault();   // 显示重置diy默认设置
                        Cleanup(); // 取消以前的注册代理
                        currentAnchorInfo.lPid = lPid;
                        currentAnchorInfo.lTid = lTid;
                        currentAnchorInfo.lSid = lSid;
                        currentAnchorInfo.sHeaderPicUrl = global::MsgBus.CenterInfo.Instance().sRoomPresenterAvatar; // 头像
                        currentAnchorInfo.sNickName = global::MsgBus.CenterInfo.Instance().sRoomPresenterNick;         // 昵称
                        // Living is true only when tid and sid are both positive; e.g. tid 34 with
                        // sid 0 gives false even though bLiving was true.
                        currentAnchorInfo.bRankAnchorLiving = lTid > 0 && lSid > 0;

                        // 1S后请求活动配置数据
                        if (delayRequestTimer.Enabled)
                        {
                            delayRequestTimer.Stop();
                        }
                        // Stop then Start restarts the countdown, so start notices less than a
                        // second apart lead to one request using the latest ids.
                        delayRequestTimer.Start();
                    }
                    else
                    {
                        // Not living: the entries are hidden and cleared, and no request is made.
                        ResetDIYDefault();   // 显示重置diy默认设置
                        Cleanup(); // 取消以前的注册代理

                        if (_mainWin != null)
                            _mainWin.CloseRankingViewWin();
                        if (_webViewerWin != null)
                            _webViewerWin.CloseWebViewerWin();
                    }
                });
            }
            catch
            { }
        }

        // 注册api接口访问
        private void InitializeAction()
        {
            try
            {
                /// 开播的时候，请求活动diy的相关信息
                CommImpl.Impl.Register(typeof(GetDIYActivityRankIdInfoReq), (obj) =>
                {
                    try
                    {
                        // Anchor-side query: RequestActivityDIY is called with bCallFromAnchor
                        // true, so the result returns as a GetDIYActivityRankIdInfoRsp message
                        // instead of as entry buttons.
                        GetDIYActivityRankIdInfoReq req = obj as GetDIYActivityRankIdInfoReq;

                        if (req == null)
                        {
                            TafLog log = new TafLog(string.Format("activitydiy: GetDIYActivityRankIdInfoReq为空,直接返回"));
                            CommImpl.Impl.PostMessage(log);
                            return;
                        }

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // ResetDIYDefault clears the nick name and avatar, and GetAnchorInfo
                            // refills them only when its UserInfoRsp arrives, so they can be empty
                            // until then.
                            ResetDIYDefault();
                            GetAnchorInfo(); // 设置主播相关信息

                            // Living is forced true here, unlike DoStart, which derives it from
                            // tid and sid.
                            currentAnchorInfo.bRankAnchorLiving = true;
                            currentAnchorInfo.lPid = req.anchorPid;
                            currentAnchorInfo.lTid = req.anchorTid;
                            currentAnchorInfo.lSid = req.anchorSid;

                            long lRoomId = req.anchorRoomId;
                            int nGameId = (int)req.anchorGameId;

                            TafLog log = new TafLog(string.Format("activitydiy: GetDIYActivityRankIdInfoReq lPid={0},lTid={1},lSid={2},lRoomId={3},lGameid={4}", req.anchorPid, req.anchorTid, req.anchorSid, lRoomId, nGameId));
                            CommImpl.Impl.PostMessage(log);

                            // 活动配置中的pid,tid,sid将不再使用，而是使用当前直播中的值
                            RequestActivityDIY(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid, lRoomId, nGameId,true);
                        });
                    }
                    catch (Exception)
                    { }
                });

                // 交互中接收到用户点击的事件
                CommImpl.Impl.Register(typeof(OpenActivityDIYRankDlgReq), (obj) =>
                {
                    try
                    {
                        // A click on an entry carries only the rank id; the lookup runs on the UI
                        // thread against whatever list is current at that moment.
                        OpenActivityDIYRankDlgReq req = obj as OpenActivityDIYRankDlgReq;
                        if (req == null)
                        {
                            TafLog log = new TafLog(string.Format("activitydiy: OpenActivityDIYRankDlgReq为空,直接返回 "));
                            CommImpl.Impl.PostMessage(log);
                            return;
                        }

                        int nRankId = req.rankId;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                TafLog log = new TafLog(string.Format("activitydiy: 主播端调用显示 rankid={0}", nRankId));
                                CommImpl.Impl.PostMessage(log);

                                ActivityDIYData diyDataRet = FindDIYDataByRankId(nRankId);
                                if (diyDataRet != null)
                                {
                                    // iBtnClickJump holds the server's iIconPage value: 2 opens
                                    // the ranking window, 3 opens the web page window, and any
                                    // other value does nothing.
                                    int jumpType = diyDataRet.iBtnClickJump;
                                    if (jumpType == 2)  // 排行榜
                                    {
                                        ShowRankingViewWin(diyDataRet);
                                    }
                                    else if (jumpType == 3) // H5页面
                                    {
                                        ShowWebViewWin(diyDataRet);
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                        });

                    }
                    catch (Exception)
                    { }
                });
            }
            catch (Exception)
            { }
        }

        // 获取主播头像和昵称
        private void GetAnchorInfo()    ///  UserInfoReq
        {
            try
            {
                UserInfoReq userInfoReq = new UserInfoReq();
                // The callback writes straight into the shared anchor info; a null reply or one
                // that is not a UserInfoRsp leaves it unchanged.
                userInfoReq.act += (obj) =>
                {
                    if (obj != null)
                    {
                        UserInfoRsp rsp = obj as UserInfoRsp;
                        if (rsp != null)
                        {
                            currentAnchorInfo.sHeaderPicUrl = rsp.HeaderUrl;
                            currentAnchorInfo.sNickName = rsp.UserNick;

                            TafLog log = new TafLog(string.Format("activitydiy: 主播端调用, 获取昵称和头像 sNickName={0},url={1}", currentAnchorInfo.sNickName,currentAnchorInfo.sHeaderPicUrl));
                            CommImpl.Impl.PostMessage(log);
                        }
                    }
                };
                CommImpl.Impl.SendMessage(userInfoReq);
            }
            catch (Exception)
            { }
        }

        private void FinshRequestActivityDiy(bool bCallFromAnchor, ObservableCollection<ActivityDIYData> vList, string mapKey)
        {
            try
            {
                // Stale-result guard: the key the request was made for must equal the current
                // anchor's key. Example: a reply for diy_1_2_3 that arrives after DoStart switched
                // to tid 5, sid 6 (key diy_1_5_6) is logged and dropped.
                string currentKey = GetCacheMapKey(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid);
                if (currentKey != mapKey)
                {
                    TafLog log = new TafLog(string.Format("activitydiy: 请求结束返回的和当前的主播信息不一样,不更新入口 lPid={0},lTid={1},lSid={2},currentKey={3},paramKey={4}", currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid,currentKey,mapKey));
                    CommImpl.Impl.PostMessage(log);
                    return;
                }
                {
                    // vList is the cache entry's own list, so the current list and the cache share
                    // one object until the next reset replaces the collection.
                    vCurrentActivityDIYList = vList;

                    // 不用开启独立线程,不同的diy项是通过不同的资源id做标识的，不会冲突
                    StartDownloadResuouce();


                    // 接口调用过来的时候,不发送消息,而是直接返回数据
                    if (bCallFromAnchor)
                    {
                        // The anchor path copies each entry's rank id, icon, name, weight, jump
                        // type and URL into plain data items in cache order (descending weight)
                        // and posts them; no controls are created or changed.
                        List<DIYActivityRankIdData> rankIdList = new List<DIYActivityRankIdData>(); //diy数据             
                        for (var index = 0; index < vCurrentActivityDIYList.Count; index++)
                        {
                            DIYActivityRankIdData data = new DIYActivityRankIdData();
                            data.iRankId = vCurrentActivityDIYList.ElementAt(index).iRankId;
                            data.sEnterIcon = vCurrentActivityDIYList.ElementAt(index).sEnterIcon;
                            data.sEnterName = vCurrentActivityDIYList.ElementAt(index).sEnterName;
                            data.iWeight = vCurrentActivityDIYList.ElementAt(index).iWeight;
                            data.iBtnClickJump = vCurrentActivityDIYList.ElementAt(index).iBtnClickJump;
                            data.sJumpBrowserUrl = vCurrentActivityDIYList.ElementAt(index).sJumpBrowserUrl;
                            rankIdList.Add(data);
                        }

                        GetDIYActivityRankIdInfoRsp rsp = new GetDIYActivityRankIdInfoRsp();
                        rsp.rankIdList = rankIdList;
                        CommImpl.Impl.PostMessage(rsp);
                    }
                    else
                    {
                        // The viewer path grows the controls to at least the activity count first,
                        // so nMinVal below normally equals the number of activities.
                        CreateRankingViewCtrlList(vCurrentActivityDIYList.Count);

                        ShowActivityButtons showActivityBtns = new ShowActivityButtons();
                        showActivityBtns.activityButtonType = ActivityButtonType.activity_button_type_rankview;    // 按钮类型
                        showActivityBtns.sAnchorName = currentAnchorInfo.sNickName;     // 用来拼接图表id
                        showActivityBtns.lPid = currentAnchorInfo.lPid;
                        //控件数量和排行榜数量，哪个少按那个算
                        int nMinVal = vCurrentActivityDIYList.Count < vRankingViewCtrlList.Count ? vCurrentActivityDIYList.Count : vRankingViewCtrlList.Count;
                        // Example: 3 activities and 5 controls bind and show controls 0 to 2 with
                        // activities 0 to 2, and the loop after this one hides controls 3 and 4.
                        for (var index = 0; index < nMinVal; index++)
                        {
                            DIYActivityButtonData itemBtnData = new DIYActivityButtonData();
                            itemBtnData.weight = vCurrentActivityDIYList.ElementAt(index).iWeight;
                            itemBtnData.frameworkElement = vRankingViewCtrlList.ElementAt(index);
                            itemBtnData.sEnterName = vCurrentActivityDIYList.ElementAt(index).sEnterName;
                            itemBtnData.bShow = true;
                            showActivityBtns.activityButtonDataList.Add(itemBtnData);

                            RankingViewCtrl rankingViewCtrl = vRankingViewCtrlList.ElementAt(index);
                            if (rankingViewCtrl != null)
                            {
                                // Binds the activity to the control; this is the data that
                                // HideAllActivityBtns and the hide loop below later read back
                                // through itemDIYData.
                                rankingViewCtrl.InitItemData(vCurrentActivityDIYList.ElementAt(index), index);          // udb界面

                                TafLog log = new TafLog(string.Format("需要显示的活动 index={0},anchorName={1},lpid={2},activity={3}", index, currentAnchorInfo.sNickName, currentAnchorInfo.lPid, itemBtnData.sEnterName));
                                CommImpl.Impl.PostMessage(log);
                            }
                        }

                        // Surplus controls left over from an anchor with more activities are sent
                        // with bShow false so their old buttons disappear.
                        for (var index = nMinVal; index < vRankingViewCtrlList.Count; index++)
                        {
                            DIYActivityButtonData itemBtnData = new DIYActivityButtonData();
                            itemBtnData.frameworkElement = vRankingViewCtrlList.ElementAt(index);
                            itemBtnData.sEnterName = vRankingViewCtrlList.ElementAt(index).itemDIYData.sEnterName;
                            itemBtnData.bShow = false;
                            showActivityBtns.activityButtonDataList.Add(itemBtnData);
                        }
                        CommImpl.Impl.PostMessage(showActivityBtns);     // UI界面被按下
                    }
                }

            }
            catch (Exception)
            { }
        }

        private string GetCacheMapKey(long pidVal,long tidVal,long sidVal)
        {
            // Example: pid 12, tid 34, sid 0 gives "diy_12_34_0". The same key is used for the
            // cache lookup, for the request's extra parameter and for the stale-result check.
            return string.Format("diy_{0}_{1}_{2}", pidVal, tidVal, sidVal);
        }

        private void RequestActivityDIY(long lPid, long lTid, long lSid, long lRoomId,int iGameId, bool bCallFromAnchor)
        {
            string sMapKey = GetCacheMapKey(lPid, lTid, lSid);
            if (rankingDIYCacheMap.ContainsKey(sMapKey))   // 存在缓沉
            {
                // Environment.TickCount is the int millisecond count since system start. Example:
                // cached at 100000 and now 130000 gives 30000, which is under 60000, so the cached
                // list is reused.
                int tickCount = Environment.TickCount;
                if (tickCount - rankingDIYCacheMap[sMapKey].tickCount < 60 * 1000)   // 再缓存时间内
                {
                    // Cache hits are still queued through the dispatcher, so they are applied the
                    // same way as a network reply.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>     // worker线程是没有创建winsow对象的
                    {
                        // vCurrentActivityDIYList 与 rankingDIYCacheMap[sMapKey].vActivityDIYList数据是同步的
                        FinshRequestActivityDiy(bCallFromAnchor, rankingDIYCacheMap[sMapKey].vActivityDIYList,sMapKey);
                    });
                    return;
                }
                else
                {
                    // An expired entry is removed here, and a fresh request is sent below.
                    rankingDIYCacheMap.Remove(sMapKey);
                }
            }

            ActivityDIYReq diyReq = new ActivityDIYReq();
            diyReq.tUserId = global::MsgBus.CenterInfo.Instance().UserId();
            diyReq.lPid = lPid;
            diyReq.lTid = lTid;
            diyReq.lSid = lSid;
            diyReq.lRoomId = lRoomId;
            diyReq.iGameId = iGameId;

            TafLog log = new TafLog(string.Format("开始请求: tUserId={0},lPid={1},lTid={2},lSid={3},lRoomId={4},iGameId={5},fromAnchor={6}", diyReq.tUserId.lUid, diyReq.lPid, diyReq.lTid, diyReq.lSid, diyReq.lRoomId, diyReq.iGameId, bCallFromAnchor));
            CommImpl.Impl.PostMessage(log);

            TafReq req = new TafReq();
            // The request is packed for "ActivityUIServer" with function "getDIYActivityInfo". The
            // key and caller flag travel in TempObj and return as the callback's second argument,
            // so the reply is filed under the key it was requested for even if the anchor fields
            // have changed since.
            req.Pack = Wup.WupHelper.MakeupPacket(diyReq, "ActivityUIServer", "getDIYActivityInfo");
            DIYRequestExtraParam requestParam = new DIYRequestExtraParam();
            requestParam.sKey = sMapKey;
            requestParam.bCallFromAnchor = bCallFromAnchor;
            req.TempObj = requestParam;

            req.act2 = (pk, param) =>
            {
                UniPacket pack = pk;
                DIYRequestExtraParam extraParam = param as DIYRequestExtraParam;
                // A null packet ends the request silently: nothing is cached and no result is
                // delivered.
                if (pack == null)
                {
                    return;
                }

                ActivityDIYRsp activityDIYRsp = Wup.WupHelper.PacketToResp<ActivityDIYRsp>(pack);
                // A reply that does not decode is also dropped silently.
                if (activityDIYRsp != null)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            ObservableCollection<ActivityDIYData> vList = new ObservableCollection<ActivityDIYData>();
                            for (var index = 0; index < activityDIYRsp.vActList.Count; index++)
                            {
                                ActIssueItem item = activityDIYRsp.vActList.ElementAt(index);

                                // Only items whose status is exactly 1 are kept; the rest are
                                // logged and skipped, and their index is still used in the logs.
                                if (item.tPCCfg.iSatus != 1)
                                {
                                    TafLog log2 = new TafLog(string.Format("无效diy活动,直接跳过 index={0} iSatus={1}, iRankId={2},iWeight={3}", index,item.tPCCfg.iSatus,
                                        item.tPCCfg.iRankId, item.tInfo.iWeight));
                                    CommImpl.Impl.PostMessage(log2);

                                    continue;
                                }

                                ActivityDIYData temp = new ActivityDIYData();

                                // 运行时字段
                                temp.iRankId = item.tPCCfg.iRankId;
                                // The server's iIconPage becomes the jump type that both the click
                                // handler and StartDownloadResuouce switch on.
                                temp.iBtnClickJump = item.tPCCfg.iIconPage;
                                temp.sJumpBrowserUrl = item.tPCCfg.sJumpUrl;

                                // ！！！ si_icon_page  ==2  svr_resource表中的url地址（软件挂载的话是key值）
                                // ！！！当 si_icon_page  ==3 会将svr_h5_material的值返回

                                if (item.tPCCfg.iIconPage == 2)
                                {
                                    // 在返回的字符串中匹配到?的右边一个非空值作为hash值,（strVal=323232?1263534543）结果为1263534543
                                    for (var index2 = 0; index2 < item.tPCCfg.vCommUrl.Count; index2++)
                                    {
                                        // Takes the first URL whose text after the first '?' is
                                        // non-empty. Example: "pkg.zip?abc" splits into
                                        // ["pkg.zip", "abc"], giving hash "abc"; "pkg.zip?" gives
                                        // an empty second part and is skipped; "a?b?c" gives "b".
                                        var url = item.tPCCfg.vCommUrl.ElementAt(index2);
                                        if (url != null && url.Length > 0)
                                        {
                                            char[] chars = { '?' };
                                            string[] strArray = url.Split(chars);
                                            if (strArray != null && strArray.Length >= 2)
                                            {
                                                string strHash = strArray[1];
                                                if (strHash.Length > 0)
                                                {
                                                    // Only the URL that supplied the hash is added, so
                                                    // this loop puts at most one entry into
                                                    // vResourceZipUrlList.
                                                    temp.vResourceZipUrlList.Add(url);
                                                    temp.sHash = strHash;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (item.tPCCfg.iIconPage == 3)
                                {
                                    // The same '?' rule applies to the H5 material; when the text
                                    // after it is empty or missing, neither sH5Material nor sHash
                                    // is assigned for this item.
                                    string val = item.tPCCfg.sH5Material;
                                    if (val != null && val.Length > 0)
                                    {
                                        char[] chars = { '?' };
                                        string[] strArray = val.Split(chars);
                                        if (strArray != null && strArray.Length >= 2)
                                        {
                                            string strHash = strArray[1];
                                            if (strHash.Length > 0)
                                            {
                                                temp.sH5Material = val;
                                                temp.sHash = strHash;
                                            }
                                        }
                                    }
                                }

                                // UI界面用到的字段
                                temp.sActName = item.tInfo.sActName;
                                temp.sEnterName = item.tInfo.sEnterName;
                                temp.iWeight = item.tInfo.iWeight;
                                temp.sBubbleTips = item.tInfo.sBubbleTips;
                                var enterIcon = item.tInfo.sEnterIcon;
                                temp.sEnterIcon = enterIcon;
                                if (enterIcon != null && enterIcon.Length > 0)
                                {
                                    // The icon is loaded from its URI on the UI thread. If the
                                    // text is not an absolute URI, the Uri constructor throws, and
                                    // the catch below abandons the whole reply, including the
                                    // cache update.
                                    BitmapImage enterImage = new BitmapImage();
                                    enterImage.BeginInit();
                                    enterImage.UriSource = new Uri(enterIcon);
                                    enterImage.EndInit();
                                    temp.sEnterImage = enterImage;
                                }

                                TafLog log3 = new TafLog(string.Format("有效的diy活动,index={0} iRankId={1}, iconPage={2},sEnterName={3},iWeight={4}", index, temp.iRankId,temp.iBtnClickJump,temp.sEnterName,temp.iWeight));
                                CommImpl.Impl.PostMessage(log3);

                                vList.Add(temp);
                            }

                            TafLog log4 = new TafLog(string.Format("返回的活动总数={0}",vList.Count));
                            CommImpl.Impl.PostMessage(log4);

                            // An empty result caches nothing and calls nothing further, so the
                            // entry list stays as the last reset left it and no anchor reply or
                            // button message is posted.
                            if (vList.Count > 0)
                            {
                                // 设置缓存
                                RankingViewDIYDataCache cache = new RankingViewDIYDataCache();
                                // OrderByDescending is stable, so equal weights keep server order.
                                // Example: weights 5, 9, 5 become 9, 5, 5, with the two 5s in
                                // their original order.
                                foreach (var item in vList.OrderByDescending(data => data.iWeight))
                                {
                                    cache.vActivityDIYList.Add(item);
                                }
                                // The timestamp is taken after parsing, so the one-minute window
                                // counts from when the reply was processed.
                                cache.tickCount = Environment.TickCount;
                                // Remove comes before Add because Dictionary.Add throws on an
                                // existing key, and two requests for the same key can both be in
                                // flight.
                                if (rankingDIYCacheMap.ContainsKey(extraParam.sKey))
                                {
                                    rankingDIYCacheMap.Remove(extraParam.sKey);
                                }
                                rankingDIYCacheMap.Add(extraParam.sKey, cache);

                                // 请求结束
                                FinshRequestActivityDiy(extraParam.bCallFromAnchor, cache.vActivityDIYList, extraParam.sKey);                    
                            }
                        }
                        catch (Exception)
                        { }
                    });
                }
            };

            NetImpl.Impl.NetRequest(req);   // 发送请求
        }

        /// <summary>
        /// 开始下载resuource服务器或者svr_h5_material服务器的资源
        /// </summary>
        public void StartDownloadResuouce()
        {
            try
            {
                foreach (var item in vCurrentActivityDIYList)
                {
                    // Jump type 2 downloads the first resource URL with its hash, type 3 downloads
                    // the H5 material, and other entries start no download.
                    if (item.iBtnClickJump == 2)    // svr_resource
                    {
                        if (item.vResourceZipUrlList.Count > 0)
                        {
                            DownloadDIYConfig config = new DownloadDIYConfig();
                            // Each callback closes over its own item, so a late download still
                            // writes into that ActivityDIYData after the current list has been
                            // replaced; the write itself is queued to the UI thread.
                            config.actSucceed = (obj) =>
                            {
                                RankingViewDIYResourceData resourceData = obj as RankingViewDIYResourceData;
                                if (resourceData == null)
                                {
                                    TafLog log = new TafLog(string.Format("activitydiy:下载回调,但是参数为空,rankid={0},enterName={1}", item.iRankId, item.sEnterName));
                                    CommImpl.Impl.PostMessage(log);
                                    return;
                                }

                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    TafLog log = new TafLog(string.Format("activitydiy:下载回调,给tDIYResourceData赋值,rankid={0},enterName={1}", item.iRankId, item.sEnterName));
                                    CommImpl.Impl.PostMessage(log);
                                    item.tDIYResourceData = resourceData;
                                });
                                 
                            };
                            config.StartDownload(item.iRankId, item.vResourceZipUrlList[0], item.sHash);
                        }
                    }
                    else if (item.iBtnClickJump == 3)   // svr_h5_material
                    {
                        if (!string.IsNullOrEmpty(item.sH5Material))
                        {
                            DownloadH5Config config = new DownloadH5Config();
                            // Same pattern as above, but the result goes into tH5ResourceData; a
                            // result of the wrong type is only logged.
                            config.actSucceed = (obj) =>
                            {
                                RankingViewH5ResourceData resourceData = obj as RankingViewH5ResourceData;
                                if (resourceData == null)
                                {
                                    TafLog log = new TafLog(string.Format("activitydiy:下载回调,但是参数为空,rankid={0},enterName={1}", item.iRankId, item.sEnterName));
                                    CommImpl.Impl.PostMessage(log);
                                    return;
                                }

                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    TafLog log = new TafLog(string.Format("activitydiy:下载回调,给tDIYResourceData赋值,rankid={0},enterName={1}", item.iRankId, item.sEnterName));
                                    CommImpl.Impl.PostMessage(log);
                                    item.tH5ResourceData = resourceData;
                                });

                            };
                            config.StartDownload(item.iRankId, item.sH5Material, item.sHash);
                        }
                    }
                }

            }
            catch (Exception)
            { }

        }

        #region property
        public ObservableCollection<ActivityDIYData> vCurrentActivityDIYList
        {
            get { return _vCurrentActivityDIYList; }
            // MvvmLight's Set raises PropertyChanged only when the value differs, so replacing the
            // collection notifies bindings, while in-place adds rely on the collection's own
            // change events.
            set { this.Set("vCurrentActivityDIYList", ref _vCurrentActivityDIYList, value); }
        }
        public RankingViewData currentAnchorInfo
        {
            get { return _currentAnchorInfo; }
            set { this.Set("currentAnchorInfo", ref _currentAnchorInfo, value); }
        }
        public ObservableCollection<RankingViewCtrl> vRankingViewCtrlList
        {
            get { return _vRankingViewCtrlList; }
            set { this.Set("vRankingViewCtrlList", ref _vRankingViewCtrlList, value); }
        }
        #endregion
    }
}
