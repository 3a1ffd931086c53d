/*
 * Shows activity buttons in a row of named slot grids and moves any that do not fit into a pop-up
 * window opened from the more button. The constructor sets up two 300 ms hover timers and creates
 * the pop-up. It then registers two message-bus handlers and loads the fixed activity views from
 * plug-in assemblies by reflection. A ShowActivityButtons message adds or removes entries in the
 * shared WatchViewModel list, sorts it by weight from highest to lowest, and splits the views
 * between the slots and the pop-up. Hover flags on the WatchViewModel singleton are shared with
 * the pop-up, so either side can decide whether the pop-up stays open.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdWin;
using Zenterix.WatchFrame.ViewModel;
using Ui = Zenterix.WatchFrame.Ui;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// ActivityButtonLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ActivityButtonLayout : UserControl
    {
        public ActivityButtonLayout()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            // The singleton view model is shared with the pop-up window and holds the button list
            // and hover flags. It must be assigned before the handlers and loaders run, because
            // they read vm.
            vm = WatchViewModel.Instance();
            this.DataContext = vm;

            try
            {
                // Both timers are one-shot delays: each tick handler stops its timer first.
                // Because of the 300 ms wait, a quick pass of the pointer over the more button
                // neither opens nor closes the pop-up.
                MouseEnterTimer = new DispatcherTimer();
                MouseEnterTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseEnterTimer.Tick += MouseEnterTimer_Tick;

                MouseLeaveTimer = new DispatcherTimer();
                MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseLeaveTimer.Tick += MouseLeaveTimer_Tick;

                popWin = new ActivityButtonMorePopUpWnd();
                // GetVideoPlayWindow may return the main window as a fallback. The player window
                // becomes the owner only if it is already visible.
                Window window = GetVideoPlayWindow();
                if (window != null && window.IsVisible)
                {
                    popWin.Owner = window;
                }
                else  //如果没有拿到播放器窗口，那么初始化时就设为自身窗口的附属窗口，只要自身窗口可见，可见性能与弹出窗口保持一致
                {
                    popWin.Owner = Application.Current.MainWindow;
                }

                // The pop-up calls this from its SizeChanged handler. Its position depends on its
                // ActualWidth and ActualHeight, so adding or removing buttons has to move it
                // again.
                popWin.actSizeChange = () =>
                {
                    AdjustWindowPosition();
                };

                // The handlers are registered before the views load. A ShowActivityButtons message
                // handled while a view field is still null adds nothing, because
                // UpdateActivityButtonList skips entries that have no view.
                _initAction();

                _loadComponent();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Registers the two message-bus handlers. HideMoreActivityWnd closes the pop-up.
        /// ShowActivityButtons rebuilds the slot and pop-up layout. Both run their UI work through
        /// DispatcherHelper, which runs it at once on the UI thread or queues it there from any
        /// other thread.
        /// </summary>
        private void _initAction()
        {
            try
            {
                CommImpl.Impl.Register(typeof(HideMoreActivityWnd), obj =>
                {
                    try
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (popWin != null)
                            {
                                popWin.HideWindow();
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                });
                CommImpl.Impl.Register(typeof(ShowActivityButtons), obj =>
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            // Any object that is not a ShowActivityButtons is ignored.
                            var rsp = obj as ShowActivityButtons;
                            if (rsp != null)
                            {
                                // UpdateActivityButtonList sets this to true when it actually adds
                                // or removes an entry. After that it never resets it, so one
                                // change in a DIY batch is enough to trigger the relayout.
                                bool bChanged = false;
                                
                                // Each fixed type builds one entry with its constant weight from
                                // ActivityWeight and the view loaded from its plug-in. The show
                                // flag comes from rsp.activityData.
                                if (rsp.activityButtonType == ActivityButtonType.kActivityButtonTreasureBox)
                                {
                                    ActivityButtonData data = new ActivityButtonData();
                                    data.activityButtonType = rsp.activityButtonType;
                                    data.weight = (int)ActivityWeight.kActivityWeightTreasureBox;
                                    data.sEnterName = "kActivityTreasureBox";
                                    data.viewElement = _treasureBoxView;
                                    data.lPid = rsp.lPid;
                                    data.sAnchorName = rsp.sAnchorName;
                                    UpdateActivityButtonList(ref data, ref bChanged, rsp.activityData.bShow);
                                }
                                else if (rsp.activityButtonType == ActivityButtonType.kActivityButtonGamble)
                                {
                                    ActivityButtonData data = new ActivityButtonData();
                                    data.activityButtonType = rsp.activityButtonType;
                                    data.weight = (int)ActivityWeight.kActivityWeightGambleView;
                                    data.sEnterName = "kActivityGambleView";
                                    data.viewElement = _gambleView;
                                    data.lPid = rsp.lPid;
                                    data.sAnchorName = rsp.sAnchorName;
                                    UpdateActivityButtonList(ref data, ref bChanged, rsp.activityData.bShow);
                                }
                                else if (rsp.activityButtonType == ActivityButtonType.kActivityButtonTV)
                                {
                                    ActivityButtonData data = new ActivityButtonData();
                                    data.activityButtonType = rsp.activityButtonType;
                                    data.weight = (int)ActivityWeight.kActivityWeightTVView;
                                    data.sEnterName = "kActivityTVView";
                                    data.viewElement = _tvView;
                                    data.lPid = rsp.lPid;
                                    data.sAnchorName = rsp.sAnchorName;
                                    UpdateActivityButtonList(ref data, ref bChanged, rsp.activityData.bShow);
                                }
                                else if (rsp.activityButtonType == ActivityButtonType.kActivityButtonBoatLotto)
                                {
                                    ActivityButtonData data = new ActivityButtonData();
                                    data.activityButtonType = rsp.activityButtonType;
                                    data.weight = (int)ActivityWeight.kActivityWeightBoatLottel;
                                    data.sEnterName = "kActivityBoatLottel";
                                    data.viewElement = _boatLottoView;
                                    data.lPid = rsp.lPid;
                                    data.sAnchorName = rsp.sAnchorName;
                                    UpdateActivityButtonList(ref data, ref bChanged, rsp.activityData.bShow);
                                }
                                else if (rsp.activityButtonType == ActivityButtonType.kActivityButtonExpressLottery)
                                {
                                    ActivityButtonData data = new ActivityButtonData();
                                    data.activityButtonType = rsp.activityButtonType;
                                    data.weight = (int)ActivityWeight.kActivityWeightExpressLottery;
                                    data.sEnterName = "kActivityExpressLottery";
                                    data.viewElement = _expressLotteryView;
                                    data.lPid = rsp.lPid;
                                    data.sAnchorName = rsp.sAnchorName;
                                    UpdateActivityButtonList(ref data, ref bChanged, rsp.activityData.bShow);
                                }
                                else if (rsp.activityButtonType == ActivityButtonType.kActivityButtonDIY)
                                {
                                    // DIY messages carry their own list, and each item brings its
                                    // own weight, view and show flag. For example, two items with
                                    // bShow true and false add the first view and remove the
                                    // second if it is present. All items share the message's
                                    // button type, so FindActivityButtonExist tells them apart by
                                    // view.
                                    var diyList = rsp.activityButtonDataList;
                                    for (int i = 0; i < diyList.Count; i++ )
                                    {
                                        ActivityButtonData data = new ActivityButtonData();
                                        data.activityButtonType = rsp.activityButtonType;
                                        data.weight = diyList.ElementAt(i).weight;
                                        data.sEnterName = diyList.ElementAt(i).sEnterName;
                                        data.viewElement = diyList.ElementAt(i).frameworkElement;
                                        data.lPid = rsp.lPid;
                                        data.sAnchorName = rsp.sAnchorName;
                                        UpdateActivityButtonList(ref data, ref bChanged, diyList.ElementAt(i).bShow);
                                    }
                                }
                                else
                                {
                                    // An unknown button type leaves both the list and the layout
                                    // untouched.
                                    return;
                                }

                                //如果数据无变化，直接退出
                                if (!bChanged)
                                {
                                    return;
                                }

                                //按照权重对数据重新排序
                                ObservableCollection<ActivityButtonData> tempList = new ObservableCollection<ActivityButtonData>();
                                // The list is rebuilt by copy, clear and re-add, so the collection
                                // itself ends up in weight order. The sort reads from tempList,
                                // which stays intact after the Clear.
                                foreach (var item in vm.vActivityButtonList)
                                {
                                    tempList.Add(item);
                                }
                                vm.vActivityButtonList.Clear();

                                // OrderByDescending is a stable sort, so entries with equal
                                // weights, such as DIY items, keep the order in which they were
                                // added. For example, weights 900, 600 and 800 come out as 900,
                                // 800, 600.
                                var sorted = tempList.OrderByDescending(data => data.weight);

                                int index = 0;
                                foreach (var item in sorted)
                                {
                                    vm.vActivityButtonList.Add(item);

                                    TafLog log = new TafLog(string.Format("排序后的数据 index={0}, weight={1}, name={2},调用方anchorName={3},调用方lpid={4},显示者anchorName={5},显示方anchorPid={6}",
                                        index, item.weight, item.sEnterName, rsp.sAnchorName, rsp.lPid, item.sAnchorName, item.lPid), false);
                                    CommImpl.Impl.PostMessage(log);

                                    index++;
                                }
                                
                                // When the list exceeds canShowedBtnMaxCount, one slot fewer is
                                // filled. The result is then capped at kLeftLayoutCount. For
                                // example, with a maximum of 5 and 7 entries, 4 go to slots and 3
                                // to the pop-up. With 5 entries, all 5 take slots and the pop-up
                                // is empty. With a maximum of 8 and 10 entries, 7 is capped to 5,
                                // leaving 5 for the pop-up.
                                int showedBtnCount = vm.vActivityButtonList.Count > vm.canShowedBtnMaxCount ? (vm.canShowedBtnMaxCount - 1) : vm.vActivityButtonList.Count;
                                showedBtnCount = showedBtnCount > kLeftLayoutCount ? kLeftLayoutCount : showedBtnCount;
                                // Every slot and the pop-up are emptied before any view is
                                // re-added. A WPF element can have only one parent, so a view must
                                // leave its old slot or pop-up grid before it can be placed
                                // somewhere else.
                                for (int i = 0; i < kLeftLayoutCount; i++ )
                                {
                                    string sLayout = string.Format("LeftLayout{0}", i);

                                    // Slots are found by their XAML names, LeftLayout0 upward. A
                                    // name that is not found is skipped, and the entry meant for
                                    // it is then not shown.
                                    var element = this.FindName(sLayout) as Grid;
                                    if (element != null)
                                    {
                                        element.Children.Clear();
                                    }
                                }

                                if (popWin != null)
                                {
                                    popWin.ClearAllButtons();
                                }

                                // The highest-weighted entries fill the slots in order, so index 0
                                // goes into LeftLayout0.
                                for (int i = 0; i < showedBtnCount; i++ )
                                {
                                    string sLayout = string.Format("LeftLayout{0}", i);

                                    var element = this.FindName(sLayout) as Grid;
                                    if (element != null)
                                    {
                                        element.Children.Add(vm.vActivityButtonList.ElementAt(i).viewElement);                                        

                                        TafLog log = new TafLog(string.Format("添加到toolwindow的 index={0}, weight={1}, name={2},调用方anchorName={3},调用方lpid={4},显示者anchorName={5},显示方anchorPid={6}",
                                        i, vm.vActivityButtonList.ElementAt(i).weight, vm.vActivityButtonList.ElementAt(i).sEnterName, rsp.sAnchorName, rsp.lPid,
                                        vm.vActivityButtonList.ElementAt(i).sAnchorName, vm.vActivityButtonList.ElementAt(i).lPid), false);
                                        CommImpl.Impl.PostMessage(log);
                                    }
                                }

                                if (popWin != null)
                                {
                                    // Every entry past the slot count goes into the pop-up, still
                                    // in weight order.
                                    for (int i = showedBtnCount; i < vm.vActivityButtonList.Count; i++)
                                    {
                                        popWin.AddButton(vm.vActivityButtonList.ElementAt(i).viewElement);

                                        TafLog log = new TafLog(string.Format("添加到moreWnd的 index={0}, weight={1}, name={2},调用方anchorName={3},调用方lpid={4},显示者anchorName={5},显示方anchorPid={6}",
                                        i, vm.vActivityButtonList.ElementAt(i).weight, vm.vActivityButtonList.ElementAt(i).sEnterName, rsp.sAnchorName, rsp.lPid,
                                        vm.vActivityButtonList.ElementAt(i).sAnchorName, vm.vActivityButtonList.ElementAt(i).lPid), false);
                                        CommImpl.Impl.PostMessage(log);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    });
                });
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 保存btn数据
        /// </summary>
        /// <param name="btnData">btn数据</param>
        /// <param name="bChanged">数据是否变化</param>
        /// <param name="bShow">true:添加数据 false:删除数据</param>
        private void UpdateActivityButtonList(ref ActivityButtonData btnData, ref bool bChanged, bool bShow)
        {
            // Adds the entry only when showing is requested, the entry is not yet listed, and its
            // view is not null. It removes the entry only when hiding is requested and the entry
            // is listed. A repeated show, a hide of an absent entry, or a null view changes
            // nothing and leaves bChanged as it was.
            try
            {
                int index = FindActivityButtonExist(btnData);
                if (bShow && index == -1 && btnData.viewElement != null)
                {
                    vm.vActivityButtonList.Add(btnData);

                    bChanged = true;
                }
                else if(!bShow && index >= 0)
                {
                    vm.vActivityButtonList.RemoveAt(index);

                    bChanged = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 查找btn数据
        /// </summary>
        /// <param name="btnData">btn数据</param>
        /// <returns>返回list中该元素的index</returns>
        private int FindActivityButtonExist(ActivityButtonData btnData)
        {
            // Returns the index of the first entry with the same button type and the same view
            // instance, or -1 if there is none. lPid and sAnchorName are not compared, so the same
            // button reported for a different anchor matches the existing entry.
            try
            {
                for (int i = 0; i < vm.vActivityButtonList.Count; i++)
                {
                    var item = vm.vActivityButtonList[i];

                    if (btnData.activityButtonType == item.activityButtonType && btnData.viewElement == item.viewElement)
                    {   
                        return i;
                    }
                }
            }
            catch (Exception)
            {
            }
            return -1;
        }


        /// <summary>
        /// Each loader catches its own exceptions, so a missing or failing plug-in leaves only its
        /// own view null and the rest still load.
        /// </summary>
        private void _loadComponent()
        {            
            _loadTreasureBoxViewAssembly();
            _loadGambleViewAssembly();
            _loadTVViewAssembly();
            _loadBoatLottelAssembly();
            _loadRankingAssembly();
            _loadexpressLotteryAssembly();
        }

        /// <summary>
        /// Returns early once the view exists. Otherwise it loads the DLL from the Local folder
        /// under the application base directory and finds the first type named Impl. It then calls
        /// that type's static parameterless CreateView and keeps the result if it is a
        /// FrameworkElement, or null if not.
        /// </summary>
        private void _loadTreasureBoxViewAssembly()
        {
            try
            {
                if (_treasureBoxView != null)
                {
                    return;
                }

                Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.TreasureBox.dll"));

                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == @"Impl")
                    {
                        MethodInfo method = type.GetMethod(@"CreateView");
                        _treasureBoxView = method.Invoke(null, null) as FrameworkElement;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the same load-once pattern for the gamble view.
        /// </summary>
        private void _loadGambleViewAssembly()
        {
            try
            {
                if (_gambleView != null)
                {
                    return;
                }

                Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.GambleView.dll"));
                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == @"Impl")
                    {
                        MethodInfo method = type.GetMethod(@"CreateView");
                        _gambleView = method.Invoke(null, null) as FrameworkElement;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the same load-once pattern for the TV view.
        /// </summary>
        private void _loadTVViewAssembly()
        {
            try 
            {
                if (_tvView != null)
                {
                    return;
                }

                Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.TVView.dll"));

                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == @"Impl")
                    {
                        MethodInfo method = type.GetMethod(@"CreateView");
                        _tvView = method.Invoke(null, null) as FrameworkElement;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the same load-once pattern for the boat lotto view.
        /// </summary>
        private void _loadBoatLottelAssembly()
        {
            try
            {
                if (_boatLottoView != null)
                {
                    return;
                }
                Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.BoatLottoView.dll"));

                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == @"Impl")
                    {
                        MethodInfo method = type.GetMethod(@"CreateView");
                        _boatLottoView = method.Invoke(null, null) as FrameworkElement;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Follows the same load-once pattern for the express lottery view.
        /// </summary>
        private void _loadexpressLotteryAssembly(){
            try {
                if (_expressLotteryView != null) {
                    return;
                }

                Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.ExpressLotteryView.dll"));

                foreach (Type type in assembly.GetTypes()) {
                    if (type.Name == @"Impl") {
                        MethodInfo method = type.GetMethod(@"CreateView");
                        _expressLotteryView = method.Invoke(null, null) as FrameworkElement;
                        break;
                    }
                }
            } catch (Exception) {
            }
        }

        //加载排行榜
        private void _loadRankingAssembly()
        {
            try
            {
                // Calls the static CreateInstance of the RankingViewImpl type and discards its
                // result. No view or weight is stored, so this control never places a ranking
                // button in a slot or in the pop-up.
                Assembly assembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.RankingView.dll"));

                foreach (Type type in assembly.GetTypes())
                {
                    if (type.Name == @"RankingViewImpl")
                    {
                        MethodInfo method = type.GetMethod(@"CreateInstance");
                        method.Invoke(null, null);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Restarts the delay on every entry, so the tick comes 300 ms after the last time the
        /// pointer entered.
        /// </summary>
        private void BtnMore_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (MouseEnterTimer == null)
                {
                    return;
                }
                if (MouseEnterTimer.IsEnabled)
                {
                    MouseEnterTimer.Stop();
                }
                MouseEnterTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        private void MouseEnterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                MouseEnterTimer.Stop();

                if (popWin == null)
                {
                    return;
                }

                // The pointer must still be strictly inside the button when the delay ends. For
                // example, on a 40×30 button, (20, 15) opens the pop-up, while (0, 15) lies on the
                // edge and counts as outside.
                Point pt = Mouse.GetPosition(btnMore);
                if (pt.X > 0 && pt.Y > 0 && pt.X < btnMore.ActualWidth && pt.Y < btnMore.ActualHeight)
                {
                    // This flag tells the pop-up's own leave timer not to hide it while the
                    // pointer is on the button.
                    WatchViewModel.Instance().bBtnMoreHover = true;

                    ShowMoreBtnWin();
                }
                else
                {
                    if (popWin.IsVisible)
                    {
                        popWin.HideWindow();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void BtnMore_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (MouseLeaveTimer == null)
                {
                    return;
                }
                if (MouseLeaveTimer.IsEnabled)
                {
                    MouseLeaveTimer.Stop();
                }
                MouseLeaveTimer.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The pop-up stays open if within 300 ms the pointer has moved onto it, which sets
        /// bMoreBtnWinHover, or if a click gave it focus.
        /// </summary>
        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                MouseLeaveTimer.Stop();

                WatchViewModel.Instance().bBtnMoreHover = false;

                if (!WatchViewModel.Instance().bMoreBtnWinHover && !WatchViewModel.Instance().bMoreBtnWinFocus)
                {
                    popWin?.HideWindow();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marking the pop-up as focused keeps the leave timers from hiding it. The pop-up's
        /// lost-focus handlers clear this flag again.
        /// </summary>
        private void BtnMore_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (popWin == null)
                {
                    return;
                }
                ShowMoreBtnWin();
                WatchViewModel.Instance().bMoreBtnWinFocus = true;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The window is shown first so it can be laid out before its position is taken from
        /// ActualWidth and ActualHeight. Later size changes reposition it through actSizeChange.
        /// </summary>
        private void ShowMoreBtnWin()
        {
            try
            {
                popWin.Show();
                AdjustWindowPosition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取播放器窗口
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            // Asks for the player window over the message bus once and caches the reply. If the
            // reply callback has set VideoPlayWnd before Request returns, that window is returned.
            // Otherwise, and on any exception, the main window is returned.
            try
            {
                if (VideoPlayWnd == null)
                {
                    VideoWndReq req = new VideoWndReq();
                    req.act += (obj) =>
                    {
                        var rsp = obj as VideoWndRsp;
                        if (rsp != null)
                        {
                            VideoPlayWnd = rsp.VideoWnd;
                        }
                    };
                    CommImpl.Impl.Request(req);
                }
                if (VideoPlayWnd != null)
                {
                    return VideoPlayWnd;
                }
            }
            catch (Exception)
            {
            }
            return Application.Current.MainWindow;
        }

        private void AdjustWindowPosition()
        {
            try
            {
                //得到按钮屏幕坐标
                Point pt = btnMore.PointToScreen(new Point(0, 0));
                var source = PresentationSource.FromVisual(btnMore);
                if (source != null && source.CompositionTarget != null)
                {
                    pt = source.CompositionTarget.TransformFromDevice.Transform(pt);
                }

                // Centres the pop-up above the button, with its bottom edge at the button's top.
                // For example, a button at x=200 that is 40 wide with a 200-wide pop-up gives Left
                // = 200 − 100 + 20 = 120.
                popWin.Left = pt.X - popWin.ActualWidth / 2 + btnMore.ActualWidth / 2;
                popWin.Top = pt.Y - popWin.ActualHeight;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hides a visible pop-up. Its position is set only when it is shown or resized, so it
        /// would not follow a move of the host.
        /// </summary>
        public void LocationChange()
        {
            if (popWin != null && popWin.IsVisible)
            {
                popWin.HideWindow();
            }
        }

        /// <summary>
        /// Fires when the more button's grid becomes hidden or visible, and in either case closes a
        /// pop-up that is open.
        /// </summary>
        private void BtnMoreGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (popWin != null && popWin.IsVisible)
            {
                popWin.HideWindow();
            }
        }

        /// <summary>
        /// 播放器窗口
        /// </summary>
        private Window VideoPlayWnd;

        /// <summary>
        /// Created once in the constructor and reused. Its buttons are cleared and re-added on
        /// every relayout.
        /// </summary>
        private ActivityButtonMorePopUpWnd popWin;

        private DispatcherTimer MouseEnterTimer;
        private DispatcherTimer MouseLeaveTimer;

        /// <summary>
        /// 活动和棋牌按钮显示区按钮权重
        /// </summary>
        public enum ActivityWeight
        {
            /// <summary>
            /// A higher weight sorts earlier, so it gets a left-hand slot before lower weights
            /// spill into the pop-up.
            /// </summary>
            kActivityWeightTreasureBox = 900,
            kActivityWeightTVView = 800,
            kActivityWeightGambleView = 700,
            kActivityWeightExpressLottery = 600,
            kActivityWeightBoatLottel = 500
        }


        /// <summary>
        /// The number of LeftLayoutN slot grids that are searched and filled. It also caps how many
        /// buttons appear outside the pop-up.
        /// </summary>
        public static int kLeftLayoutCount = 5;

        /// <summary>
        /// Set once by the plug-in loaders and stays null if a load fails. The same instance is
        /// moved between a slot and the pop-up on each relayout.
        /// </summary>
        private FrameworkElement _treasureBoxView;
        private FrameworkElement _gambleView;
        private FrameworkElement _tvView;
        private FrameworkElement _boatLottoView;
        private FrameworkElement _expressLotteryView;

        /// <summary>
        /// 活动区ViewModel
        /// </summary>
        private WatchViewModel vm;
    }
}
