/*
 * Keeps one shared view model that turns room and anchor changes into DIY activity entries, side
 * buttons and web windows. A LoadDIYActivity message or an anchor request resets the anchor fields
 * and calls RequestActivityDIY. That call answers from a 60-second cache keyed by pid, tid and
 * sid, or sends a network request whose callback filters, sorts and caches the entries.
 * FinshRequestActivityDiy drops results for a key that is no longer current, then stores the list,
 * starts resource downloads and either reports to the anchor callback or shows and hides pooled
 * buttons. Empty results hide the buttons through a restartable one-second timer.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Zenterix.RoomExtra.DIYActivity.Win;
using System.Timers;
using BelvaTra.UILibrary.Helper;


namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    /// <summary>
    /// Network and download callbacks move to the UI thread before they touch the lists, cache or
    /// entries, and the in-file callers of RequestActivityDIY reach it from inside InvokeOnUIAsync
    /// blocks. The hide timer is the exception: it builds its hide message from its own Elapsed
    /// thread.
    /// </summary>
    class DIYActivityModel : BelvaTra.UILibrary.Helper.ViewModelBase
    {
        /// <summary>
        /// Filled lazily by Instance() under LockInstance, so only one model is built.
        /// </summary>
        public static DIYActivityModel _instance = null;
        /// <summary>
        /// Guards creation in Instance(), so two threads that both pass the first null check still
        /// build only one model.
        /// </summary>
        private static readonly object LockInstance = new object();

        /// <summary>
        /// Ranking window reference; OnMainWinClosed resets it to null, and DoStart or a hidden
        /// owner window closes it.
        /// </summary>
        private RankingWindow _mainWin;
        /// <summary>
        /// Movable H5 window from ShowWebViewWin; its Closed handler resets this to null, so the
        /// next show builds a new window.
        /// </summary>
        private DiyActivityWebWindow _webViewerWin;
        /// <summary>
        /// Floating H5 window from ShowWebViewFloatWin; kept and cleared separately from the
        /// movable one, so both can be open at once.
        /// </summary>
        private DiyActivityFloatWebWindow _webViewerFloatWin;
        // 当一次请求会话结束时，可能发现没有需要展示的活动入口按钮，那么需要延时一段时间隐藏之前的按钮
        private Timer delayHideTimer;

        /// <summary>
        /// Creates the hide timer first and then calls Init, so the registered message handler can
        /// reach DelayHideActivityBtns and FinshRequestActivityDiy with the timer already built.
        /// </summary>
        internal DIYActivityModel()
        {
            delayHideTimer = new Timer();
            // 最后一次请求结束后，被动请求时，是否超过1S会隐藏所有入口按钮
            delayHideTimer.Interval = 1000;
            // System.Timers.Timer raises Elapsed on a thread-pool thread when no
            // SynchronizingObject is set, and repeats while AutoReset is true. Stopping inside the
            // handler makes each Start fire exactly one hide.
            delayHideTimer.Elapsed += (s, e) =>
            {
                try
                {
                    delayHideTimer.Stop();
                    // Runs on the timer thread, so HideAllActivityBtns is reached off the UI
                    // thread and passes the display change to UIDispatcher as a message.
                    HideAllActivityBtns();
                }
                catch (Exception ex)
                {

                }
            };

            Init();

        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops a thread that waited on the lock from building a second model.
        /// </summary>
        public static DIYActivityModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new DIYActivityModel();
                    }
                }
            }
            return _instance;
        }

        private void Init()
        {
            InitializeAction();
        }

        /// <summary>
        /// Holds the entries for the current key. FinshRequestActivityDiy replaces it with the
        /// cached, weight-sorted list, and ResetDIYDefault replaces it with a new empty one.
        /// </summary>
        private ObservableCollection<ActivityDIYData> _vCurrentActivityDIYList = new ObservableCollection<ActivityDIYData>();
        /// <summary>
        /// 当前有效的DIY活动列表，主播开播后设置此变量
        /// </summary>
        public ObservableCollection<ActivityDIYData> vCurrentActivityDIYList
        {
            get { return _vCurrentActivityDIYList; }
            set { Set(() => this.vCurrentActivityDIYList, ref _vCurrentActivityDIYList, value); }
        }

        /// <summary>
        /// 当前锚点主播信息
        /// </summary>
        private RankingViewData _currentAnchorInfo = new RankingViewData();
        /// <summary>
        /// ResetDIYDefault clears this object's fields in place rather than replacing it, so
        /// anything holding the same RankingViewData sees the cleared values.
        /// </summary>
        public RankingViewData currentAnchorInfo
        {
            set { Set(() => this.currentAnchorInfo, ref _currentAnchorInfo, value); }
            get { return _currentAnchorInfo; }
        }

        /// <summary>
        /// 同一主播DIY列表缓存数据,避免反复拉取
        /// </summary>
        private Dictionary<string, RankingViewDIYDataCache> rankingDIYCacheMap = new Dictionary<string, RankingViewDIYDataCache>();

        /// <summary>
        /// 所有DIY入口按钮的集合
        /// </summary>
        private ObservableCollection<DIYActivityCtrl> _vDIYActivityBtnList = new ObservableCollection<DIYActivityCtrl>();
        /// <summary>
        /// Pool of button controls. CreateDIYActivityBtnList only ever grows it, so controls are
        /// reused and shown or hidden by index rather than recreated.
        /// </summary>
        public ObservableCollection<DIYActivityCtrl> vDIYActivityBtnList
        {
            get { return _vDIYActivityBtnList; }
            set { Set(() => this.vDIYActivityBtnList, ref _vDIYActivityBtnList, value); }
        }

        /// <summary>
        /// Restarting rather than just starting pushes the hide to one second after the latest
        /// empty or failed response. Example: empty responses at 0 ms and 700 ms hide the buttons
        /// at about 1700 ms, unless a current non-empty result stops the timer first.
        /// </summary>
        private void DelayHideActivityBtns()
        {
            try
            {
                if (delayHideTimer.Enabled) { delayHideTimer.Stop(); }
                delayHideTimer.Start();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Subscribes OnLoginStateChange to LoginService, so a login state change closes both web
        /// windows; a failure to subscribe is logged and does not reach the caller.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                // 需要监听扫码登录成功的回调事件
                BelvaTra.Login.LoginService.Instance.LoginStateChanged += OnLoginStateChange;
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.ToString());
            }
        }


        /// <summary>
        /// Closes both web windows on any login state change, whatever the new state in param. The
        /// null-conditional calls cover windows that were never opened.
        /// </summary>
        private void OnLoginStateChange(BelvaTra.Login.LoginContext param)
        {
            try
            {
                _webViewerWin?.CloseWebViewerWin();
                _webViewerFloatWin?.CloseWebViewerWin();
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.ToString());
            }
        }

        /// <summary>
        /// 创建左边入口按钮集合队列
        /// </summary>
        /// <param name="nCount"></param>
        public void CreateDIYActivityBtnList(int nCount)
        {
            // Zero or negative counts leave the pool untouched.
            if (nCount <= 0) { return; }

            // Only the shortfall is created. With 2 controls and nCount 5, three are added; with
            // nCount 1, loop is -1 and the pool keeps its 2.
            int loop = nCount - vDIYActivityBtnList.Count;
            while (loop > 0)
            {
                DIYActivityCtrl diyActivityBtn = new DIYActivityCtrl();
                vDIYActivityBtnList.Add(diyActivityBtn);
                loop--;
            }
        }

        /// <summary>
        /// 查找某个入口数据
        /// </summary>
        /// <param name="nRankId"></param>
        /// <returns></returns> 
        public ActivityDIYData FindDIYDataByRankId(int nRankId)
        {
            // Linear scan of the current list; the first entry with a matching rank id wins. A
            // miss logs the id and returns null, so callers have to handle null.
            foreach (var itemDIYData in vCurrentActivityDIYList)
            {
                if (nRankId == itemDIYData.iRankId)
                {
                    return itemDIYData;
                }
            }

            Logging.Impl.Info(string.Format("activitydiy: 查找资源失败 nRankId={0}", nRankId));
            return null;
        }

        #region 界面交互

        /// <summary>
        /// Hooked onto the owner of each newly created web window. When that owner becomes hidden,
        /// every visible ranking or web window is closed with it; becoming visible again does
        /// nothing.
        /// </summary>
        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed new IsVisible value; it is turned into text and parsed
                // back, so only a change to false enters the block.
                if (!bool.Parse(e.NewValue.ToString()))
                {
                    if (_mainWin != null && _mainWin.IsVisible)
                    {
                        _mainWin.CloseRankingViewWin();
                    }
                    if (_webViewerWin != null && _webViewerWin.IsVisible)
                    {
                        _webViewerWin.CloseWebViewerWin();
                    }
                    if (_webViewerFloatWin != null && _webViewerFloatWin.IsVisible)
                    {
                        _webViewerFloatWin.CloseWebViewerWin();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Drops the reference once the ranking window has closed, so later close calls skip it.
        /// </summary>
        private void OnMainWinClosed(object sender, EventArgs e)
        {
            _mainWin = null;
        }

        public void ShowRankingViewWin(ActivityDIYData diyData)
        {
            try
            {
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// 点击了活动入口:打开可移动/关闭的H5展示框
        /// </summary>
        /// <param name="diyData"></param>
        public void ShowWebViewWin(ActivityDIYData diyData)
        {
            // A window that exists but is hidden is closed first. If its Closed handler has reset
            // the field by then, the next block builds a fresh window instead of reusing the
            // hidden one.
            try
            {
                if (_webViewerWin != null && !_webViewerWin.IsVisible)
                {
                    _webViewerWin.CloseWebViewerWin();
                }

                // A new window gets the video play window as owner only when that window is
                // visible at that moment, and the owner's visibility then drives
                // MainWindow_IsVisibleChanged. Otherwise the new window has no owner.
                if (_webViewerWin == null)
                {
                    _webViewerWin = new DiyActivityWebWindow();
                    var win = GetVideoPlayWindow();
                    if (win != null && win.IsVisible)
                    {
                        _webViewerWin.Owner = win;
                        win.IsVisibleChanged += MainWindow_IsVisibleChanged;
                    }
                    // Clearing the field on Closed also covers windows closed by the user or by
                    // the window itself, not only those closed through CloseWebViewWin.
                    _webViewerWin.Closed += (s, e) =>
                    {
                        try
                        {
                            _webViewerWin = null;
                        }
                        catch
                        {
                        }
                    };
                }

                if (_webViewerWin != null)
                {
                    // A null entry leaves the window created but shows nothing in it; the failure
                    // is only logged.
                    if (diyData != null)
                    {
                        _webViewerWin.ShowUrl(diyData);
                    }
                    else
                    {
                        var iinfo = "activitydiy: ActivityDIYData empty cannot show H5 window;";
                        Logging.Impl.Error(iinfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// 悬浮窗口类型：
        /// 点击了活动入口:打开可移动/关闭的H5展示框
        /// </summary>
        /// <param name="diyData"></param>
        public void ShowWebViewFloatWin(ActivityDIYData diyData)
        {
            // Same flow as ShowWebViewWin, applied to the floating window and its own field. The
            // two windows are created, owned and cleared independently.
            try
            {
                if (_webViewerFloatWin != null && !_webViewerFloatWin.IsVisible)
                {
                    _webViewerFloatWin.CloseWebViewerWin();
                }

                if (_webViewerFloatWin == null)
                {
                    _webViewerFloatWin = new DiyActivityFloatWebWindow();
                    var win = GetVideoPlayWindow();
                    if (win != null && win.IsVisible)
                    {
                        _webViewerFloatWin.Owner = win;
                        win.IsVisibleChanged += MainWindow_IsVisibleChanged;
                    }
                    _webViewerFloatWin.Closed += (s, e) =>
                    {
                        try
                        {
                            _webViewerFloatWin = null;
                        }
                        catch
                        {
                        }
                    };
                }

                if (_webViewerFloatWin != null)
                {
                    if (diyData != null)
                    {
                        _webViewerFloatWin.ShowUrl(diyData);
                    }
                    else
                    {
                        var iinfo = "activitydiy: ActivityDIYData empty cannot show H5 window;";
                        Logging.Impl.Error(iinfo);
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }


        /// <summary>
        /// Closes both windows with Close and clears the fields at once, without waiting for their
        /// Closed handlers.
        /// </summary>
        public void CloseWebViewWin()
        {
            if (_webViewerWin != null)
            {
                _webViewerWin.Close();
                _webViewerWin = null;
            }

            if (_webViewerFloatWin != null)
            {
                _webViewerFloatWin.Close();
                _webViewerFloatWin = null;
            }
        }

        /// <summary>
        /// Prefers the tool window from CenterInfo. When that is null or reading it throws, the
        /// application's main window is returned instead, and that can also be null.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window CurWindow = Zenterix.MsgBus.CenterInfo.Instance.toolWindow;
                if (CurWindow != null)
                {
                    return CurWindow;
                }
            }
            catch { }

            return System.Windows.Application.Current.MainWindow;
        }

        #endregion


        #region 按钮入口

        /// <summary>
        /// DIY活动数据恢复默认
        /// </summary>
        private void ResetDIYDefault()
        {
            // The list is replaced instead of cleared because the current list can be the very
            // collection stored in rankingDIYCacheMap; Clear would also empty that cache entry.
            try
            {
                //清空活动列表
                vCurrentActivityDIYList = new ObservableCollection<ActivityDIYData>();

                // 默认主播基本信息
                currentAnchorInfo.sHeaderPicUrl = "";
                currentAnchorInfo.sNickName = "";
                // Zero ids make GetCacheMapKey yield diy_0_0_0 until DoStart or
                // RequestActivityDIYForAnchor sets new ids.
                currentAnchorInfo.lPid = 0;
                currentAnchorInfo.lSid = 0;
                currentAnchorInfo.lTid = 0;

            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 隐藏所有活动入口
        /// </summary>
        private void HideAllActivityBtns()
        {
            // Builds one kActivityRanking message that lists every pooled control with bShow false
            // and posts it once through UIDispatcher, so all entries hide together. Each name
            // comes from the control's own itemDIYData.
            try
            {
                Zenterix.RoomExtra.UPActivity.ShowActivityButtons showDIYActivityButtons = new Zenterix.RoomExtra.UPActivity.ShowActivityButtons();
                showDIYActivityButtons.activityButtonType = UPActivity.ActivityButtonType.kActivityRanking;

                for (int index = 0; index < vDIYActivityBtnList.Count; index++)
                {
                    UPActivity.DIYActivityButtonData GoComicsActivityButtonData = new UPActivity.DIYActivityButtonData();
                    GoComicsActivityButtonData.frameworkElement = vDIYActivityBtnList.ElementAt(index);
                    GoComicsActivityButtonData.sEnterName = vDIYActivityBtnList.ElementAt(index).itemDIYData.sEnterName;
                    GoComicsActivityButtonData.bShow = false;
                    showDIYActivityButtons.activityButtonDataList.Add(GoComicsActivityButtonData);
                }
                UIDispatcher.Instance.PostMessage(showDIYActivityButtons);
            }
            catch
            {

            }
        }

        #endregion

        #region 消息驱动

        /// <summary>
        /// 开播放播消息
        /// </summary>
        /// <param name="bLiving">开播为true 下播为false</param>
        internal void DoStart(bool bLiving)
        {
            try
            {
                // Everything here runs later on the UI thread. The ranking window is closed first,
                // whether the room starts or stops.
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    if (_mainWin != null)
                    {
                        _mainWin.CloseRankingViewWin();
                    }

                    if (bLiving)
                    {
                        ResetDIYDefault();
                        currentAnchorInfo.lPid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid;
                        currentAnchorInfo.lTid = Zenterix.MsgBus.CenterInfo.Instance.lRoomTid;
                        currentAnchorInfo.lSid = Zenterix.MsgBus.CenterInfo.Instance.lRoomSid;
                        currentAnchorInfo.sHeaderPicUrl = Zenterix.MsgBus.CenterInfo.Instance.sRoomPresenterAvatar;
                        currentAnchorInfo.sNickName = Zenterix.MsgBus.CenterInfo.Instance.sRoomPresenterNick;

                        // 请求榜单开通直播
                        currentAnchorInfo.bRankAnchorLiving = currentAnchorInfo.lTid > 0 && currentAnchorInfo.lSid > 0;
                        // bRankAnchorLiving is true only when tid and sid are both positive; for
                        // example tid 20 and sid 0 give false. The request below is sent either
                        // way.
                        try
                        {
                            int nkingGameId = Zenterix.MsgBus.CenterInfo.Instance.iRoomGameID;
                            string info = string.Format("activitydiy: before RequestActivityDIY lPid={0},", currentAnchorInfo.lPid) +
                                    string.Format("lTid={0},lSid={1},iGameId={2}", currentAnchorInfo.lTid, currentAnchorInfo.lSid, nkingGameId);
                            Logging.Impl.Info(info);

                            // Passive request on room entry: room id 0 and bCallFromAnchor false,
                            // so FinshRequestActivityDiy drives the side buttons instead of the
                            // anchor callback.
                            RequestActivityDIY(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid, 0, nkingGameId, false);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        // On stop, the entries and anchor ids are cleared; buttons already shown
                        // are not hidden by this branch.
                        ResetDIYDefault();
                        if (_mainWin != null)
                        {
                            _mainWin.CloseRankingViewWin();
                        }
                    }
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// 外部调用的开启回调
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                // The handler is registered under the full type name of LoadDIYActivity. An object
                // of any other type is ignored, and bEnter chooses start or stop.
                UIDispatcher.Instance.RegisterAsync(typeof(Zenterix.RoomExtra.UPLoad.LoadDIYActivity).ToString(), (object obj) =>
                {
                    try
                    {
                        Zenterix.RoomExtra.UPLoad.LoadDIYActivity diyActivityInfo = obj as Zenterix.RoomExtra.UPLoad.LoadDIYActivity;
                        if (diyActivityInfo != null)
                        {
                            if (diyActivityInfo.bEnter)
                            {
                                DoStart(true);
                            }
                            else
                            {
                                DoStart(false);
                            }
                        }
                    }
                    catch
                    {

                    }
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 主播点击请求活动,因为随时可能会变
        /// </summary>
        /// <param name="req"></param>
        public void RequestActivityDIYForAnchor(Zenterix.MsgBus.Model.GetDIYActivityRankIdInfoReq req)
        {
            try
            {
                // A null request is ignored and leaves the current state as it is.
                if (req == null)
                {
                    return;
                }

                // bRankAnchorLiving is forced to true here, unlike DoStart, which derives it from
                // tid and sid. The nickname and avatar stay blank after the reset.
                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    ResetDIYDefault();

                    currentAnchorInfo.bRankAnchorLiving = true;
                    currentAnchorInfo.lPid = req.lPid;
                    currentAnchorInfo.lTid = req.lTid;
                    currentAnchorInfo.lSid = req.lSid;

                    long lRoomId = req.lRoomId;
                    int iGameId = req.iGameId;
                    string info = string.Format("activitydiy: GetDIYActivityRankIdInfoReq lPid={0},lTid={1},lSid={2},lRoomId={3},lGameid={4}",
                        req.lPid, req.lTid, req.lSid, lRoomId, iGameId);
                    Logging.Impl.Info(info);

                    // Active request: bCallFromAnchor true routes the result to the anchor
                    // callback instead of the side buttons. The room id from req is sent, but it
                    // is not part of the cache key.
                    RequestActivityDIY(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid, lRoomId, iGameId, true);
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// 请求DIY数据完成
        /// </summary>
        /// <param name="bCallFromAnchor"></param>
        /// <param name="vList"></param>
        /// <param name="mapKey"></param>
        private void FinshRequestActivityDiy(bool bCallFromAnchor, ObservableCollection<ActivityDIYData> vList, string mapKey)
        {
            // Reached on the UI thread from both the cache-hit path and the network callback, and
            // both pass a key built by GetCacheMapKey, so the comparison below works for either.
            try
            {
                // 请求结束返回的和当前的主播信息不一样,不会更新入口
                string currentKey = GetCacheMapKey(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid);
                // Responses can come back after the room or anchor changed. Only a result whose
                // key matches the current pid/tid/sid may update the buttons. A stale one leaves
                // them, and any pending hide, as they are.
                if (currentKey != mapKey)
                {
                    Logging.Impl.Info(string.Format("activitydiy: 请求结束返回的和当前的主播信息不一样,不更新入口 lPid={0},", currentAnchorInfo.lPid) +
                            string.Format("lTid={0},lSid={1},", currentAnchorInfo.lTid, currentAnchorInfo.lSid) +
                            "currentKey=" + currentKey + ",paramKey=" + mapKey);
                    return;
                }

                // A current result has arrived, so any pending one-second hide from an earlier empty
                // or failed response is cancelled. Buttons that are about to be refreshed are not
                // hidden under it.
                if (delayHideTimer.Enabled) { delayHideTimer.Stop(); }

                // The current list becomes the cached collection itself, which is why
                // ResetDIYDefault swaps in a new list instead of clearing this one.
                vCurrentActivityDIYList = vList;
                // Downloads start for every entry in the new list, even when the data came from
                // the cache.
                StartDownloadResuouce();

                if (bCallFromAnchor)
                {
                    // 通知主播获取的数据
                    List<Zenterix.MsgBus.Model.DIYActivityRankIdData> activityRankIdDataList = new List<Zenterix.MsgBus.Model.DIYActivityRankIdData>();
                    // Copies six fields of each entry into a plain list for the anchor callback.
                    // Nothing is sent if no callback is set, and the side buttons are left
                    // untouched on this path.
                    for (int index = 0; index < vCurrentActivityDIYList.Count; index++)
                    {
                        Zenterix.MsgBus.Model.DIYActivityRankIdData itemData = new Zenterix.MsgBus.Model.DIYActivityRankIdData();
                        itemData.iRankId = vCurrentActivityDIYList.ElementAt(index).iRankId;
                        itemData.sEnterIcon = vCurrentActivityDIYList.ElementAt(index).sEnterIcon;
                        itemData.sEnterName = vCurrentActivityDIYList.ElementAt(index).sEnterName;
                        itemData.iWeight = vCurrentActivityDIYList.ElementAt(index).iWeight;
                        itemData.iBtnClickJump = vCurrentActivityDIYList.ElementAt(index).iBtnClickJump;
                        itemData.sJumpBrowserUrl = vCurrentActivityDIYList.ElementAt(index).sJumpBrowserUrl;
                        activityRankIdDataList.Add(itemData);
                    }

                    Zenterix.MsgBus.CenterInfo.Instance.AnchorState.ActDIYActivityRankIdInfoRsp?.Invoke(activityRankIdDataList);
                }
                else
                {
                    // 被动请求
                    // 根据结果创建活动覆盖层列表
                    CreateDIYActivityBtnList(vCurrentActivityDIYList.Count);

                    // 只显示有效的入口，无效的都隐藏
                    Zenterix.RoomExtra.UPActivity.ShowActivityButtons showDIYActivityButtons = new Zenterix.RoomExtra.UPActivity.ShowActivityButtons();
                    showDIYActivityButtons.activityButtonType = Zenterix.RoomExtra.UPActivity.ActivityButtonType.kActivityRanking;

                    // showCount is the smaller of the entry count and the pool size; after the
                    // grow call above, it equals the entry count. Example: 3 entries and a pool of
                    // 5 show controls 0 to 2 with entries 0 to 2 and hide controls 3 and 4.
                    int showCount = vCurrentActivityDIYList.Count < vDIYActivityBtnList.Count ? vCurrentActivityDIYList.Count : vDIYActivityBtnList.Count;
                    for (int index = 0; index < showCount; index++)
                    {
                        Zenterix.RoomExtra.UPActivity.DIYActivityButtonData GoComicsActivityButtonData = new UPActivity.DIYActivityButtonData();
                        GoComicsActivityButtonData.weight = vCurrentActivityDIYList.ElementAt(index).iWeight;
                        // Entry i is bound to control i, so the weight order of the list decides
                        // which control shows which activity.
                        GoComicsActivityButtonData.frameworkElement = vDIYActivityBtnList.ElementAt(index);
                        GoComicsActivityButtonData.sEnterName = vCurrentActivityDIYList.ElementAt(index).sEnterName;
                        GoComicsActivityButtonData.bShow = true;
                        showDIYActivityButtons.activityButtonDataList.Add(GoComicsActivityButtonData);

                        DIYActivityCtrl diyCtrl = vDIYActivityBtnList.ElementAt(index);
                        if (diyCtrl != null)
                        {
                            // The control receives its entry together with its index in the list.
                            diyCtrl.InitItemData(vCurrentActivityDIYList.ElementAt(index), index);
                            string info = string.Format("需要显示的活动 index={0},anchorName={1},lpid={2},activity={3}", index, currentAnchorInfo.sNickName, currentAnchorInfo.lPid, GoComicsActivityButtonData.sEnterName);
                            Logging.Impl.Info(info);
                        }
                    }

                    // 其余隐藏
                    for (int index = showCount; index < vDIYActivityBtnList.Count; index++)
                    {
                        // Surplus controls are listed under the name of the entry they last
                        // showed.
                        var tmpGoComicsActivityButtonData = new Zenterix.RoomExtra.UPActivity.DIYActivityButtonData();
                        tmpGoComicsActivityButtonData.frameworkElement = vDIYActivityBtnList.ElementAt(index);
                        tmpGoComicsActivityButtonData.sEnterName = vDIYActivityBtnList.ElementAt(index).itemDIYData.sEnterName;
                        tmpGoComicsActivityButtonData.bShow = false;
                        showDIYActivityButtons.activityButtonDataList.Add(tmpGoComicsActivityButtonData);
                    }

                    // One message carries the show and hide state of the whole pool.
                    UIDispatcher.Instance.PostMessage(showDIYActivityButtons);
                }
            }
            catch (Exception e1)
            {
                // Any failure while applying the result hides every pooled button at once instead
                // of leaving a partial set.
                HideAllActivityBtns();
            }
        }

        /// <summary>
        /// 不同主播的榜单缓存dic的key
        /// </summary>
        string GetCacheMapKey(long pidVal, long tidVal, long sidVal)
        {
            // Room id and game id are not part of the key: pid 10, tid 20 and sid 30 give
            // diy_10_20_30 for any room or game.
            return string.Format("diy_{0}_{1}_{2}", pidVal, tidVal, sidVal);
        }

        /// <summary>
        /// TAF请求活动信息,这里会调用客户端缓存, 除非发生了变化,卡片消失后,60s内顶会去命中缓存
        /// </summary>
        /// <param name="lPid"></param>
        /// <param name="lTid"></param>
        /// <param name="lSid"></param>
        /// <param name="lRoomId"></param>
        /// <param name="iGameId"></param>
        /// <param name="bCallFromAnchor"></param>
        internal void RequestActivityDIY(long lPid, long lTid, long lSid, long lRoomId, int iGameId, bool bCallFromAnchor)
        {
            // 参数不变:增加一层缓存机制,如果没有60s过期,则顶会直接回调
            string sMapKey = GetCacheMapKey(lPid, lTid, lSid);
            // A cache entry younger than 60000 ms by Environment.TickCount is replayed. For
            // example, stored at 500000 and read at 540000 gives 40000, a hit; read at 561000
            // gives 61000, so the entry is removed and the network is asked.
            if (rankingDIYCacheMap.ContainsKey(sMapKey))
            {
                if (Environment.TickCount - rankingDIYCacheMap[sMapKey].tickCount < 60000)
                {
                    // Even a hit is deferred onto the UI thread, so FinshRequestActivityDiy runs
                    // after the caller returns, just as on the network path.
                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        FinshRequestActivityDiy(bCallFromAnchor, rankingDIYCacheMap[sMapKey].vActivityDIYList, sMapKey);
                    });
                    return;
                }

                rankingDIYCacheMap.Remove(sMapKey);
            }

            // Only non-empty results are ever cached, so an empty answer is fetched again on the
            // next call.
            ZENTERIX.ActivityDIYReq req = new ZENTERIX.ActivityDIYReq();
            req.tUserId = Zenterix.MsgBus.CenterInfo.Instance.UserId(false);
            req.lPid = lPid;
            req.lTid = lTid;
            req.lSid = lSid;
            req.lRoomId = lRoomId;
            req.iGameId = iGameId;

            string reqLog = string.Format("开始请求: tUserId={0},lPid={1},lTid={2},lSid={3},lRoomId={4},iGameId={5},fromAnchor={6}",
                    req.tUserId.lUid, req.lPid, req.lTid, req.lSid, req.lRoomId, req.iGameId, bCallFromAnchor);
            Logging.Impl.Info(reqLog);

            // The request is packed as a WUP call to the getDIYActivityInfo function of
            // ActivityUIServer.
            BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq()
            {
                Pack = Wup.WupHelper.MakeupPacket<ZENTERIX.ActivityDIYReq>(req, "ActivityUIServer", "getDIYActivityInfo"),
            };

            // The key and origin travel with the request as TempObj. The callback reads them from
            // objCall rather than from this call's locals.
            DIYRequestExtraParam param = new DIYRequestExtraParam();
            param.sKey = sMapKey;
            param.bCallFromAnchor = bCallFromAnchor;
            tafReq.TempObj = param;

            tafReq.ActOnCall = (Wup.UniPacket pack, int id, int iCode, object objCall) =>
            {
                ZENTERIX.ActivityDIYRsp resp = null;
                try
                {
                    resp = Wup.WupHelper.PacketToResp<ZENTERIX.ActivityDIYRsp>(pack);

                    // A response that cannot be unpacked is treated like an empty one: a delayed
                    // hide, started from the network callback without any key check.
                    if (resp == null)
                    {
                        DelayHideActivityBtns();
                        return;
                    }

                    BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            DIYRequestExtraParam param1 = objCall as DIYRequestExtraParam;
                            ObservableCollection<ActivityDIYData> vDIYList = new ObservableCollection<ActivityDIYData>();
                            for (int itemIndex = 0; itemIndex < resp.vActList.Count; itemIndex++)
                            {
                                var itemData = resp.vActList[itemIndex];
                                // Only entries whose iNewPCSatus is 1 are kept; every other value
                                // is logged and skipped.
                                if (itemData.tPCCfg.iNewPCSatus != 1)
                                {
                                    string noMatchItem = string.Format("无效diy活动,直接跳过 index={0} iSatus={1}, iRankId={2},iWeight={3}", itemIndex, itemData.tPCCfg.iSatus, itemData.tPCCfg.iRankId, itemData.tInfo.iWeight);
                                    Logging.Impl.Info(noMatchItem);
                                    continue;
                                }

                                ActivityDIYData tempDIYData = new ActivityDIYData();
                                tempDIYData.iRankId = itemData.tPCCfg.iRankId;
                                tempDIYData.iBtnClickJump = itemData.tPCCfg.iIconPage;
                                tempDIYData.sJumpBrowserUrl = itemData.tPCCfg.sJumpUrl;

                                // Mode 2: the first URL in vCommUrl with non-empty text between
                                // its first '?' and the next '?' or the end becomes the zip
                                // source, and that text becomes sHash. For example, a.zip?abc
                                // gives hash abc. Later URLs are ignored.
                                if (itemData.tPCCfg.iIconPage == 2)
                                {
                                    // 下载zip
                                    for (int index = 0; index < itemData.tPCCfg.vCommUrl.Count; index++)
                                    {
                                        string url = itemData.tPCCfg.vCommUrl.ElementAt(index);
                                        if (url != null && url.Length > 0)
                                        {
                                            char[] param = new char[] { '?' };
                                            string[] sArray = url.Split(param);
                                            if (sArray != null && sArray.Length >= 2)
                                            {
                                                string hash = sArray[1];
                                                if (hash.Length > 0)
                                                {
                                                    tempDIYData.vResourceZipUrlList.Add(url);
                                                    tempDIYData.sHash = hash;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (itemData.tPCCfg.iIconPage == 3)
                                {
                                    // 显示Html, 直接发下载
                                    string url = itemData.tPCCfg.sH5Material;
                                    // Mode 3: sH5Material is stored only if it carries such a
                                    // query part. Otherwise the entry keeps no H5 material, and
                                    // StartDownloadResuouce skips it.
                                    if (url != null && url.Length > 0)
                                    {
                                        char[] param = new char[] { '?' };
                                        string[] sArray = url.Split(param);
                                        if (sArray != null && sArray.Length >= 2)
                                        {
                                            string hash = sArray[1];
                                            if (hash.Length > 0)
                                            {
                                                tempDIYData.sH5Material = url;
                                                tempDIYData.sHash = hash;
                                            }
                                        }
                                    }
                                }

                                tempDIYData.sActName = itemData.tInfo.sActName;
                                tempDIYData.sEnterName = itemData.tInfo.sEnterName;
                                tempDIYData.iWeight = itemData.tInfo.iWeight;
                                tempDIYData.sBubbleTips = itemData.tInfo.sBubbleTips;
                                string sEnterIcon = itemData.tInfo.sEnterIcon;
                                tempDIYData.sEnterIcon = sEnterIcon;

                                if (sEnterIcon != null && sEnterIcon.Length > 0)
                                {
                                    // The icon image loads in the background. The entry is added,
                                    // and may be shown, before sEnterImage is set on the UI
                                    // thread.
                                    BelvaTra.UILibrary.Helper.ImageFunc.GetImgAsyncCallBack(sEnterIcon, obj =>
                                    {
                                        BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                                        {
                                            try
                                            {
                                                tempDIYData.sEnterImage = obj;
                                            }
                                            catch
                                            {

                                            }
                                        });
                                    });
                                }

                                string matchItem = string.Format("有效的diy活动,index={0} iRankId={1}, iconPage={2},sEnterName={3},iWeight={4}", itemIndex, tempDIYData.iRankId, tempDIYData.iBtnClickJump, tempDIYData.sEnterName, tempDIYData.iWeight);
                                Logging.Impl.Info(matchItem);
                                vDIYList.Add(tempDIYData);
                            }

                            string retNumInfo = string.Format("返回的活动总数={0}", vDIYList.Count);
                            Logging.Impl.Info(retNumInfo);
                            // Non-empty results are sorted by iWeight, highest first, with ties
                            // keeping server order. They then replace any older cache entry for
                            // the key with a fresh timestamp.
                            if (vDIYList.Count > 0)
                            {
                                RankingViewDIYDataCache cacheValue = new RankingViewDIYDataCache();
                                var sortRankingInfoList = vDIYList.OrderByDescending(data => data.iWeight);
                                foreach (var item in sortRankingInfoList)
                                {
                                    cacheValue.vActivityDIYList.Add(item);
                                }

                                cacheValue.tickCount = Environment.TickCount;
                                if (rankingDIYCacheMap.ContainsKey(param1.sKey))
                                {
                                    rankingDIYCacheMap.Remove(param1.sKey);
                                }
                                rankingDIYCacheMap.Add(param1.sKey, cacheValue);

                                // Results for a key that is no longer current are still cached
                                // here; only the display step inside FinshRequestActivityDiy is
                                // skipped.
                                FinshRequestActivityDiy(param1.bCallFromAnchor, cacheValue.vActivityDIYList, param1.sKey);
                            }
                            // An empty result for a room or anchor left meanwhile hides nothing.
                            else if (param1.sKey == GetCacheMapKey(currentAnchorInfo.lPid, currentAnchorInfo.lTid, currentAnchorInfo.lSid))
                            {
                                // An empty result for the current key delays the hide by a second,
                                // so a quick non-empty result for the same key can cancel it.
                                DelayHideActivityBtns();
                            }
                        }
                        catch
                        {
                            // A failure while parsing on the UI thread hides every button at once,
                            // without the one-second delay.
                            HideAllActivityBtns();
                        }
                    });
                }
                catch (Exception e)
                {
                    Logging.Impl.Error(e.Message);
                    // Unpacking exceptions are logged and hide every button at once.
                    HideAllActivityBtns();
                }
            };

            // Results reach the display only through ActOnCall; this method returns nothing to its
            // caller.
            BelvaTra.Net.NetImpl.Req(tafReq);
        }

        #endregion

        #region 资源下载
        /// <summary>
        /// 主要目的是处理html格式的资源下载
        /// </summary>
        public void StartDownloadResuouce()
        {
            try
            {
                // Starts one download per entry according to iBtnClickJump. Mode 2 fetches the
                // first zip URL with sHash, and mode 3 fetches sH5Material with sHash; other
                // modes, and entries with no source, download nothing.
                foreach (var item in vCurrentActivityDIYList)
                {
                    if (item.iBtnClickJump == 2)
                    {
                        //下载zip模式
                        // 获取Md5
                        if (item.vResourceZipUrlList.Count > 0)
                        {
                            DownloadDIYConfig input = new DownloadDIYConfig();
                            // The callback captures the entry itself, so a finished download lands
                            // on that entry even if the current list has been replaced in the
                            // meantime. A null result, or one of the wrong type, is logged and
                            // dropped.
                            input.actSucceed = new Action<object>((object obj) =>
                            {
                                RankingViewDIYResourceData resourceData = obj as RankingViewDIYResourceData;
                                if (resourceData == null)
                                {
                                    string info = string.Format("activitydiy:下载回调,但是参数为空,rankid={0},enterName={1}", item.iRankId, item.sEnterName);
                                    Logging.Impl.Info(info);
                                    return;
                                }
                                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    string info = string.Format("activitydiy:下载回调,给tDIYResourceData赋值,rankid={0},enterName={1}", item.iRankId, item.sEnterName);
                                    Logging.Impl.Info(info);
                                    item.tDIYResourceData = resourceData;
                                });
                            });
                            input.StartDownload(item.iRankId, item.vResourceZipUrlList.ElementAt(0), item.sHash);
                        }
                    }
                    else if (item.iBtnClickJump == 3)
                    {
                        // web模式
                        if (!string.IsNullOrEmpty(item.sH5Material))
                        {
                            DownloadH5Config input = new DownloadH5Config();
                            // Same handling as the zip case, except that the result must be
                            // RankingViewH5ResourceData and is stored in tH5ResourceData.
                            input.actSucceed = new Action<object>((object obj) =>
                            {
                                RankingViewH5ResourceData resourceData = obj as RankingViewH5ResourceData;
                                if (resourceData == null)
                                {//无法解析html路径
                                    string info = string.Format("activitydiy:下载回调,但是参数为空,rankid={0},enterName={1}", item.iRankId, item.sEnterName);
                                    Logging.Impl.Info(info);
                                    return;
                                }

                                BelvaTra.Dispatcher.DispatcherHelper.InvokeOnUIAsync(() =>
                                {
                                    string info = string.Format("activitydiy:下载回调,给tDIYResourceData赋值,rankid={0},enterName={1}", item.iRankId, item.sEnterName);
                                    Logging.Impl.Info(info);
                                    item.tH5ResourceData = resourceData;
                                });
                            });
                            input.StartDownload(item.iRankId, item.sH5Material, item.sHash);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }


        #endregion

    }
}
