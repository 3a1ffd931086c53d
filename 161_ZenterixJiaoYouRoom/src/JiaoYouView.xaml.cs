/*
 * Main container view of the room. The constructor binds the view to the shared JiaoYouVM and
 * gives the view model ArrangeToolWin as its ArrangeToolWnd callback. On load it hands three grid
 * controls to the view model and starts a short background timer. The first tick of that timer
 * builds the sub-views and a separate owned ToolWindow. ArrangeToolWin then keeps that window
 * sized and placed over the view model's toolWndBaseGrid whenever the view resizes, the host
 * window moves or visibility changes. Visibility of the chat area also decides whether the rank
 * view's push handlers are registered with NetServerFunc.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;   // 主界面定时器类
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom
{
    /// <summary>
    ///     JiaoYouView.xaml 的容器主界面
    ///     主要负责界面初始化、界面事件的管理
    /// </summary>
    public partial class JiaoYouView
    {
        /// <summary>
        /// 渲染布局界面
        /// </summary>
        private readonly DispatcherTimer loadTimer = new DispatcherTimer(DispatcherPriority.Background)
        {
            Interval = TimeSpan.FromMilliseconds(80)
        };
        /// <summary>
        /// Created once, on the first timer tick. After that it is only shown and hidden, including
        /// across unload and reload.
        /// </summary>
        private ToolWindow _toolWin = null;
        public JiaoYouView()
        {
            InitializeComponent();

            this.IsVisibleChanged += ContainerView_IsVisibleChanged;
            this.SizeChanged += ContainerView_SizeChanged;
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;

            // The same singleton is also the DataContext of ToolWindow, so both windows bind to
            // one state.
            this.DataContext = JiaoYouVM.Instance();
            JiaoYouVM.Instance().ArrangeToolWnd = ArrangeToolWin;
            WatchFrame.InteractiveView.Impl.ViewInstance();
            loadTimer.Tick += OnLoadTimerTick;
        }

        /// <summary>
        ///     View加载事件
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire again after Unloaded. The check keeps Start from being called on
                // a timer that is already running.
                if (!loadTimer.IsEnabled)
                {
                    loadTimer.Start();
                }
                JiaoYouVM.Instance().clienGridViwer = clientViwer;
                JiaoYouVM.Instance().toOrderEntryGridViwer = toOrderViwer;
                JiaoYouVM.Instance().toReceptionResultCtrl = toReceptionResultCtrl;
                // The viewer fields are set before CreateJiaoyouViwer so it can use them.
                JiaoYouVM.Instance().CreateJiaoyouViwer();
            }
            catch
            {
                // ignored
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            loadTimer.Stop();
            // The tool window is a separate top-level window. Unloading this view does not hide
            // it, so it is hidden here.
            _toolWin?.Hide();
        }

        private void ContainerView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var isVisible = bool.Parse(e.NewValue.ToString());
                if (!isVisible)
                {
                    _toolWin?.Hide();
                }
                else
                {
                    // Before the first timer tick there is no tool window yet, so becoming visible
                    // only shows one that already exists.
                    if (_toolWin != null)
                    {
                        _toolWin.Show();
                        ArrangeToolWin();
                    }
                }
            }
            catch
            {
            }
        }

        private void ContainerView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ArrangeToolWin();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 主界面加载Timer
        ///     初始化其他子界面
        /// </summary>
        private void OnLoadTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each start of the timer a single deferred run, 80 ms at
                // background priority after OnLoaded, not a repeating one.
                loadTimer.Stop();
                // The info, gift, recharge and bottom-bar panels exist only for the client viewer
                // type. The announce, interactive and effect views are built for every type.
                if (JiaoYouVM.Instance().bJiaoYouViwerTypeClient)
                {
                    LiveInfoContainer.LiveInfoImpl.CreateView(InfoLayout);
                    WatchFrame.PropertyView.PropImpl.CreatePropView(GiftLayout);
                    LiveInfoContainer.LiveInfoImpl.CreateRechargeView(RechargeLayout);
                    LiveInfoContainer.LiveInfoImpl.CreateBtmBarView(btmBar, 0);
                }
                LiveInfoContainer.LiveInfoImpl.CreateAnnounceView(announceContainer);
                WatchFrame.InteractiveView.Impl.CreateView(interaView);
                WatchFrame.InteractiveView.Impl.CreateSuperEffectView(gdSuperBigGiftEffect);
                if (_toolWin == null)
                {
                    _toolWin = new ToolWindow();
                    var w = Window.GetWindow(this);
                    _toolWin.Owner = w;
                    // The tool window does not move with its owner by itself. This handler lets
                    // ArrangeToolWin follow each move of the host window.
                    w.LocationChanged += Win_LocationChanged;
                }

                if (_toolWin != null)
                {
                    // Publishing the window in CenterInfo makes it reachable from code that only
                    // knows that shared object.
                    global::MsgBus.CenterInfo.Instance().toolWindow = _toolWin;
                    _toolWin.Show();
                    ArrangeToolWin();
                }
            }
            catch (Exception)
            {
            }
        }
        private void Win_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                ArrangeToolWin();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Lays the tool window exactly over toolWndBaseGrid. It does nothing while the window is
        /// missing or hidden.
        /// </summary>
        private void ArrangeToolWin()
        {
            try
            {
                if (_toolWin == null || _toolWin.Visibility != Visibility.Visible) { return; }
                // PointToScreen throws for a visual that is not connected to a PresentationSource,
                // so the grid must be on screen first.
                if (PresentationSource.FromVisual(JiaoYouVM.Instance().toolWndBaseGrid) != null)
                {
                    _toolWin.Width = JiaoYouVM.Instance().toolWndBaseGrid.ActualWidth;
                    _toolWin.Height = JiaoYouVM.Instance().toolWndBaseGrid.ActualHeight;
                    // PointToScreen gives device pixels, which are divided by cWndDip. For
                    // example, a screen X of 300 with cWndDip 1.5 gives Left 200.
                    _toolWin.Left = JiaoYouVM.Instance().toolWndBaseGrid.PointToScreen(new Point(0, 0)).X / global::MsgBus.CenterInfo.Instance().cWndDip;
                    _toolWin.Top = JiaoYouVM.Instance().toolWndBaseGrid.PointToScreen(new Point(0, 0)).Y / global::MsgBus.CenterInfo.Instance().cWndDip;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        ///     视频Mouse进入
        /// </summary>
        private void OnGridMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                JiaoYouVM.Instance().bShrinkButtonVisible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        ///     视频Mouse离开
        /// </summary>
        private void OnGridMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                JiaoYouVM.Instance().bShrinkButtonVisible = false;
            }
            catch
            {
            }
        }

        /// <summary>
        ///     聊天窗口的Visibility隐藏显示
        /// </summary>
        private void OnChatVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var isVisible = bool.Parse(e.NewValue.ToString());
                // Showing the chat area rebuilds the announce and rank views and subscribes the
                // rank push handlers. Hiding it unsubscribes the same list, so rank pushes only
                // arrive while the chat area is visible.
                if (isVisible)
                {
                    LiveInfoContainer.LiveInfoImpl.CreateAnnounceView(announceContainer);
                    RoomRankView.RoomRankImpl.CreateJiaoYouView(rankLayout, JiaoYouVM.Instance().jiaoyouRoomType);
                    NetServerFunc.Instance().RegisterByUri(RoomRankView.RoomRankImpl.GetRegisterList());
                }
                else
                {
                    NetServerFunc.Instance().UnRegisterByUri(RoomRankView.RoomRankImpl.GetRegisterList());
                }
            }
            catch
            {
            }
        }
    }
}
