/*
 * Code-behind for a WPF window that binds to the WatchViewModel instance and turns mouse, keyboard
 * and message-bus events into view-model flags, full-screen commands and outgoing bus messages.
 * The constructor wires everything up: it sets the data context, gives two share controls to the
 * view model, registers bus handlers for full-screen, barrage-tip and prop-fly notices, and loads
 * a banner view by reflection. In full screen, mouse moves restart a 2.5 second timer. Its Elapsed
 * handler runs off the UI thread and hides the cursor through the Dispatcher. A prop-fly notice
 * builds a horizontal panel holding an icon and an optional "xN" count bitmap, flies it along a
 * Bezier path taken from the notice's screen point, then fades it out and removes it.
 */
#region using

using System;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.WatchFrame.ViewModel;
using Zenterix.Component;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdRoomMgr;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Utility;
using Zenterix.Utility.DebugInfo;
using System.Windows.Media.Imaging;
using System.Globalization;
using System.Collections.Generic;
using FrameworkElement = System.Windows.FrameworkElement;
using Zenterix.Converter.Interface;

#endregion

namespace Zenterix.WatchFrame
{
    public partial class ToolWindow : Window
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so its handler must marshal
        /// UI work. The handler stops the timer on each tick, and Window_MouseMove calls Stop then
        /// Start to push the tick back another 2500 ms.
        /// </summary>
        private readonly Timer _fullScreenHideCursorTimer = new Timer(2500);
        /// <summary>
        /// Typeface for the count text drawn by getBitmapByProdCount.
        /// </summary>
        private readonly Typeface _typeface = new Typeface("微软雅黑");
        /// <summary>
        /// Banner view created by _loadGiftWorldComonet. Once it is non-null, later calls return
        /// early, so the view is added to giftWorldBannerRoot at most once.
        /// </summary>
        private FrameworkElement _giftWorldBannerView;
        /// <summary>
        /// True while AddBarrage has put an element into BarrageLayout. It allows one barrage
        /// element at a time until RemoveBarrage clears it.
        /// </summary>
        private bool bHasBarrage;
        /// <summary>
        /// Set after Window_PreviewMouseMove has called Focus, so Focus runs once per full-screen
        /// session. The WinFullScreenNotice handler resets it when bFullScreen is false.
        /// </summary>
        private bool isGetTheFocus;
        /// <summary>
        /// Assigned once in the constructor from WatchViewModel.Instance(). Several handlers call
        /// WatchViewModel.Instance() directly instead of using this field.
        /// </summary>
        private WatchViewModel vm;

        public ToolWindow()
        {
            InitializeComponent();
            vm = WatchViewModel.Instance();
            DataContext = vm;
            // Gives the view model both share controls, from the normal-window control and from
            // the full-window control.
            vm.shareControlNormal = noamlWndCtrl.shareCtrl;
            vm.shareControlFull = fullWndCtrl.shareCtrl;
            // Must run after vm is assigned, because InitializeAction sets vm.ShowMiniGuideAction.
            // A null vm would throw inside its try and skip any registrations after the failure
            // point.
            InitializeAction();
            _loadGiftWorldComonet();
            // Subscribed once here. Window_MouseMove only starts and stops the timer.
            _fullScreenHideCursorTimer.Elapsed += _fullScreenHideCursorTimer_Elapsed;

            // Hidden, not Collapsed, so these elements keep their layout space while invisible.
            noamlWndCtrl.btnGameClass.Visibility = Visibility.Hidden; //33期迭代 -- 隐藏频道切换按钮
            noamlWndCtrl.btnSubscribe.Visibility = Visibility.Hidden; //33期迭代 -- 隐藏关注按钮
            videoControl1.SendMsgGrid.Visibility = Visibility.Hidden; // 隐藏视频底部的"发送弹幕"按钮

            //注册道具动效消息
            CommImpl.Impl.Register(typeof(PropFlyNotice), o => { PropFlyHandle(o); });

            // The action may be invoked from a non-UI thread. CheckBeginInvokeOnUI runs it at once
            // on the UI thread, or queues it there otherwise. Failures such as sv not being
            // available yet are swallowed.
            vm.RecommendVideolListScrollToHomeAction = () =>
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        layoutRecommendVideo.sv.ScrollToHome();
                    }
                    catch (Exception)
                    {
                    }
                });
            };
        }

        //全屏模式下隐藏鼠标定时器后台函数
        private void _fullScreenHideCursorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread, so any exception is swallowed here rather than left
            // unhandled on that thread.
            try
            {
                // Stopped first so the timer fires only once per idle period; it fires again only
                // after Window_MouseMove restarts it.
                _fullScreenHideCursorTimer.Stop();
                if (vm == null)
                {
                    return;
                }
                // Marks the mouse as idle after 2.5 seconds without movement.
                vm.bFullScreenMouseMove = false;
                //如果不能隐藏控件，则手动隐藏鼠标
                if (!vm.bFullBtnVisible)
                {
                    // Cursor belongs to the UI thread, so it is set through a synchronous
                    // Dispatcher.Invoke. The next mouse move sets it back to Arrow in
                    // Window_MouseMove.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            Cursor = Cursors.None;
                        }
                        catch (Exception)
                        {
                        }
                    }), null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 添加弹幕
        /// </summary>
        /// <param name="fr"></param>
        public void AddBarrage(FrameworkElement fr)
        {
            // Only the first element is added. Any later call is ignored until RemoveBarrage runs,
            // even if it passes a different element.
            try
            {
                if (!bHasBarrage)
                {
                    BarrageLayout.Children.Add(fr);
                    bHasBarrage = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 移除弹幕
        /// </summary>
        /// <param name="fr"></param>
        public void RemoveBarrage(FrameworkElement fr)
        {
            try
            {
                // The flag is cleared before removal, and the element removed is the one passed
                // in, not necessarily the one that was added.
                if (bHasBarrage)
                {
                    bHasBarrage = false;
                    BarrageLayout.Children.Remove(fr);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the banner assembly from BaseDirectory\Local, finds the first type named
        /// GiftWorldBannerImpl, and calls its CreateView. Invoke(null, null) needs CreateView to be
        /// static and parameterless. A missing file or a load failure is only logged. If no type
        /// matches, nothing is added.
        /// </summary>
        private void _loadGiftWorldComonet()
        {
            try
            {
                if (_giftWorldBannerView != null)
                {
                    return;
                }
                var ass = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.GiftWorldBanner.dll"));
                foreach (var type in ass.GetTypes())
                {
                    if (type.Name == "GiftWorldBannerImpl")
                    {
                        var info = type.GetMethod("CreateView");
                        // The result is cast with as, so anything that is not a FrameworkElement
                        // becomes null before it is added.
                        _giftWorldBannerView = info.Invoke(null, null) as FrameworkElement;
                        giftWorldBannerRoot.Children.Add(_giftWorldBannerView);
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                DebugView.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Toggles full screen on double-click. It passes 0 while bFullBtnVisible is true and 1
        /// otherwise; 1 is also the value the Escape handler sends.
        /// </summary>
        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //在双击事件过来的时候，如果出现popup弹出来的话就不响应双击了。因为双击事件太频繁了。会经常出现问题。
                if (vm.bVideoTopControlPopupVisible || vm.bVideoControlPopupVisible)
                {
                    return;
                }
                // Nothing happens while either popup flag is set.
                // RecommendVideoListLayout_IsVisibleChanged sets bVideoTopControlPopupVisible, so
                // an open recommend list also blocks this toggle.
                WatchViewModel.Instance().FullScreenCmd
                    ?.Execute(WatchViewModel.Instance().bFullBtnVisible ? 0 : 1);
            }
            catch (Exception)
            {
            }
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                WatchViewModel.Instance().bVideoControlVisible = true;
            }
            catch (Exception)
            {
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                WatchViewModel.Instance().bVideoControlVisible = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 连麦主播小头像点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkMaiPhotoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clicked avatar carries its LMPresenterInfo in Tag. A sender or Tag of
                // another type is ignored.
                var btn = sender as Ui.LinkMaiPhotoCtrl;
                if (null == btn)
                {
                    return;
                }
                var info = btn.Tag as ZENTERIX.LMPresenterInfo;
                if (null == info)
                {
                    return;
                }
                // Maps channel, sub-channel and uid onto lTid, lSid and lPid, and posts PlayVideo
                // to the bus.
                var cmd = new PlayVideo();
                cmd.lTid = info.lChannelId;
                cmd.lSid = info.lSubChannelId;
                cmd.lPid = info.lUid;
                CommImpl.Impl.PostMessage(cmd);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 回放版（边看边管）小头像点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckRoomCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same flow as LinkMaiPhotoCtrl_Click, but it reads a CRPresenterInfo and maps
                // lTopCid, lSubCid and lPid.
                var btn = sender as CheckRoomCtrl;
                if (null == btn)
                {
                    return;
                }
                var info = btn.Tag as ZENTERIX.CRPresenterInfo;
                if (null == info)
                {
                    return;
                }
                var cmd = new PlayVideo();
                cmd.lTid = info.lTopCid;
                cmd.lSid = info.lSubCid;
                cmd.lPid = info.lPid;
                // For the PREVIOUS entity type only, the current check-room info is attached as
                // the go-back object and ReqCheckRoomEnter is called. The go-back object is read
                // before ReqCheckRoomEnter runs, and the PlayVideo is posted last.
                if (info.iType == (int) CheckRoomType.Com_HYLIVE_ENTITY_TYPE_PREVIOUS && vm != null)
                {
                    cmd.checkRoomGoBackObject = vm.CurrentCheckRoomPersentInfo;
                    vm.ReqCheckRoomEnter(info.lPid);
                }
                CommImpl.Impl.PostMessage(cmd);
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Hidden rather than Collapsed, so showing the grid on enter does not reflow the
                // layout.
                LinkMaiGrid.Visibility = Visibility.Visible;
                if (vm != null)
                {
                    vm.bVideoControlVisibleInNoraml = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                LinkMaiGrid.Visibility = Visibility.Hidden;
                if (vm != null)
                {
                    vm.bVideoControlVisibleInNoraml = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape acts only while bFullBtnVisible is false, and it always executes
                // FullScreenCmd with 1. Handled stops the key from reaching other handlers.
                if (e.Key == Key.Escape &&
                    !WatchViewModel.Instance().bFullBtnVisible)
                {
                    WatchViewModel.Instance().FullScreenCmd
                        ?.Execute(1);
                    e.Handled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                //在move事件过来时如果全屏按钮隐藏的话主动获取鼠标焦点
                if (!WatchViewModel.Instance().bFullBtnVisible && !isGetTheFocus)
                {
                    Focus();
                    isGetTheFocus = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Registers the bus handlers and the mini-guide action. Called once from the constructor
        /// after vm is set.
        /// </summary>
        private void InitializeAction()
        {
            try
            {
                //注册全屏切换回调
                CommImpl.Impl.Register(typeof(WinFullScreenNotice), obj =>
                {
                    try
                    {
                        var cmd = obj as WinFullScreenNotice;
                        if (cmd == null)
                        {
                            return;
                        }
                        // Clearing the flag lets Window_PreviewMouseMove take focus again in the
                        // next full-screen session.
                        if (cmd.bFullScreen == false)
                        {
                            isGetTheFocus = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                });

                //注册弹幕点击提示
                CommImpl.Impl.Register(typeof(BarrageTipNotice), obj =>
                {
                    try
                    {
                        var cmd = obj as BarrageTipNotice;
                        // Drops notices with a Uid of zero or less, or with empty Content or Nick.
                        // Nick is checked but not shown.
                        if (cmd == null || cmd.Uid <= 0 || string.IsNullOrEmpty(cmd.Content) ||
                            string.IsNullOrEmpty(cmd.Nick))
                        {
                            return;
                        }
                        // The bus may deliver on any thread, so the popup is filled in on the UI
                        // thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                if (BarragePopup != null)
                                {
                                    SpeakTB.Text = cmd.Content;
                                    SpeakTB.ToolTip = cmd.Content;
                                    HandleBtn.Content = cmd.TipTypeText;
                                    // The popup is placed at the notice's ClickedX and ClickedY
                                    // offsets. Tag keeps the whole notice so later popup handlers
                                    // can read it.
                                    BarragePopup.HorizontalOffset = cmd.ClickedX;
                                    BarragePopup.VerticalOffset = cmd.ClickedY;
                                    BarragePopup.Tag = cmd;
                                    BarragePopup.IsOpen = true;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    catch (Exception)
                    {
                    }
                });

                //显示小黑板上的new消息提示
                vm.ShowMiniGuideAction = () => { videoControl1.MiniTipPopup.IsOpen = true; };
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the right-click position, scaled by dDpiScale and truncated to int. For example, X
        /// 100.6 at scale 1.25 gives 125.75, which becomes 125.
        /// </summary>
        private void Window_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //usercontrol的元素实际坐标和根据当前usercontrol计算的坐标是有误差的
                //如果window是由dll加载进来的话，误差就会把控件移出屏幕外，事实上dll加载出来的窗口的bound，是包含了分辨率缩放的。很坑爹啊，代码没法自动获得这个分辨率误差，原因可能是先计算parent的点击区域，但是parent是usercontrol，在他确认他点击区域的时候，他还没有他parent啊。所以没法计算出分辨率。
                var p = e.GetPosition(this);
                var cmd = new ToolWindwoRightBtnUp();
                cmd.PointX = (int) (p.X * NoTitleWindowBase.dDpiScale);
                cmd.PointY = (int) (p.Y * NoTitleWindowBase.dDpiScale);
                CommImpl.Impl.PostMessage(cmd);
            }
            catch (Exception)
            {
            }
        }

        private void topCtrl_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                WatchViewModel.Instance().bFullEnterTopCtrl = true;
            }
            catch (Exception)
            {
            }
        }

        private void topCtrl_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                WatchViewModel.Instance().bFullEnterTopCtrl = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// While bFullBtnVisible is false, each move marks the mouse as moving and restarts the 2.5
        /// second hide countdown. Otherwise the flag is cleared and the timer stopped.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    //如果能够隐藏顶部和视频栏，则改变当前鼠标移动状态为true
                    if (!vm.bFullBtnVisible)
                    {
                        vm.bFullScreenMouseMove = true;
                        _fullScreenHideCursorTimer.Stop();
                        _fullScreenHideCursorTimer.Start();
                    }
                    else
                    {
                        if (vm.bFullScreenMouseMove)
                        {
                            vm.bFullScreenMouseMove = false;
                        }
                        _fullScreenHideCursorTimer.Stop();
                    }
                }
                // Always restores the arrow, which undoes the Cursors.None set by the timer
                // handler.
                Cursor = Cursors.Arrow;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 道具飞屏效果
        /// </summary>
        /// <param name="o"></param>
        private void PropFlyHandle(object o)
        {
            // Runs on the UI thread because it creates elements and animations.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                try
                {
                    PropFlyNotice notice = o as PropFlyNotice;
                    // A PropCount of 0 or a non-PropFlyNotice object is dropped. A negative count
                    // still flies the icon, but it gets no number, because the count branch needs
                    // at least 1.
                    if (notice == null || notice.PropCount == 0)
                    {
                        return;
                    }

                    // The panel's RenderTransform group holds one TranslateTransform at index 0.
                    // That is the element the X and Y PropertyPaths below target.
                    StackPanel rootPanel = InitRootPanel();
                    Image mImg = GetPropertyImage(notice.PropId);
                    rootPanel.Children.Add(mImg);

                    double stX = 0.0, stY = 0.0, midX = 0.0, midY = 0.0, endX = 0.0, endY = 0.0;
                    GetThreePointInPath(notice.X, notice.Y, out stX, out stY, out midX, out midY, out endX, out endY);

                    // A PolyBezierSegment reads points in triples: first control, second control,
                    // end. Here the first control equals the start, so mid alone bends the cubic
                    // curve toward its end point.
                    var polyBezierSegment = new PolyBezierSegment();
                    polyBezierSegment.Points.Add(new Point(stX, stY));
                    polyBezierSegment.Points.Add(new Point(midX, midY));
                    polyBezierSegment.Points.Add(new Point(endX, endY));

                    var pathFigure = new PathFigure();
                    pathFigure.StartPoint = new Point(stX, stY);
                    pathFigure.Segments.Add(polyBezierSegment);

                    var pathGeometry = new PathGeometry();
                    pathGeometry.Figures.Add(pathFigure);

                    double flyDurationTimes = 1;

                    #region 动画

                    // 坐标变换：X方向
                    var doubleAniX = new DoubleAnimationUsingPath();
                    doubleAniX.Duration = TimeSpan.FromSeconds(flyDurationTimes);
                    doubleAniX.Source = PathAnimationSource.X;
                    // The [0] index depends on InitRootPanel adding the TranslateTransform as the
                    // group's first child.
                    Storyboard.SetTargetProperty(doubleAniX,
                        new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.X)"));
                    doubleAniX.PathGeometry = pathGeometry;
                    // Frozen after all properties are set, because a frozen animation can no
                    // longer be changed.
                    doubleAniX.Freeze();

                    // 坐标变换：Y方向
                    var doubleAniY = new DoubleAnimationUsingPath();
                    doubleAniY.Duration = TimeSpan.FromSeconds(flyDurationTimes);
                    doubleAniY.Source = PathAnimationSource.Y;
                    Storyboard.SetTargetProperty(doubleAniY,
                        new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(TranslateTransform.Y)"));
                    doubleAniY.PathGeometry = pathGeometry;
                    doubleAniY.Freeze();

                    // 透明度:消失
                    var doubleAniTransA = new DoubleAnimation();
                    // 时间
                    doubleAniTransA.Duration = TimeSpan.FromSeconds(1.5);
                    // 延时
                    doubleAniTransA.BeginTime = TimeSpan.FromSeconds(flyDurationTimes);
                    // 范围：1到0
                    doubleAniTransA.From = 1.0f;
                    doubleAniTransA.To = 0.0f;
                    // 设置动画变化
                    Storyboard.SetTargetProperty(doubleAniTransA, new PropertyPath("Opacity"));

                    // 透明度:显示
                    var doubleAniTransB = new DoubleAnimation();
                    // 时间
                    doubleAniTransB.Duration = TimeSpan.FromSeconds(0.01);
                    // 延时
                    doubleAniTransB.BeginTime = TimeSpan.FromSeconds(flyDurationTimes);
                    // 范围：0到1
                    doubleAniTransB.From = 0.0f;
                    // Kept out of the main storyboard. It is run on the count image alone,
                    // snapping it from 0 to 1 within 0.01 s at the 1 s mark, when the flight ends.
                    doubleAniTransB.To = 1.0f;
                    // 设置动画变化
                    Storyboard.SetTargetProperty(doubleAniTransB, new PropertyPath("Opacity"));

                    // The storyboard lasts until its latest child ends. The fade starts at 1 s and
                    // runs 1.5 s, so Completed fires about 2.5 s after Begin.
                    var storyboard = new Storyboard();
                    storyboard.Children.Add(doubleAniX);
                    storyboard.Children.Add(doubleAniY);
                    storyboard.Children.Add(doubleAniTransA);

                    // Removes the panel from PropFlyCvs when the whole storyboard finishes, so
                    // finished flights do not pile up on the canvas.
                    storyboard.Completed += (sender, argc) =>
                    {
                        try
                        {
                            PropFlyCvs.Children.Remove(rootPanel);
                        }
                        catch
                        {
                        }
                    };

                    #endregion

                    // Added to the canvas before Begin, so the animated transform and opacity
                    // belong to a displayed element.
                    PropFlyCvs.Children.Add(rootPanel);
                    storyboard.Begin(rootPanel);

                    if (notice.PropCount >= 1)
                    {
                        // AddPropCount appends the count image after the icon.
                        // eImageSequence.PropCount has to match that child position for the index
                        // below.
                        AddPropCount(notice.PropCount, rootPanel);
                        var numberStoryboard = new Storyboard();
                        numberStoryboard.Children.Add(doubleAniTransB);
                        // The count image's own opacity goes to 1 while the panel's opacity fades,
                        // and the panel's opacity applies to its children, so the number fades out
                        // with the icon.
                        numberStoryboard.Begin(rootPanel.Children[(int) eImageSequence.PropCount] as FrameworkElement);
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// 初始StackPanel
        /// </summary>
        /// <returns></returns>
        private StackPanel InitRootPanel()
        {
            // Horizontal, so the count image sits to the right of the icon.
            var rootPanel = new StackPanel();
            rootPanel.Orientation = Orientation.Horizontal;
            var transformGroup = new TransformGroup();
            transformGroup.Children.Add(new TranslateTransform());
            rootPanel.RenderTransform = transformGroup;
            return rootPanel;
        }

        /// <summary>
        /// 获取道具图片
        /// </summary>
        /// <param name="PropId"></param>
        /// <returns></returns>
        private Image GetPropertyImage(int PropId)
        {
            // The icon is fixed at 36 by 36 and scaled uniformly, so its aspect ratio is kept.
            var mImg = new Image();
            mImg.Source = PropertyImpl.GetPropertyImageById(PropId);
            mImg.Stretch = Stretch.Uniform;
            mImg.Width = 36;
            mImg.Height = 36;
            return mImg;
        }

        /// <summary>
        /// 获取道具飞舞：贝塞尔曲线的起点、中间点、终点
        /// </summary>
        /// <param name="NoticeX"></param>
        /// <param name="NoticeY"></param>
        /// <param name="stX"></param>
        /// <param name="stY"></param>
        /// <param name="midX"></param>
        /// <param name="midY"></param>
        /// <param name="endX"></param>
        /// <param name="endY"></param>
        private void GetThreePointInPath(double NoticeX, double NoticeY, out double stX, out double stY, out double midX, out double midY, out double endX, out double endY)
        {
            // The screen coordinates turned into local ones.
            Point p = PointFromScreen(new Point(NoticeX, NoticeY));
            // A sender X outside this window's horizontal span is replaced with a point 80%
            // across the window. Y is never clamped.
            if (p.X < 0 || p.X > this.ActualWidth)
            {
                p.X = this.ActualWidth * 0.8;
            }
            // The start is the notice point in window coordinates, with X possibly replaced as
            // above.
            stX = p.X;
            stY = p.Y;
            // The end is the horizontal centre of PropFlyCvs, at half the start's Y.
            endX = PropFlyCvs.ActualWidth / 2;
            endY = p.Y / 2;

            // Example: a window and canvas 800 wide, and a local point (1000, 400). X is replaced
            // by 640, so the start is (640, 400) and the end is (400, 200). Then distance = 312.41
            // and arctan = 0.6947 rad.
            double distance = Math.Sqrt((endY - stY) * (endY - stY) + (endX - stX) * (endX - stX));
            double arctan = Math.Atan(Math.Abs(endY - stY) / Math.Abs(endX - stX));
            // 添加偏移量
            var sideA = distance * 0.3 / Math.Tan(arctan);
            // Continuing: sideA = 312.41*0.3/0.8333 = 112.47 and sideL = 156.20 - 112.47 = 43.73.
            // So distanceX = 43.73*0.6402 + 112.47/0.7682 = 174.41 and distanceY = 43.73*0.7682 =
            // 33.59.
            var sideL = distance / 2 - sideA;
            var distanceX = sideL * Math.Sin(arctan) + sideA / Math.Cos(arctan);
            var distanceY = sideL * Math.Cos(arctan);

            midX = endX;
            midY = endY;
            // The mid point moves from the end back toward the start's side horizontally, and
            // always downward by distanceY. In the example the start is right of the end, so mid =
            // (574.41, 233.59).
            if (stX < endX) // + 个方向
            {
                midX = midX - distanceX;
                midY = midY + distanceY;
            }
            else // - 个方向
            {
                midX = midX + distanceX;
                midY = midY + distanceY;
            }
        }

        /// <summary>
        /// 添加道具数量
        /// </summary>
        /// <param name="propCount"></param>
        private void AddPropCount(int propCount, StackPanel rootPanel)
        {
            // A count below 1 adds nothing, so the panel holds only the icon.
            if (propCount < 1)
            {
                return;
            }

            // Starts invisible. PropFlyHandle reveals it with the 0.01 s opacity animation at the
            // 1 s mark. Bottom alignment lines it up with the icon's base.
            var mImg = new Image();
            mImg.Opacity = 0;
            mImg.Stretch = Stretch.None;
            mImg.VerticalAlignment = VerticalAlignment.Bottom;
            mImg.Source = getBitmapByProdCount(propCount);
            rootPanel.Children.Add(mImg);
        }

        /// <summary>
        /// 将文字转换为位图
        /// </summary>
        /// <param name="prodCount"></param>
        /// <returns></returns>
        private WriteableBitmap getBitmapByProdCount(int prodCount)
        {
            // Black is only a placeholder. CreateTextBitmap replaces the foreground with its own
            // shadow and font colours.
            var mBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            // Draws "x" plus the count at 25 units, with OpenType weight 800.
            var text = new FormattedText("x"+prodCount, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                _typeface, 25, mBrush);
            text.SetFontWeight(System.Windows.FontWeight.FromOpenTypeWeight(800));
            // Both colours are passed as 0xRRGGBB integers and unpacked in CreateTextBitmap.
            return CreateTextBitmap(text, 0xfa1c9e, 0xffffff);
        }

        /// <summary>
        /// 文字logo
        /// </summary>
        /// <param name="textFormatted"></param>
        /// <param name="fontColor"></param>
        /// <param name="shadowFontColor"></param>
        /// <returns></returns>
        private WriteableBitmap CreateTextBitmap(FormattedText textFormatted, uint fontColor, uint shadowFontColor)
        {
            WriteableBitmap bitmap = null;
            try
            {
                // Dummy rectangle for calculations
                var mBound = new Rect(2, 2, (int)textFormatted.WidthIncludingTrailingWhitespace + 4, (int)(textFormatted.Baseline + textFormatted.Baseline/3) + 4);
                // Width is the text width truncated plus 4, and height is Baseline*4/3 truncated
                // plus 4. For example, width 40.7 and Baseline 22.5 give 44 by 34. The origin (2,
                // 2) and the extra 4 leave room for the 1-pixel halo.
                bitmap = new WriteableBitmap((int)mBound.Width, (int)mBound.Height, 96, 96, PixelFormats.Pbgra32, null);

                // Draw the text
                byte[] pixelData = new byte[(int)mBound.Width * (int)mBound.Height * 4];
                var drawingVisual = new DrawingVisual();
                var drawingContext = drawingVisual.RenderOpen();
                var mPoint = mBound.TopLeft;
                // Unpacks 0xRRGGBB with masks and shifts, and forces alpha to 0xff. For example,
                // 0x123456 gives R 0x12, G 0x34, B 0x56.
                var mFontColorBrush = new SolidColorBrush(Color.FromArgb(0xff, (byte)((shadowFontColor & 0xff0000) >> 16),
                                                (byte)((shadowFontColor & 0x00ff00) >> 8),
                                                (byte)((shadowFontColor & 0x0000ff) >> 0)));
                var mSolidColorBrush = new SolidColorBrush(Color.FromArgb(0xff, (byte)((fontColor & 0xff0000) >> 16),
                                                (byte)((fontColor & 0x00ff00) >> 8),
                                                (byte)((fontColor & 0x0000ff) >> 0)));

                Point point = mBound.TopLeft;
                // Draws a halo in the shadow colour. Point is a struct, so each Offset changes
                // only this local copy. Starting from (2, 2) it draws at (3, 2), (1, 2), (2, 3)
                // and (2, 1).
                textFormatted.SetForegroundBrush(mFontColorBrush);

                point.Offset(1, 0);
                drawingContext.DrawText(textFormatted, point);

                point.Offset(-2, 0);
                drawingContext.DrawText(textFormatted, point);

                point.Offset(1, 1);
                drawingContext.DrawText(textFormatted, point);

                point.Offset(0, -2);
                drawingContext.DrawText(textFormatted, point);

                // The main colour is drawn last at the untouched origin, so it covers the centre
                // of the four halo copies.
                textFormatted.SetForegroundBrush(mSolidColorBrush);
                drawingContext.DrawText(textFormatted, mPoint);

                // The drawing context must be closed before Render, because content is committed
                // only on Close.
                drawingContext.Close();

                RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)mBound.Width, (int)mBound.Height, 96, 96, PixelFormats.Pbgra32);
                renderBitmap.Render(drawingVisual);

                // Bytes per row, rounded up to whole bytes. At 32 bits per pixel, a 44-pixel row
                // gives (44*32+7)/8 = 176.
                int stride = (renderBitmap.PixelWidth * renderBitmap.Format.BitsPerPixel + 7) / 8;
                renderBitmap.CopyPixels(pixelData, stride, 0);

                renderBitmap.Freeze();

                // Copies the rendered pixels into the writable bitmap under Lock. AddDirtyRect
                // marks the full area so it is redrawn.
                bitmap.Lock();
                Int32Rect rect = new Int32Rect(0, 0, (int)mBound.Width, (int)mBound.Height);
                bitmap.WritePixels(rect, pixelData, stride, 0);
                bitmap.AddDirtyRect(rect);
                bitmap.Unlock();
            }
            catch (Exception)
            {

            }
            // Null if an exception happened before the bitmap was created. Callers assign it
            // straight to Image.Source.
            return bitmap;
        }

        private void RecommendVideoListLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // IsVisible is a bool, so comparing its text with "True" mirrors it into
                // bVideoTopControlPopupVisible. Window_MouseDoubleClick reads that flag.
                if (e.NewValue.ToString() == true.ToString())
                {
                    vm.bVideoTopControlPopupVisible = true;
                }
                else
                {
                    vm.bVideoTopControlPopupVisible = false;
                }
            }
            catch
            {
            }
        }
    }
}
