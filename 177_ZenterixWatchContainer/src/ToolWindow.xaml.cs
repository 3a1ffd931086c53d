/*
 * Drives the window that carries the floating video toolbar: each time it becomes visible it hands
 * its named layout panels to the video, live-info and gift-banner modules, and its bVisible flag
 * gates barrage tips and volume handling. Toolbar visibility lives in the shared ToolVM
 * singleton's bVideoToolVisible, and this window passes each change it makes to LiveInfoImpl and
 * VideoImpl. Mouse and volume events show the toolbar, and a 2.5-second timer hides it and the
 * cursor unless the pointer is over it. Fullscreen requests and right-click positions go out on
 * the message buses, and URI lists are registered on Load and unregistered on Unload.
 */
using Zenterix.PlayerModel;
using Zenterix.WatchContainer.ViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.GiftWorldBanner;
using Zenterix.RecommendLives;
using Zenterix.LiveInfoContainer;
using System.Windows.Threading;

using GalaSoft.MvvmLight.Threading;
using System.Threading;

namespace Zenterix.WatchContainer
{
    /// <summary>
    /// ToolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ToolWindow : Window
    {
        /// <summary>
        /// True while the window is visible, as set by ToolWindow_IsVisibleChanged; barrage tips
        /// and volume events are ignored while it is false.
        /// </summary>
        private bool bVisible;

        #region 构造函数

        /// <summary>
        /// 自动隐藏浮动工具条计时器
        /// </summary>
        private readonly System.Timers.Timer _hideToolTimer;
        public ToolWindow()
        {
            InitializeComponent();
            // Binds the XAML to the ToolVM singleton, so bindings and the handlers below read and
            // write the same object.
            this.DataContext = ToolVM.Instance();
            this.IsVisibleChanged += ToolWindow_IsVisibleChanged;
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
            //2.5s钟自动隐藏
            _hideToolTimer = new System.Timers.Timer(2500);
            // The timer is created stopped and repeats every 2500 ms until stopped, because
            // AutoReset keeps its default of true; OnMouseLeave and OnMouseMove start it only in
            // fullscreen, and OnVolumeChanging starts it in either mode.
            _hideToolTimer.Elapsed += OnHideToolElapsed;
            //弹幕转发tip消息监听
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdRoomMgr.BarrageTipNotice),
            (obj) =>
            {
                try
                {
                    // Notices that arrive while the window is hidden are dropped, not queued.
                    if (!this.bVisible)
                    {
                        return;
                    }
                    Zenterix.MessageBus.CmdRoomMgr.BarrageTipNotice cmdTip = obj as Zenterix.MessageBus.CmdRoomMgr.BarrageTipNotice;
                    // A notice is shown only if it has a positive Uid and non-empty Content and
                    // Nick; anything else is ignored, including an object of another type, which
                    // the cast turns into null.
                    if (cmdTip == null || cmdTip.Uid <= 0 || string.IsNullOrEmpty(cmdTip.Content) || string.IsNullOrEmpty(cmdTip.Nick))
                        return;
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            if (this.BarragePopup != null)
                            {
                                this.SpeakTB.Text = cmdTip.Content;
                                this.SpeakTB.ToolTip = cmdTip.Content;
                                this.HandleBtn.Content = cmdTip.TipTypeText;
                                // The popup is placed at the notice's ClickedX and ClickedY
                                // offsets without any scaling.
                                this.BarragePopup.HorizontalOffset = cmdTip.ClickedX;
                                this.BarragePopup.VerticalOffset = cmdTip.ClickedY;
                                this.BarragePopup.Tag = cmdTip;
                                this.BarragePopup.IsOpen = true;
                            }
                        }
                        catch { }
                    });
                }
                catch
                {

                }
            });
        }

        #endregion


        #region win事件处理
        /// <summary>
        /// 窗口卸载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Unregisters the same LiveInfoImpl URI list that OnLoaded registers, so the two calls
            // pair up over the window's load lifetime.
            NetServerFunc.Instance().UnRegisterByUri(LiveInfoImpl.GetRegisterLMCRList());
        }

        ///<summary>
        /// 自动隐藏浮动工具条，当鼠标在浮动工具条之上，则不隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHideToolElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the whole check runs
            // on the UI dispatcher.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                //未实例化
                if (toolBarLayout != null && toolBarLayout.IsVisible)
                {
                    // The rectangle is the toolbar's bounds in its own coordinates. For an 800x60
                    // toolbar and a pointer at (100, 30) the point is inside, so the method
                    // returns without stopping the timer and checks again 2.5 s later. At (100,
                    // -10) it falls through and the toolbar hides.
                    Rect rect = new Rect(0, 0, this.toolBarLayout.ActualWidth, this.toolBarLayout.ActualHeight);
                    Point p = Mouse.GetPosition(toolBarLayout);
                    if (rect.Contains(p))		// 如果鼠标还在浮动工具条上则仍然显示
                    {
                        return;
                    }
                }

                // The timer is stopped before the visibility check, so it does not keep firing
                // once there is nothing left to hide.
                _hideToolTimer.Stop();

                if (!ToolVM.Instance().bVideoToolVisible)
                {
                    return;
                }
                ToolVM.Instance().bVideoToolVisible = false;

                LiveInfoImpl.OnVideoToolVisibleChanged(false);
                VideoImpl.OnVideoToolVisibleChanged(false);

                try
                {
                    // The cursor is hidden together with the toolbar, and OnMouseMove restores it
                    // to an arrow.
                    this.Cursor = Cursors.None;
                }
                catch (Exception)
                {

                }

            });
        }

        /// <summary>
        /// 窗口加载完毕后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // 加载配置
                ToolVM.Instance().bFilterVideoEffect = global::MsgBus.CenterInfo.Instance().bFilterVideoEffect;

                NetServerFunc.Instance().RegisterByUri(LiveInfoImpl.GetRegisterLMCRList());
            }
            catch { }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 页面可见性改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ToolWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool whose text is "True" or "False", hence the lower-cased
                // compare.
                if (e.NewValue.ToString().ToLower() == "true")
                {
                    // This runs on every change to visible, handing each named panel to its
                    // module's Create call.
                    VideoImpl.CreateBarView(this.toolBarLayout);
                    VideoImpl.CreateLinestreamChangeView(this.LineStreamChangeLayout);
                    VideoImpl.CreatePlayButton(this.PlayButtonLayout);
                    GiftWorldBannerImpl.CreateBannerView(this.GiftWorldLayout);
                    LiveInfoImpl.CreateLinkMicCtrlInstance(this.LinkMaiGrid);
                    LiveInfoImpl.CreateVideoToolBar(this.topBarLayout);
                    LiveInfoImpl.CreatePresenterFreezeView(this.FreezeLayout);
                    LiveInfoImpl.CreateSendGiftLayoutView(this.SendGiftAnimLayout);

                    // bVisible is set only after every Create call returns, so if one of them
                    // throws, bVisible keeps its previous value.
                    bVisible = true;
                }
                else
                {
                    bVisible = false;
                }
            }
            catch { }
        }
        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Shows the toolbar at once and cancels any pending auto-hide. OnVolumeChanging
                // also calls this method with null event args, which the body never reads.
                _hideToolTimer.Stop();

                ToolVM.Instance().bVideoToolVisible = true;

                LiveInfoImpl.OnVideoToolVisibleChanged(true);
                VideoImpl.OnVideoToolVisibleChanged(true);  
            }
            catch { }
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // In a window the toolbar hides as soon as the pointer leaves. In fullscreen the
                // timer starts instead, so the toolbar hides 2.5 s later unless the pointer comes
                // back.
                if (!global::MsgBus.CenterInfo.Instance().bRoomFullScreen)
                {
                    ToolVM.Instance().bVideoToolVisible = false;
                    LiveInfoImpl.OnVideoToolVisibleChanged(false);
                    VideoImpl.OnVideoToolVisibleChanged(false);
                }
                else
                {
                    _hideToolTimer.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// 全屏双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Requests the opposite of the current fullscreen state through the bus;
                // bRoomFullScreen itself is not changed here.
                bool bFull = !global::MsgBus.CenterInfo.Instance().bRoomFullScreen;
                global::MsgBus.LocalCenter.NotifyFullScreen cmd = new global::MsgBus.LocalCenter.NotifyFullScreen();
                cmd.bFull = bFull;
                global::MsgBus.CenterInfo.Instance().PostMessage(global::MsgBus.LocalCenterDefine.FULLSCREEN, cmd);

                // Takes keyboard focus so that a later ESC reaches OnPreviewKeyUp.
                this.Focus();
            }
            catch { }
        }

        private void OnWorldVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // bool.Parse accepts the boxed bool's "True" or "False" text. Gift-banner URIs are
                // registered while the banner is visible and unregistered when it hides.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    NetServerFunc.Instance().RegisterByUri(GiftWorldBannerImpl.GetRegisterList());
                }
                else
                {
                    NetServerFunc.Instance().UnRegisterByUri(GiftWorldBannerImpl.GetRegisterList());
                }
            }
            catch (Exception)
            {

            }
        }

        private void OnRecommendVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    // The fans view is built on each change to visible; nothing is removed when it
                    // hides.
                    RecommendImpl.CreateFansView(recommemdLayout);
                }
            }
            catch { }
        }

        private void OnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)                                // ESC 退出全屏
            {
                if (!global::MsgBus.CenterInfo.Instance().bRoomFullScreen)  // 全屏才跳，窗口就不用捕捉ESC
                {
                    // Outside fullscreen this return also skips forwarding ESC to the toolbar
                    // below. Every other key, and ESC in fullscreen, is forwarded.
                    return;
                }
                global::MsgBus.LocalCenter.NotifyFullScreen cmd = new global::MsgBus.LocalCenter.NotifyFullScreen();
                cmd.bFull = false;
                global::MsgBus.CenterInfo.Instance().PostMessage(global::MsgBus.LocalCenterDefine.FULLSCREEN, cmd);
            }

            // A key is forwarded only when toolBarLayout holds exactly one child, which is passed
            // on together with the event.
            if (this.toolBarLayout.Children.Count == 1)
            {
                VideoImpl.ParentKeyEvent(this.toolBarLayout, this.toolBarLayout.Children[0], e);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.Cursor == Cursors.None)
                {
                    this.Cursor = Cursors.Arrow;
                }
                // Stopping here and starting again below restarts the full 2.5 s countdown on each
                // move, so in fullscreen the toolbar hides only after the pointer has rested for
                // that long.
                if (_hideToolTimer.Enabled == true)
                {
                    _hideToolTimer.Stop();
                }

                VideoImpl.OnVideoToolVisibleChanged(true);
                LiveInfoImpl.OnVideoToolVisibleChanged(true);
                if (!ToolVM.Instance().bVideoToolVisible)
                {
                    ToolVM.Instance().bVideoToolVisible = true;
                }

                // Outside fullscreen the timer stays stopped, so the toolbar stays up until
                // OnMouseLeave.
                if (!global::MsgBus.CenterInfo.Instance().bRoomFullScreen)
                {
                    return;
                }
                _hideToolTimer.Start();
                if (!this.IsFocused)
                {
                    this.Focus();
                }
            }
            catch { }
        }

        /// <summary>
        /// 鼠标点击之后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Uses the same single-child rule as OnPreviewKeyUp, so a click is not forwarded while
            // toolBarLayout is empty.
            if (this.toolBarLayout.Children.Count == 1)
            {
                VideoImpl.ParentMouseLeftButtonDownEvent(this.toolBarLayout, this.toolBarLayout.Children[0]);
            }
        }

        private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Windows.Point p = e.GetPosition(this);
                Zenterix.MessageBus.CmdVideo.ToolWindwoRightBtnUp cmd2 = new Zenterix.MessageBus.CmdVideo.ToolWindwoRightBtnUp();
                // Window-relative WPF units are multiplied by CenterInfo's cWndDip and truncated.
                // For example, X = 200.6 with a factor of 1.5 gives 300.9, which is posted as 300.
                cmd2.PointX = (int)(p.X * global::MsgBus.CenterInfo.Instance().cWndDip);
                cmd2.PointY = (int)(p.Y * global::MsgBus.CenterInfo.Instance().cWndDip);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(cmd2);
            }
            catch (Exception)
            {

            }
        }

        private void OnVolumeChanging(object sender, VolumeChangingEventArgs e)
        {
            if (!bVisible)
            {
                return;
            }

            // A volume change while the toolbar is hidden shows it as a mouse entry would and
            // starts the timer. The toolbar then hides 2.5 s later in windowed mode too, because
            // OnHideToolElapsed does not check fullscreen.
            if (!ToolVM.Instance().bVideoToolVisible)
            {
                OnMouseEnter(this, null);
                _hideToolTimer.Start();
            }
            e.CancelVolumeChange = false;
            e.Handled = true;
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {

                // 视频窗体按16:9调整
                double height = e.NewSize.Height;
                double width = e.NewSize.Width;

                // Fits the largest 16:9 area inside the window. A 1920x1200 window gives height
                // min(1200, 1080) = 1080 and width min(1920, 2133.3) = 1920; a tall 800x1000
                // window gives 800 wide by 450 high.
                ToolVM.Instance().iVideoWinHeight = Math.Min(height, width * 9 * (1 * 1f) / 16);
                ToolVM.Instance().iVideoWinWidth = Math.Min(width, height * 16 * (1 * 1f) / 9);
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
