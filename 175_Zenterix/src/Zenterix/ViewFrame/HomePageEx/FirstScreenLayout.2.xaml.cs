/*
 * Hosts the first screen's video area. It connects the shared view model's play, stop, pause and
 * volume delegates to VideoPlayCtrl, and keeps a separate VideoToolWindow sized and placed over
 * VideoGrid. ArrangeCtrl fits a 16:9 rectangle inside avLayout2 and moves VideoGrid and the
 * overlay window onto it, using screen coordinates corrected by the DPI scale read in the
 * constructor. It also sets the margins of the two live-switch buttons through the view model.
 * When the control becomes visible, a 500 ms timer delays showing the overlay; when it is hidden,
 * the timer stops and the overlay hides at once. The other handlers pass list widths, hover and
 * wheel input to the view model, or post a login window request on the message bus.
 */
using Zenterix.ViewFrame.HomePageEx.Model;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Media.Animation;
using System.Timers;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.ViewFrame.HomePageEx.UI;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// FirstScreenLayout.xaml 的交互逻辑
    /// </summary>
    public partial class FirstScreenLayout : UserControl
    {
        /// <summary>
        /// Native calls used only in the constructor: they read the screen device context's
        /// pixels-per-inch, which becomes dDpiScale.
        /// </summary>
        [DllImport("user32.dll",EntryPoint = "GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);  //获取Gdi对象句柄
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc); //释放Gdi对象句柄
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);//获取dpi

        /// <summary>
        /// Shared singleton view model, also used as the DataContext.
        /// </summary>
        private HomePageExViewModel vm;
        /// <summary>
        /// Overlay window placed over VideoGrid. It is public because the hosting page sets its
        /// Owner, subscribes to its wheel events and hands it to the view model.
        /// </summary>
        public VideoToolWindow videoToolWindow;

        /// <summary>
        /// Ratio of device pixels to WPF units, e.g. 144 / 96 = 1.5. It stays 1.0 if no device
        /// context is obtained, and ArrangeCtrl uses it to convert PointToScreen results.
        /// </summary>
        private double dDpiScale = 1.0;

        /// <summary>
        /// The timer auto-resets, so its Elapsed handler stops it first; each Start therefore shows
        /// the window once.
        /// </summary>
        private Timer _videoWindowDelayShowTimer = new Timer(500);

        public FirstScreenLayout()
        {
            // The view model is set before InitializeComponent so the XAML bindings resolve
            // against it.
            vm = HomePageExViewModel.Instance();
            this.DataContext = vm;
            InitializeComponent();

            try
            {
                // Uses VideoPlayCtrl, so it must run after InitializeComponent.
                _initAction();

                //处理dpi
                IntPtr hDc = GetDC(IntPtr.Zero);
                if (hDc != IntPtr.Zero)
                {
                    // The pixels-per-inch value is divided by 96 below to give the scale factor.
                    int level = GetDeviceCaps(hDc, 88);
                    // The screen device context is released right after the single read.
                    ReleaseDC(IntPtr.Zero, hDc);
                    dDpiScale = level / 96.0;
                }

                // If anything earlier in this try block throws, the exception is swallowed, so
                // videoToolWindow may stay null and the handlers below may never be attached.
                videoToolWindow = new VideoToolWindow();

                _videoWindowDelayShowTimer.Elapsed += _videoWindowDelayShowTimer_Elapsed;

                this.IsVisibleChanged += FirstScreenLayout_IsVisibleChanged;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the Show call is marshalled to the UI thread
        /// with Dispatcher.Invoke.
        /// </summary>
        private void _videoWindowDelayShowTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _videoWindowDelayShowTimer.Stop();
                this.Dispatcher.Invoke(new Action(() =>
                {
                    try
                    {
                        videoToolWindow.Show();
                    }
                    catch
                    {
                    }
                }), null);

            }
            catch
            {
            }
        }

        private void FirstScreenLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Stop followed by Start restarts the delay, so after rapid toggles the window
                // appears 500 ms after the last time the control became visible.
                if(!(bool)e.NewValue)
                {
                    _videoWindowDelayShowTimer.Stop();
                    videoToolWindow.Hide();
                }
                else
                {
                    _videoWindowDelayShowTimer.Stop();
                    _videoWindowDelayShowTimer.Start();
                }
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Example: avLayout2 is 1000x600, so the area is 840x540. 540 * 16 / 9 = 960 is larger
        /// than 840, so the video is 840 wide and 840 * 9 / 16 = 472.5 high. Its left is 160 / 2 =
        /// 80 and its top is (int)127.5 / 2 = 63. VideoGrid becomes 840x472, and the window becomes
        /// 844x476, placed at 78, 61 from avLayout2's screen origin.
        /// </summary>
        public void ArrangeCtrl()
        {
            try
            {
                if (null == videoToolWindow)
                    return;
                // PointToScreen below needs a connected presentation source, so layout is skipped
                // until the visual tree is shown.
                if (null == PresentationSource.FromVisual(VideoGrid))
                    return;
                // 160 units of width and 60 of height are removed before the 16:9 fit.
                double dWndWidth = avLayout2.ActualWidth-40*2-40*2;
                double dWndHeight = avLayout2.ActualHeight-30*2;

                double dHeightBy16 = dWndHeight * 16 / 9.0;
                double dWidhBy9 = dWndWidth * 9 / 16.0;
                double dVideoWidth = 0;
                double dVideoHeight = 0;
                // The case is chosen by whichever side limits the fit: a width narrower than 16:9
                // of the height sets the width, otherwise the height does.
                if (dWndWidth < dHeightBy16)
                {
                    dVideoWidth = dWndWidth;
                    dVideoHeight = dWidhBy9;
                }
                else
                {
                    dVideoWidth = dHeightBy16;
                    dVideoHeight = dWndHeight;
                }
                // The int cast applies to the difference before halving, so an odd remainder is
                // dropped by integer division.
                int iVideoLeft = (int)(avLayout2.ActualWidth - dVideoWidth) / 2;
                int iVideoTop = (int)(avLayout2.ActualHeight - dVideoHeight) / 2;
                Thickness margin = VideoGrid.Margin;
                margin.Left = iVideoLeft;
                margin.Top = iVideoTop;
                VideoGrid.Margin = margin;
                VideoGrid.Width = (int)dVideoWidth;
                VideoGrid.Height = (int)dVideoHeight;
                // The window is 4 units larger and is offset by -2, so it extends 2 units past
                // VideoGrid on every side.
                videoToolWindow.Width = (int)dVideoWidth + 4;
                videoToolWindow.Height = (int)dVideoHeight + 4;
                // PointToScreen returns device pixels; dividing by dDpiScale converts them to the
                // WPF units that Left and Top expect.
                videoToolWindow.Left = (avLayout2.PointToScreen(new Point(0, 0)).X / dDpiScale) + iVideoLeft - 2;
                videoToolWindow.Top = (avLayout2.PointToScreen(new Point(0, 0)).Y / dDpiScale) + iVideoTop - 2;

                if (null != vm)
                {
                    // Example with left 80, top 63 and height 472: the buttons' top is 63 + 236 =
                    // 299. A 60-unit gap gives 80 - 60 - 20 = 0, which is under 10, so the gap
                    // becomes 30 and the left margin becomes 30. The right button's left is 80 +
                    // 840 + 30 + 4 = 954.
                    int iBtnLeft = 60;
                    int iBtnTop = (int)iVideoTop+ (int)dVideoHeight / 2;
                    Thickness btnMargin = vm.SwitchLiveLeftBtnMargin;
                    btnMargin.Left = iVideoLeft - iBtnLeft - 18 - 2;
                    if(btnMargin.Left < 10)
                    {
                        iBtnLeft = 30;
                    }
                    btnMargin.Left = iVideoLeft - iBtnLeft - 18 - 2;
                    btnMargin.Top = iBtnTop;
                    vm.SwitchLiveLeftBtnMargin = btnMargin;

                    btnMargin = vm.SwitchLiveRightBtnMargin;
                    btnMargin.Left = iVideoLeft + dVideoWidth + iBtnLeft + 4;
                    btnMargin.Top = iBtnTop;
                    vm.SwitchLiveRightBtnMargin = btnMargin;
                }
            }
            catch (Exception)
            {
            }
        }

        private void _initAction()
        {
            // These delegates let the view model drive the player without holding a reference to
            // this control.
            vm.PlayMediaAction = (VideoStartInfo videoInfo, VideoStreamItem streamInfo) =>
            {
                VideoPlayCtrl.Play(videoInfo, streamInfo);
            };
            vm.StopMediaAction = () =>
            {
                VideoPlayCtrl.Stop();
            };
            vm.PauseMediaAction = () =>
            {
                VideoPlayCtrl.Pause();
            };
            vm.VolumeMediaAction = (int i) =>
            {
                VideoPlayCtrl.NoticeVolume(i);
            };
        }

        /// <summary>
        /// The video rectangle and the overlay window depend on avLayout2's size, so every resize
        /// lays them out again.
        /// </summary>
        private void avLayout2_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ArrangeCtrl();
            }
            catch (Exception)
            {
            }
        }

        #region 游戏、纯开播/游戏代理
        private void tagListGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    // The width is passed in whole units; the view model decides from it how many
                    // game tags to show.
                    vm.AdjustGameTagShowCountOnListWidthChange((int)tagListGrid.ActualWidth);
                }
            }
            catch
            {
            }
        }

        private void tagGameLiveListGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    vm.AdjustTagGameLiveShowCountOnListWidthChange((int)tagGameLiveListGrid.ActualWidth);
                }
            }
            catch
            {
            }
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    // The tag-list buttons are shown only while the pointer is over this grid.
                    vm.bTagGameLiveBtnVisible = true;
                }
            }
            catch
            {
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    vm.bTagGameLiveBtnVisible = false;
                }
            }
            catch
            {
            }
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The login window is requested through a message on the bus, not opened here.
                ReqLoginWnd cmd = new ReqLoginWnd();
                CommImpl.Impl.PostMessage(cmd);
            }
            catch
            {
            }
        }

        private void LiveTagGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    // This is the reverse of FirstLayoutBg's hover: entering the tag area hides
                    // the live-switch buttons and leaving shows them again.
                    vm.bSwitchLiveBtnVisible = false;
                }
            }
            catch
            {
            }
        }

        private void LiveTagGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (null != vm)
                {
                    vm.bSwitchLiveBtnVisible = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The hover animation plays only on an unchecked GameLiveRadio. Senders of any other type
        /// are ignored.
        /// </summary>
        private void GameLiveRadio_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;

                GameLiveRadio topClickItem = sender as GameLiveRadio;
                if (null != topClickItem)
                {
                    if (topClickItem.IsChecked == true)
                        return;
                }
                else
                {
                    return;
                }

                topClickItem.ShowHoverAnimation = true;
            }
            catch
            {
            }
        }
        private void GameLiveRadio_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;

                GameLiveRadio topClickItem = sender as GameLiveRadio;
                if (null == topClickItem)
                    return;
                topClickItem.ShowHoverAnimation = false;
            }
            catch
            {
            }
        }
        private void GameLiveRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == sender)
                    return;

                GameLiveRadio topClickItem = sender as GameLiveRadio;

                if (null == topClickItem)
                    return;

                // The hover animation is replaced by the click animation.
                topClickItem.ShowHoverAnimation = false;
                topClickItem.ShowClickAnimation = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wheel down pages the live tag list right and wheel up pages it left, each only while the
        /// matching button is enabled. A zero delta does nothing.
        /// </summary>
        private void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (null == vm)
                    return;
                // Paging is ignored while the not-logged-in panel or the empty-list panel is
                // shown.
                if (vm.bNotLoginPanelVisible || vm.bTagLiveListEmptyPannelVisible)
                    return;

                if (e.Delta < 0)
                {
                    if (vm.bTagGameLiveRightBtnEnable)
                    {
                        vm.DoTagLiveRightButtonClick();
                    }
                }
                else if (e.Delta > 0)
                {
                    if (vm.bTagGameLiveLeftBtnEnable)
                    {
                        vm.DoTagLiveLeftButtonClick();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
