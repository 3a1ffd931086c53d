/*
 * Builds the row of activity buttons in the bottom toolbar and a pop-up window for the ones that
 * do not fit. ShowActivityButtons messages from the message bus add or remove entries in the
 * shared BtmBarVM button list. After any change the whole list is sorted by weight, highest first,
 * and re-placed: the first entries go into the LeftLayout0..N grids and the rest go into the
 * pop-up. The treasure box, gamble and TV views are created only when the control first becomes
 * visible, so messages for those types do nothing until then. Hovering over or clicking the "more"
 * button shows the pop-up after a 300 ms delay and places it just above the button, scaled for
 * screen DPI.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.LiveInfoContainer.Ui;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.WatchFrame.GambleView;
using Zenterix.WatchFrame.MiniProgram;
using Zenterix.WatchFrame.RankingView;
using Zenterix.WatchFrame.TreasureBox;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Zenterix.LiveInfoContainer
{
    public partial class BottomToolBar : UserControl
    {
        #region 属性

        /// <summary>
        /// Sort keys for the built-in buttons; a higher value puts a button further left in the
        /// toolbar. Operation buttons use the mini-program value plus their own weight, and
        /// mini-program buttons use their raw weight.
        /// </summary>
        public enum ActivityWeight
        {
            kActivityWeightTreasureBox = 1200,      //宝箱
            kActivityWeightTVView = 1100,           //tv
            kActivityWeightGambleView = 1000,       //猜拳
            kActivityWeightAccompanyOrder = 700,    //陪玩
            kActivityWeightReceptionResult = 600,   //享售结果
            kActivityWeightMiniProgram = 400,       //小程序
        }

        /// <summary>
        /// Number of grids named LeftLayout0, LeftLayout1 and so on that the layout code looks up
        /// by name. It is public and static, so changing it changes how many slots every instance
        /// clears and fills.
        /// </summary>
        public static int kLeftLayoutCount = 5;

        /// <summary>
        /// Stay null until OnVisibled runs for the first time; while they are null, the matching
        /// ShowActivityButtons branch adds and removes nothing.
        /// </summary>
        private FrameworkElement _treasureBoxView = null;
        private FrameworkElement _gambleView = null;
        private FrameworkElement _tvView = null;
        private FrameworkElement _acOrderCtrl = null;
        private FrameworkElement _acReceptionResultCtrl = null;

        /// <summary>
        /// Holds every button that does not fit in the left slots; it is cleared and refilled on
        /// each relayout.
        /// </summary>
        private ActivityButtonMorePopUpWnd popWin = null;
        /// <summary>
        /// These timers delay hover handling, so a quick pass over the "more" button neither opens
        /// nor closes the pop-up.
        /// </summary>
        private DispatcherTimer MouseEnterTimer;
        private DispatcherTimer MouseLeaveTimer;

        private BtmBarVM vm;
        /// <summary>
        /// Set once, when the control first becomes visible, so the built-in views and other
        /// singletons are created only one time.
        /// </summary>
        private bool bLoaded = false;
        #endregion

        #region DllImport

        /// <summary>
        /// These native calls are used only by GetDPI, to read the scale of the screen device
        /// context.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #endregion


        public BottomToolBar()
        {
            InitializeComponent();

            // The view model is a shared singleton, so every toolbar instance reads and changes
            // the same button list and hover flags.
            vm = BtmBarVM.Instance();
            this.DataContext = vm;

            // Any exception during setup is swallowed. Timers or popWin may then be left null,
            // which is why the handlers check them before use.
            try
            {
                MouseEnterTimer = new DispatcherTimer();
                MouseEnterTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseEnterTimer.Tick += new EventHandler(MouseEnterTimer_Tick);

                MouseLeaveTimer = new DispatcherTimer();
                MouseLeaveTimer.Interval = TimeSpan.FromMilliseconds(300);
                MouseLeaveTimer.Tick += new EventHandler(MouseLeaveTimer_Tick);

                // The pop-up is owned by the tool window when that window is visible, and by the
                // main window otherwise. GetVideoPlayWindow itself also falls back to the main
                // window.
                popWin = new ActivityButtonMorePopUpWnd();
                Window win = GetVideoPlayWindow();
                if (null != win && win.IsVisible)
                {
                    popWin.Owner = win;
                }
                else
                {
                    popWin.Owner = Application.Current.MainWindow;
                }
                // When the pop-up changes size as buttons are added or removed, it is moved again
                // so it stays centred above the "more" button.
                popWin.actSizeChange = () =>
                {
                    AdjustWindowPosition();
                };

                // The message handlers are registered last, after popWin exists, because both
                // handlers use it.
                _initAction();
            }
            catch (Exception error)
            {
    
            }
        }

        //搞个消息注册器
        private void _initAction()
        {
            try
            {
                // Hides the pop-up whenever another component posts HideMoreActivityWnd. The work
                // is sent to the UI thread because a window can only be changed there.
                CommImpl.Impl.Register(typeof(HideMoreActivityWnd), (obj) =>
                {
                    try
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (null != popWin)
                                popWin.HideWindow();
                        });
                    }
                    catch (Exception error)
                    {
    
                    }
                });
                // Handles every add or remove request for a button. All of the work runs on the UI
                // thread, because it changes the bound collection and the visual tree.
                CommImpl.Impl.Register(typeof(ShowActivityButtons), (obj) =>
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            var data = (obj as ShowActivityButtons);
                            if (null != data)
                            {
                                // Set to true by UpdateActivityButtonList only when the list
                                // really changes; repeated show or hide requests leave it false
                                // and skip the relayout.
                                var bChanged = false;

                                // Each built-in type has at most one entry, identified by its type
                                // and its single view element; a request is dropped while that
                                // view is still null.
                                if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeTreasureBox)
                                {
                                    if (null != _treasureBoxView)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightTreasureBox);
                                        btnData.sEnterName = "kActivityTreasureBox";
                                        btnData.viewElement = _treasureBoxView;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, data.activityData.bShow);
                                    }
                                }
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeGamble)
                                {
                                    if (null != _gambleView)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightGambleView);
                                        btnData.sEnterName = "kActivityGambleView";
                                        btnData.viewElement = _gambleView;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, data.activityData.bShow);
                                    }
                                }
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeTVView)
                                {
                                    if (null != _tvView)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightTVView);
                                        btnData.sEnterName = "kActivityTVView";
                                        btnData.viewElement = _tvView;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, data.activityData.bShow);
                                    }
                                }
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeAccompanyOrder)
                                {
                                    if (null != _acOrderCtrl)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightAccompanyOrder);
                                        btnData.sEnterName = "kActivityAccompanyOrder";
                                        btnData.viewElement = _acOrderCtrl;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, data.activityData.bShow);
                                    }
                                    
                                }
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeReceptionResult)
                                {                               
                                    if(null != _acReceptionResultCtrl)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightReceptionResult);
                                        btnData.sEnterName = "kActivityReceptionResult";
                                        btnData.viewElement = _acReceptionResultCtrl;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, data.activityData.bShow);
                                    }
                                }
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeMiniProgram)
                                {
                                    // Each mini-program item becomes its own entry, with its own
                                    // weight, element and show flag, so one message can show some
                                    // items and hide others.
                                    List<DIYActivityButtonData> diyList = data.activityButtonDataList;
                                    for (int i = 0; i < diyList.Count; i++)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = diyList[i].weight;
                                        btnData.sEnterName = diyList[i].sEnterName;
                                        btnData.viewElement = diyList[i].frameworkElement;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, diyList[i].bShow);
                                    }
                                }
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeOperation)
                                {
                                    foreach (DIYActivityButtonData diyData in data.activityButtonDataList)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        // Operation weights are offset by 400. For example, an
                                        // item with weight 50 gets 450: it sorts after the
                                        // reception-result button (600) and before a mini-program
                                        // button with weight 300.
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightMiniProgram) + diyData.weight;
                                        btnData.sEnterName = diyData.sEnterName;
                                        btnData.viewElement = diyData.frameworkElement;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, diyData.bShow);
                                    }
                                }
                                //陪玩接单中显示单数上限
                                else if (data.activityButtonType == ActivityButtonType.kActivityButtonTypeAccompanyOrderCtrl)
                                {
                                    // This type uses the element carried in the message rather
                                    // than a cached view, and shares weight 600 with the
                                    // reception-result button.
                                    if (null != data.activityData.frameworkElement)
                                    {
                                        var btnData = new ActivityButtonData();
                                        btnData.activityButtonType = data.activityButtonType;
                                        btnData.weight = (int)(ActivityWeight.kActivityWeightReceptionResult);
                                        btnData.sEnterName = "kActivityAccompanyOrderCtrl";
                                        btnData.viewElement = data.activityData.frameworkElement;
                                        btnData.lPid = data.lPid;
                                        btnData.sAnchorName = data.sAnchorName;
                                        UpdateActivityButtonList(ref btnData, ref bChanged, data.activityData.bShow);
                                    }

                                }
                                else
                                {
                                    // An unknown button type returns before the relayout, so the
                                    // toolbar does not change.
                                    return;
                                }



                                if (bChanged)
                                {
                                    // The entries are copied out before the list is cleared,
                                    // because the sort has to read them. LINQ orderby is a stable
                                    // sort, so buttons with equal weights keep their current order
                                    // and newly added ones go after them.
                                    var arrTemp = new ObservableCollection<ActivityButtonData>();
                                    foreach (ActivityButtonData btnData in vm.vActivityButtonList)
                                    {
                                        arrTemp.Add(btnData);
                                    }
                                    vm.vActivityButtonList.Clear();
                                    var sortedArray = from btnData in arrTemp
                                                    orderby btnData.weight descending
                                                    select btnData;

                                    int idx = 0;
                                    foreach (ActivityButtonData btnData in sortedArray){
                                        vm.vActivityButtonList.Add(btnData);
                                        // Posts one log entry for each button in its sorted
                                        // position, recording both the sender of the message and
                                        // the owner of the button.
                                        var popLog = new TafLog($"排序后的数据 index={idx}, weight={btnData.weight}, name={btnData.sEnterName}" +
                                        $",调用方anchorName={data.sAnchorName},调用方lpid={data.lPid},显示者anchorName={btnData.sAnchorName},显示方anchorPid={btnData.lPid}", false);
                                        CommImpl.Impl.PostMessage(popLog);
                                        idx++;
                                    }


                                    // When the list is longer than canShowedBtnMaxCount, one slot
                                    // is left free. With a maximum of 4 and 6 buttons, 3 go inline
                                    // and 3 go to the pop-up; with 3 buttons, all 3 go inline. The
                                    // result is then capped at kLeftLayoutCount: a maximum of 8
                                    // with 9 buttons gives 7, which is capped to 5.
                                    var showCnt = vm.vActivityButtonList.Count > vm.canShowedBtnMaxCount ? vm.canShowedBtnMaxCount - 1 : vm.vActivityButtonList.Count;
                                    showCnt = showCnt > kLeftLayoutCount ? kLeftLayoutCount : showCnt;
                                    //清空所有按钮，重新根据权重添加现有的按钮
                                    for (int i = 0; i < kLeftLayoutCount; i++)
                                    {
                                        var layoutName = string.Format("LeftLayout{0}", i);
                                        Grid layout = (Grid)this.FindName(layoutName);
                                        if (null != layout)
                                        {
                                            layout.Children.Clear();
                                        }
                                    }
                                    if (null != popWin)
                                    {
                                        popWin.ClearAllButtons();
                                    }

                                    // Fills the slots in weight order. If a LeftLayout grid is
                                    // missing, its button is shown nowhere, because the pop-up
                                    // loop below starts at showCnt.
                                    for (int i = 0; i < showCnt; i++)
                                    {
                                        var layoutName = string.Format("LeftLayout{0}", i);
                                        Grid layout = (Grid)this.FindName(layoutName);
                                        if (null != layout)
                                        {
                                            layout.Children.Add(vm.vActivityButtonList.ElementAt(i).viewElement);
                                            var leftLog = new TafLog($"添加到toolwindow的 index={i}, weight={vm.vActivityButtonList.ElementAt(i).weight}, name={vm.vActivityButtonList.ElementAt(i).sEnterName}" +
                                        $",调用方anchorName={data.sAnchorName},调用方lpid={data.lPid},显示者anchorName={vm.vActivityButtonList.ElementAt(i).sAnchorName},显示方anchorPid={vm.vActivityButtonList.ElementAt(i).lPid}", false);
                                            CommImpl.Impl.PostMessage(leftLog);
                                        }
                                    }

                                    if (null != popWin)
                                    {
                                        // Every button from position showCnt onward goes to the
                                        // pop-up, still in weight order.
                                        for (int i = showCnt; i < vm.vActivityButtonList.Count; i++){
                                            popWin.AddButton(vm.vActivityButtonList.ElementAt(i).viewElement);
                                            var rightLog = new TafLog($"添加到moreWnd的 index={i}, weight={vm.vActivityButtonList.ElementAt(i).weight}, name={vm.vActivityButtonList.ElementAt(i).sEnterName}" +
                                        $",调用方anchorName={data.sAnchorName},调用方lpid={data.lPid},显示者anchorName={vm.vActivityButtonList.ElementAt(i).sAnchorName},显示方anchorPid={vm.vActivityButtonList.ElementAt(i).lPid}", false);
                                            CommImpl.Impl.PostMessage(rightLog);

                                        }
                                    }

                                }

                            }
                        }
                        catch (Exception error)
                        {
    
                        }
                    });
                });
            }
            catch (Exception error)
            {
    
            }
        }

        /// <summary>
        /// Adds the entry to the end of the list when it should be shown and is not there yet, and
        /// removes it when it should be hidden and is there. A show request for a button already
        /// present, or a hide request for one that is absent, changes nothing. The caller sorts the
        /// list afterwards.
        /// </summary>
        private void UpdateActivityButtonList(ref ActivityButtonData btnData, ref bool bChanged, bool bShow)
        {
            try
            {
                var iOldIndex = FindActivityButtonExist(btnData);
                if (bShow && iOldIndex == -1)
                {
                    vm.vActivityButtonList.Add(btnData);
                    bChanged = true;
                }
                else if (!bShow && iOldIndex >= 0)
                {
                    vm.vActivityButtonList.RemoveAt(iOldIndex);
                    bChanged = true;
                }
            }
            catch (Exception error)
            {
    
            }

            return;
        }

        /// <summary>
        /// Returns the index of the first entry with the same button type and the same view element
        /// instance, or -1 if there is none. FrameworkElement does not override ==, so elements are
        /// compared by reference.
        /// </summary>
        private int FindActivityButtonExist(ActivityButtonData btnData)
        {
            try
            {
                for (int i = 0; i < vm.vActivityButtonList.Count; i ++)
                {
                    ActivityButtonData data = vm.vActivityButtonList[i];
                    if (btnData.activityButtonType == data.activityButtonType && btnData.viewElement == data.viewElement)
                    {
                        return i;
                    }
                }

            }
            catch (Exception error)
            {
    
            }
            return -1;
        }

        /// <summary>
        /// LeftLayout 第一次Visibled
        /// treasurebox /gamble /tv 等 item 的单例在第一次 可见后初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibled(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // e.NewValue is the new IsVisible value; only the first change to true creates the
                // views and the ranking and mini-program singletons.
                if (bLoaded == false && bool.Parse(e.NewValue.ToString()))
                {
                    // The flag is set before the singletons are created, so if any of them throws,
                    // the catch returns and creation is not tried again.
                    bLoaded = true;
                    _gambleView = GambleImpl.GambleInstance();
                    _tvView = TVImpl.TVInstance();
                    _treasureBoxView = TreasureBoxImpl.TreasureBoxInstance();

                    RankingViewImpl.CreateInstance();
                    MiniProgramImpl.TheInstance.InitInstance();

                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Each mouse-enter restarts the 300 ms delay, so only the last one counts.
        /// </summary>
        private void BtnMore_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (MouseEnterTimer == null)
                    return;

                if (MouseEnterTimer.IsEnabled)
                    MouseEnterTimer.Stop();

                MouseEnterTimer.Start();
            }
            catch (Exception error)
            {   
    
            }
        }


        private void MouseEnterTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first so it fires only once per mouse-enter.
                MouseEnterTimer.Stop();
                if (null == popWin)
                    return;
                Point relativePoint = Mouse.GetPosition(btnMore);                
                // The pointer must still be strictly inside the button; a point on its top or left
                // edge (0) counts as outside, and the pop-up is hidden in that case.
                if (relativePoint.X > 0d
                    && relativePoint.Y > 0d
                    && relativePoint.X < btnMore.ActualWidth
                    && relativePoint.Y < btnMore.ActualHeight)
                {
                    vm.bBtnMoreHover = true;
                    ShowMoreBtnWin();
                }
                else if (popWin.IsVisible)
                {
                    popWin.HideWindow();
                }
            }
            catch (Exception error)
            {
    
            }
        }

        /// <summary>
        /// Each mouse-leave restarts the 300 ms delay before the hide check runs.
        /// </summary>
        private void BtnMore_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (MouseLeaveTimer == null)
                    return;

                if (MouseLeaveTimer.IsEnabled)
                    MouseLeaveTimer.Stop();
                MouseLeaveTimer.Start();
            }
            catch (Exception error)
            {   
    
            }
        }
        private void MouseLeaveTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                MouseLeaveTimer.Stop();
                // The pop-up stays open while the pointer is over it or while it has focus; those
                // flags are set elsewhere.
                vm.bBtnMoreHover = false;
                //窗口中没有焦点
                if (!vm.bMoreBtnWinHover && !vm.bMoreBtnWinFocus)
                {
                    popWin?.HideWindow();
                }
            }
            catch (Exception error)
            {
    
            }
        }

        /// <summary>
        /// A click opens the pop-up and marks it as focused, so the mouse-leave timer will not hide
        /// it when the pointer moves away.
        /// </summary>
        private void BtnMore_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == popWin)
                    return;

                ShowMoreBtnWin();
                vm.bMoreBtnWinFocus = true;
            }
            catch (Exception error)
            {
    
            }
        }


        /// <summary>
        /// The window is shown before it is positioned, because the position depends on its
        /// ActualWidth and ActualHeight.
        /// </summary>
        private void ShowMoreBtnWin()
        {
            try
            {
                popWin.Show();
                AdjustWindowPosition();
            }
            catch (Exception error)
            {
    
            }
        }

        /// <summary>
        /// Returns the CenterInfo tool window when it exists, and the main window otherwise,
        /// including when reading it throws.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window win = CenterInfo.Instance().toolWindow;
                if (win != null)
                {
                    return win;
                }
            }
            catch (Exception error)
            {
    
            }
            return Application.Current.MainWindow;
        }

        private void AdjustWindowPosition()
        {
            try
            {
                //计算窗口出现的位置
                Point p = btnMore.PointToScreen(new Point(0, 0));
                double dpi = GetDPI();
                // Centres the pop-up over the button. For example, with a button at screen x 960,
                // scale 1.5, pop-up width 200 and button width 40: 960/1.5 - 100 + 20 = 560.
                popWin.Left = p.X / dpi - popWin.ActualWidth / 2 + btnMore.ActualWidth / 2;
                // Puts the bottom edge of the pop-up level with the top of the button.
                popWin.Top = p.Y / dpi - popWin.ActualHeight;
            }
            catch (Exception error)
            {
    
            }
        }

        /// <summary>
        /// The pop-up is placed only when it is shown, so it is hidden when the host window moves
        /// instead of being left at its old place.
        /// </summary>
        public void LocationChange()
        {
            if (null != popWin && popWin.IsVisible)
            {
                popWin.HideWindow();
            }
        }

        /// <summary>
        /// Hides the pop-up whenever the grid of the "more" button is shown or hidden, so it is not
        /// left without its anchor.
        /// </summary>
        private void BtnMoreGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (null != popWin && popWin.IsVisible)
            {
                popWin.HideWindow();
            }
        }

        private double GetDPI()
        {
            try
            {
                // Gets the screen device context (the IntPtr.Zero window handle) and releases it
                // right after one capability is read.
                IntPtr hDC = GetDC(IntPtr.Zero);
                if (hDC != IntPtr.Zero)
                {
                    int dpi = GetDeviceCaps(hDC, 88);
                    ReleaseDC(IntPtr.Zero, hDC);
                    // The value is divided by 96, so 144 gives 1.5; if the context cannot be
                    // obtained or a call throws, the scale falls back to 1.0.
                    return ((double)dpi) / 96;
                }
            }
            catch (Exception error)
            {
    
            }
            return 1.0;
        }
    }
}
