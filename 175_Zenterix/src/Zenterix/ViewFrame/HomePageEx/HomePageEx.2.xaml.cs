/*
 * Runs the home page as two layouts switched by the mouse wheel. Scrolling down over the first
 * screen's video overlay fades FirstLayoutBg, shows SecondPageLayout and plays a keyframe
 * animation of PaddingGrid's height. Scrolling up at the top of svLiveLayout grows PaddingGrid
 * again, and when that finishes the first layout is restored. The constructor builds the two fixed
 * storyboards and narrows item sizes in both view models for some smaller screens. The first
 * Loaded builds the height-dependent storyboard, ties the video window to the owning window and
 * hooks that window's move and resize events. Each load re-arranges the video area, refreshes the
 * second screen after more than 300 seconds and posts a report event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// HomePageEx.xaml 的交互逻辑
    /// </summary>
    public partial class HomePageEx : Page
    {
        /// <summary>
        /// Shared singleton view model, also the DataContext; SecondScreenVM is reached through its
        /// own Instance call.
        /// </summary>
        private HomePageExViewModel vm;
        /// <summary>
        /// Loaded can fire again after Unloaded, so this flag keeps the one-time setup from running
        /// twice.
        /// </summary>
        private bool IsInited = false;
        /// <summary>
        /// Fades FirstLayoutBg from opacity 1 to 0 over 0.75 s. It is started by a wheel-down on
        /// the first page.
        /// </summary>
        private Storyboard sBoardFirstLayoutHide;
        /// <summary>
        /// Grows PaddingGrid from 0 to 500 over 0.5 s when returning from the second page. Its
        /// completion swaps the layouts.
        /// </summary>
        private Storyboard sBoardSecondLayoutHide;
        /// <summary>
        /// Built in Loaded because its keyframe values depend on the page height.
        /// </summary>
        private Storyboard sBoardSecondLayouShow;

        /// <summary>
        /// These values are recalculated from ActualHeight whenever the host window resizes.
        /// </summary>
        private LinearDoubleKeyFrame keyFrameSecondLayoutShow1;
        private LinearDoubleKeyFrame keyFrameSecondLayoutShow2;

        /// <summary>
        /// dtStartTime drives the 5-second wheel guard on the first page. dtPageLastLoadTime drives
        /// the 300-second refresh of the second screen.
        /// </summary>
        private DateTime dtStartTime;
        private DateTime dtPageLastLoadTime;

        public HomePageEx()
        {
            // The view model is set before InitializeComponent so the bindings resolve against it.
            vm = HomePageExViewModel.Instance();
            this.DataContext = vm;
            dtStartTime = DateTime.Now;
            InitializeComponent();
            try
            {
                this.Loaded += HomePageEx_Loaded;
                this.Unloaded += HomePageEx_Unloaded;

                //动画释放进
                DoubleAnimation transDoubleAnimation = new DoubleAnimation();
                transDoubleAnimation.From = 1;
                transDoubleAnimation.To = 0;
                transDoubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.75));
                // When the fade ends, its Completed handler hides FirstLayoutBg.
                transDoubleAnimation.Completed += TransAnim_Completed;
                Storyboard.SetTarget(transDoubleAnimation, FirstLayoutBg);
                Storyboard.SetTargetProperty(transDoubleAnimation, new PropertyPath(Grid.OpacityProperty));
                sBoardFirstLayoutHide = new Storyboard();
                sBoardFirstLayoutHide.Children.Add(transDoubleAnimation);

                //动画上移进
                DoubleAnimation gridDoubleAnimation = new DoubleAnimation();
                gridDoubleAnimation.From = 0;
                gridDoubleAnimation.To = 500;
                gridDoubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.5));
                gridDoubleAnimation.Completed += GridAnim_Completed;
                Storyboard.SetTarget(gridDoubleAnimation, PaddingGrid);
                Storyboard.SetTargetProperty(gridDoubleAnimation, new PropertyPath(Grid.HeightProperty));

                sBoardSecondLayoutHide = new Storyboard();
                sBoardSecondLayoutHide.Children.Add(gridDoubleAnimation);

                //调整 动态码一页显示的数量
                double dWidth = SystemParameters.PrimaryScreenWidth;
                double dHeight = SystemParameters.PrimaryScreenHeight;
                // Exact matches against the primary screen size in WPF units. For example,
                // 1920x1080 at 125% scaling reports 1536x864. Any other size keeps the view
                // models' defaults.
                if ((dWidth == 1600 && dHeight == 900)
                    || (dWidth == 1366 && dHeight == 768)
                    || (dWidth == 1536 && dHeight == 864)
                    || (dWidth == 1440 && dHeight == 900)
                    || (dWidth == 1024 && dHeight == 768)
                    || (dWidth == 1280 && dHeight == 720)
                    )
                {
                    if (null != vm)
                    {
                        vm.kTagItemMinWidth = 75;
                    }

                    var vmSec = SecondScreenVM.Instance();
                    if(null != vmSec)
                    {
                        vmSec.kFirstTagMaxCount = 5;
                        vmSec.iClassItemMinWidth = 100;
                        vmSec.iLiveItemMinWidth = 180;
                        vmSec.iNewGameItemMinWidth = 120;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Example: ActualHeight 800 gives 480 at 0 s and 320 at 0.2 s, then the last frame reaches
        /// 0 at 0.5 s.
        /// </summary>
        private void UpdateSecondLayoutShowKeyFrameValue()
        {
            try
            {
                // Before the first Loaded the keyframes are still null, and the exception is
                // swallowed here.
                keyFrameSecondLayoutShow1.Value = this.ActualHeight * 3 / 5;
                keyFrameSecondLayoutShow2.Value = this.ActualHeight * 2 / 5;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Stopping the storyboard releases the animated value, so PaddingGrid's height falls back
        /// to its non-animated value once it reaches 0.
        /// </summary>
        private void KeyFrames_Completed(object sender, EventArgs e)
        {
            try
            {
                if(null != sBoardSecondLayouShow)
                {
                    sBoardSecondLayouShow.Stop();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Only after PaddingGrid has grown to 500 are the layouts swapped. Unlike the forward
        /// switch, this one waits for the animation.
        /// </summary>
        private void GridAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (null != sBoardSecondLayoutHide)
                    sBoardSecondLayoutHide.Stop();

                SecondPageLayout.Visibility = Visibility.Hidden;
                FirstPageLayout.Visibility = Visibility.Visible;
            }
            catch
            {
            }
        }
        private void TransAnim_Completed(object sender, EventArgs e)
        {
            try
            {
                if (null != sBoardFirstLayoutHide)
                    sBoardFirstLayoutHide.Stop();

                // Once fully transparent, FirstLayoutBg is hidden so it stays hidden after the
                // stopped storyboard releases its opacity.
                FirstLayoutBg.Visibility = Visibility.Hidden;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The play/pause command runs only while the view model is living and its play button is
        /// hidden; otherwise leaving the page changes nothing in playback.
        /// </summary>
        private void HomePageEx_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    vm.bLoaded = false;
                    if (vm.IsLiving && !vm.bPlayBtnVisible)
                    {
                        vm.PlayAndPauseStreamCmd.Execute(null);
                    }
                }
            }
            catch
            {

            }
        }

        private void HomePageEx_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bLoaded = true;
                if (IsInited == false)
                {
                    // The view model gets the overlay window. Owning it by the host window keeps
                    // it above that window and minimizes it along with it.
                    vm.videoToolWnd = first_screen_layout.videoToolWindow;
                    Window win = Window.GetWindow(this);
                    first_screen_layout.videoToolWindow.Owner = win;
                    // Wheel events over the video area reach the overlay window, not the page, so
                    // they are sent to the first-page wheel handler.
                    first_screen_layout.videoToolWindow.MouseWheel += FirstPage_MouseWheel;

                    // The overlay sits at screen coordinates, so it follows window moves. Resizing
                    // only updates the keyframe heights.
                    win.LocationChanged += W_LocationChanged;
                    win.SizeChanged += W_SizeChanged;

                    keyFrameSecondLayoutShow1 = new LinearDoubleKeyFrame();
                    keyFrameSecondLayoutShow2 = new LinearDoubleKeyFrame();
                    keyFrameSecondLayoutShow1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.0));
                    // The keyframes sit at 0 s and 0.2 s; a third frame at 0.5 s ends at height 0.
                    keyFrameSecondLayoutShow2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2));

                    UpdateSecondLayoutShowKeyFrameValue();


                    DoubleAnimationUsingKeyFrames gridDoubleAnimation = new DoubleAnimationUsingKeyFrames();
                    gridDoubleAnimation.Completed += KeyFrames_Completed;
                    gridDoubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.5));
                    gridDoubleAnimation.KeyFrames.Add(keyFrameSecondLayoutShow1);
                    gridDoubleAnimation.KeyFrames.Add(keyFrameSecondLayoutShow2);
                    gridDoubleAnimation.KeyFrames.Add(new LinearDoubleKeyFrame(0, TimeSpan.FromSeconds(0.5)));

                    Storyboard.SetTarget(gridDoubleAnimation, PaddingGrid);
                    Storyboard.SetTargetProperty(gridDoubleAnimation, new PropertyPath(Grid.HeightProperty));

                    sBoardSecondLayouShow = new Storyboard();
                    sBoardSecondLayouShow.Children.Add(gridDoubleAnimation);

                    // Set during first setup, so the 300-second check below cannot fire on the
                    // first load.
                    dtPageLastLoadTime = DateTime.Now;

                    IsInited = true;

                    //打开页面通知界面结束数据上报
                    CommImpl.Impl.PostMessage(new HomePageLoadFinshNotice());
                }

                // Every load re-arranges the layout, because the overlay is placed in screen
                // coordinates that may have changed while unloaded.
                first_screen_layout.ArrangeCtrl();

                //当界面长时间没加载 下再次加载都刷新第二页
                var iSpan = DateTime.Now - dtPageLastLoadTime;
                // TotalSeconds is truncated, so 300.9 seconds counts as 300 and does not refresh;
                // 301 does, and the timestamp is reset.
                if ((int)iSpan.TotalSeconds > 300)
                {
                    dtPageLastLoadTime = DateTime.Now;
                    SecondScreenVM.Instance().DoRefresh();
                }

                MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = "Show/Audience/HomePage_New"});
            }
            catch(Exception)
            {
            }
        }

        private void W_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                UpdateSecondLayoutShowKeyFrameValue();
            }
            catch
            {
            }
        }

        private void W_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                first_screen_layout.ArrangeCtrl();
            }
            catch (Exception)
            {
            }
        }

        //第一页面的滚轮事件
        private void FirstPage_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // A negative delta means scrolling down, and only the visible first page reacts.
                if (e.Delta < 0 && FirstPageLayout.Visibility == Visibility.Visible)
                {
                    //首页刚显示时点赞 屏蔽这段时间的滚轮事件
                    if ((int)(DateTime.Now - dtStartTime).TotalSeconds < 5)
                        return;

                    // The reverse animation is stopped in case it is still running, so the two
                    // PaddingGrid animations do not overlap.
                    if (null != sBoardFirstLayoutHide)
                        sBoardFirstLayoutHide.Begin();
                    if (null != sBoardSecondLayoutHide)
                        sBoardSecondLayoutHide.Stop();
                    if (null != sBoardSecondLayouShow)
                        sBoardSecondLayouShow.Begin();

                    // The layouts are swapped at once; the fade and height animations play over
                    // the second page.
                    FirstPageLayout.Visibility = Visibility.Hidden;
                    SecondPageLayout.Visibility = Visibility.Visible;

                    // Same play/pause condition as in Unloaded, so switching away from the video
                    // behaves like leaving the page.
                    if (vm.IsLiving && !vm.bPlayBtnVisible)
                    {
                        vm.PlayAndPauseStreamCmd.Execute(null);
                    }
                    SecondScreenVM.Instance().CheckAndInitData();

                    if(null != vm)
                    {
                        vm.bFristScreenLayoutVisbile = false;
                    }
                }
            }
            catch
            {
            }
        }

        //第二页面的滚轮事件
        private void SecondPageLayout_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Only scrolling up with svLiveLayout already at its top goes back; otherwise the
                // wheel scrolls the list.
                if (e.Delta > 0 && SecondPageLayout.Visibility == Visibility.Visible && svLiveLayout.VerticalOffset == 0)
                {
                    if (null != sBoardFirstLayoutHide)
                        sBoardFirstLayoutHide.Stop();
                    if (null != sBoardSecondLayoutHide)
                        sBoardSecondLayoutHide.Begin();
                    if (null != sBoardSecondLayouShow)
                        sBoardSecondLayouShow.Stop();

                    // FirstLayoutBg is made visible again; stopping its fade storyboard above
                    // released its animated opacity.
                    FirstLayoutBg.Visibility = Visibility.Visible;

                    if (null != vm)
                    {
                        vm.bFristScreenLayoutVisbile = true;
                    }
                }

                // Any wheel event on the second page closes the sub-tag popup, whether or not the
                // page switches.
                if(second_screen_layout.SubTagPopup.IsOpen)
                {
                    second_screen_layout.SubTagPopup.IsOpen = false;
                }
            }
            catch
            {
            }
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The page size is passed in whole units for the second layout to re-arrange its
                // items.
                second_screen_layout.DoOnPageSizeChange((int)this.ActualWidth, (int)this.ActualHeight);
            }
            catch
            {
            }
        }

        private void FirstLayoutBg_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if(null != vm)
                {
                    // Hovering the first layout's background shows the live-switch buttons, and
                    // leaving hides them.
                    vm.bSwitchLiveBtnVisible=true;
                }
            }
            catch
            {
            }
        }

        private void FirstLayoutBg_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    vm.bSwitchLiveBtnVisible = false;
                }
            }
            catch
            {
            }
        }
    }
}
