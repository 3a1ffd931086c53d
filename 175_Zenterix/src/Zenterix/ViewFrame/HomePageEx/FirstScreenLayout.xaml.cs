/*
 * Shows the home page's first screen. It binds to the shared HomePageExViewModel instance and
 * gives the view model callbacks that drive this view's video player and load a module viewer. It
 * also keeps a separate VideoToolWindow placed over the video area. The constructor installs the
 * callbacks, reads the screen DPI and subscribes two 500 ms timers. Visibility changes hide the
 * tool window at once, or show it on the UI thread after a delay. ArrangeCtrl fits a 16:9 video
 * rectangle into avLayout2, sizes the tool window to match, and places the live-switch buttons
 * beside it. The remaining handlers pass sizes, hover, wheel and click input to the view model or
 * the message bus, and swallow any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ViewFrame.HomePageEx.Model;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using Zenterix.ViewFrame.HomePageEx.UI;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using System.Runtime.InteropServices;
using Zenterix.MessageBus;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using Zenterix.JiaoYouModuleEntry.ViewModel;
using Zenterix.JiaoYouModuleEntry.IF;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// Interaction logic for FirstScreenLayout.xaml
    /// </summary>
    public partial class FirstScreenLayout : UserControl
    {
        /// <summary>
        /// Shared view model from HomePageExViewModel.Instance(); it is also the DataContext, so
        /// bindings and these handlers act on the same object.
        /// </summary>
        private HomePageExViewModel vm;
        /// <summary>
        /// Separate window laid over VideoGrid. It is created in the constructor, sized and
        /// positioned by ArrangeCtrl, and shown or hidden as this control's visibility changes.
        /// </summary>
        public VideoToolWindow videoToolWindow;

        #region Layout Draw DLL Import
        /// <summary>
        /// Native calls used once in the constructor to read the screen's DPI.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);
        #endregion

        /// <summary>
        /// Ratio of screen DPI to 96, used to turn PointToScreen pixels into WPF units. For
        /// example, 144 DPI gives 1.5. It stays 1.0 if no screen device context is obtained.
        /// </summary>
        double dDpiScale = 1.00f;

        /// <summary>
        /// These System.Timers timers raise Elapsed on a pool thread, not the UI thread. Each
        /// handler stops its timer, so every Start gives a single tick 500 ms later.
        /// </summary>
        private readonly System.Timers.Timer _videoWindowDelayShowTimer = new System.Timers.Timer(500);
        private readonly System.Timers.Timer _delayNoticeJiaoYouSettingTimer = new System.Timers.Timer(500);

        #region constructor
        public FirstScreenLayout()
        {
            vm = HomePageExViewModel.Instance();
            this.DataContext = vm;
            // The handle of JiaoyouWnd is read only once the control has loaded, then stored on
            // the view model as an int; any failure is ignored.
            this.Loaded += (s, e) =>
            {
                try
                {
                    vm.iJiaoyouVideoViwerHandle = (int)(JiaoyouWnd.Handle);
                }
                catch { }
            };

            // Named elements such as VideoPlayCtrl, VideoGrid and avLayout2 are assigned here.
            InitializeComponent();
            this.UseLayoutRounding = true;

            try
            {
                _initAction();

                // The device context is for the whole screen (null window) and is released right
                // after the single query.
                IntPtr ptrDC = GetDC(IntPtr.Zero);
                if (ptrDC != IntPtr.Zero)
                {
                    int dpi = GetDeviceCaps(ptrDC, 88);
                    ReleaseDC(IntPtr.Zero, ptrDC);
                    // Floating-point division keeps fractional scales such as 1.25 for 120 DPI.
                    dDpiScale = dpi / 96.00;
                }

                //video window
                videoToolWindow = new VideoToolWindow();

                // The timers are subscribed only after the tool window exists, because the show
                // handler uses it.
                _videoWindowDelayShowTimer.Elapsed += _videoWindowDelayShowTimer_Elapsed;
                _delayNoticeJiaoYouSettingTimer.Elapsed += _delayNoticeJiaoYouSettingTimer_Elapsed;
                this.IsVisibleChanged += FirstScreenLayout_IsVisibleChanged;
            }
            catch { }
        }

        /// <summary>
        /// Runs on the timer's pool thread and calls the view model from there, 500 ms after the
        /// last volume change.
        /// </summary>
        void _delayNoticeJiaoYouSettingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                _delayNoticeJiaoYouSettingTimer.Stop();
                vm.NoticeJiaoYouSettingChange();
            }
            catch { }
        }

        void _videoWindowDelayShowTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                _videoWindowDelayShowTimer.Stop();
                if(videoToolWindow == null) return;
                // Show is queued onto the UI dispatcher because the tool window belongs to the UI
                // thread.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        videoToolWindow.Show();
                    }
                    catch { }
                });
            }
            catch { }
        }

        void FirstScreenLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Hiding happens at once and cancels any pending delayed show. Becoming visible
                // restarts the 500 ms countdown, so quick toggles lead to a single Show.
                if (!((bool)e.NewValue))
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
            catch (Exception)
            { }
        }

        /// <summary>
        /// Skips the layout when VideoGrid is not attached to a presentation source, since
        /// PointToScreen on avLayout2 needs a connected visual tree.
        /// </summary>
        public void ArrangeCtrl()
        {
            try
            {
                if(videoToolWindow == null) return;

                if(PresentationSource.FromVisual(VideoGrid) == null)
                    return;

                // The free area leaves 160 units of width and 60 of height. normalWidth is the
                // 16:9 width for the free height, and normalHeight is the 16:9 height for the free
                // width.
                double dTmpWidth = avLayout2.ActualWidth - 160;
                double dTmpHeight = avLayout2.ActualHeight - 60;
                double normalWidth = dTmpHeight * 16 / 9;
                double normalHeight = dTmpWidth * 9 / 16;

                double width = 0;
                double height = 0;
                // Whichever side limits the size wins. For example, a 1360x600 avLayout2 leaves
                // 1200x540, and normalWidth is 960, so width is 960 and height 540, giving
                // dwLeftPos 200 and dwTopPos 30.
                if(dTmpWidth < normalWidth)
                {
                    width = dTmpWidth;
                    height = normalHeight;
                }
                else
                {
                    width = normalWidth;
                    height = dTmpHeight;
                }
                
                // The cast applies to the difference before dividing, so an odd remainder is
                // truncated by integer division.
                int dwLeftPos = (int)(avLayout2.ActualWidth - width) / 2;
                int dwTopPos = (int)(avLayout2.ActualHeight - height) / 2;

                Thickness tempMargin = VideoGrid.Margin;
                tempMargin.Left = dwLeftPos;
                tempMargin.Top = dwTopPos;
                VideoGrid.Margin = tempMargin;
                VideoGrid.Width = (int)width;
                VideoGrid.Height = (int)height;

                // The window is 4 units larger and is moved 2 units up and left, so it frames
                // VideoGrid by 2 units on every side.
                videoToolWindow.Width = (int)width + 4;
                videoToolWindow.Height = (int)height + 4;

                // PointToScreen returns device pixels, so it is divided by dDpiScale before adding
                // WPF-unit offsets. At 1.5, a screen X of 300 becomes 200.
                videoToolWindow.Left = avLayout2.PointToScreen(new Point(0, 0)).X / dDpiScale + dwLeftPos - 2;
                videoToolWindow.Top = avLayout2.PointToScreen(new Point(0, 0)).Y / dDpiScale + dwTopPos - 2;

                if (vm != null)
                {
                    // The left button normally sits 60 units out from the video. If that leaves it
                    // under 10 units from the edge, both buttons move to 30. For example,
                    // dwLeftPos 80 gives 80-60-20=0, so TmpDis becomes 30 and Left becomes 30.
                    // Both buttons sit at the video's vertical center.
                    int TmpDis = 60;
                    int TmpY = dwTopPos + (int)height / 2;
                    Thickness margin = vm.SwitchLiveLeftBtnMargin;
                    margin.Left = dwLeftPos - TmpDis - 18 - 2;
                    if (margin.Left < 10)
                    {
                        TmpDis = 30;
                    }

                    margin.Left = dwLeftPos - TmpDis - 18 - 2;
                    margin.Top = TmpY;
                    vm.SwitchLiveLeftBtnMargin = margin;

                    margin = vm.SwitchLiveRightBtnMargin;
                    margin.Left = dwLeftPos + width + TmpDis + 4;
                    margin.Top = TmpY;
                    vm.SwitchLiveRightBtnMargin = margin;
                }
            }
            catch (Exception)
            { }
        }

        private void _initAction()
        {
            // The view model calls these delegates for playback; each forwards to VideoPlayCtrl.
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
            
            // The volume is applied to the player at once, but the settings notice is debounced.
            // Restarting the timer on each change means a run of changes ends in one notice 500 ms
            // after the last.
            vm.VolumeMediaAction = (int dwVolume)=>
                {
                    VideoPlayCtrl.NoticeVolume(dwVolume);
                    //delay save
                    _delayNoticeJiaoYouSettingTimer.Stop();
                    _delayNoticeJiaoYouSettingTimer.Start();
                };

            // Module loading is wrapped so that a failure is swallowed here rather than reaching
            // the view model.
            vm.LoadJiaoYouAction = () =>
                {
                    try
                    {
                        _loadJiaoYouComponet();
                    }
                    catch
                    { }
                };
        }
        #endregion

        #region delay notice
        /// <summary>
        /// Posts the settings notice onto the UI dispatcher and ignores any exception it raises.
        /// </summary>
        private void DelayNoticeJiaoYouSettingTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vm.NoticeJiaoYouSettingChange();
                    }
                    catch
                    { }
                });
        }
        #endregion

        #region ctrl event
        /// <summary>
        /// Any size change of avLayout2 recomputes the video rectangle, the tool window and the
        /// button margins.
        /// </summary>
        private void avLayout2_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ArrangeCtrl();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The current width, truncated to an int, lets the view model decide how many game tags
        /// fit.
        /// </summary>
        private void tagListGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if(vm != null)
                {
                    vm.AdjustGameTagShowCountOnListWidthChange((int)tagListGrid.ActualWidth);
                }
            }
            catch
            {}
        }

        private void tagGameLiveListGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.AdjustTagGameLiveShowCountOnListWidthChange((int)tagGameLiveListGrid.ActualWidth);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Hovering this grid shows the tag game-live buttons; leaving it hides them again.
        /// </summary>
        private void Grid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bTagGameLiveBtnVisible = true;
                }
            }
            catch
            { }
        }

        private void Grid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bTagGameLiveBtnVisible = false;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Asks for the login window by posting a message through the message bus rather than
        /// opening it here.
        /// </summary>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CmdLogin.ReqLoginWnd msg = new CmdLogin.ReqLoginWnd();
                CommImpl.Impl.PostMessage(msg);
            }
            catch { }
        }

        /// <summary>
        /// Hovering the live tag area hides the switch-live buttons; leaving it shows them again.
        /// </summary>
        private void LiveTagGrid_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bSwitchLiveBtnVisible = false;
                }
            }
            catch
            { }
        }

        private void LiveTagGrid_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bSwitchLiveBtnVisible = true;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// A checked button gets no hover animation.
        /// </summary>
        private void GameLiveRadio_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (sender == null) return;
                GameLiveRadio GameLiveBtn = sender as GameLiveRadio;
                if (GameLiveBtn != null)
                {
                    if (GameLiveBtn.IsChecked == true)
                    {
                        return;
                    }
                }

                GameLiveBtn.ShowHoverAnimation = true;
            }
            catch
            {
            }
        }

        private void GameLiveRadio_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                if (sender == null) return;
                GameLiveRadio GameLiveBtn = sender as GameLiveRadio;
                if (GameLiveBtn == null) return;

                GameLiveBtn.ShowHoverAnimation = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// A click turns off the hover animation and starts the click animation.
        /// </summary>
        private void GameLiveRadio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == null) return;
                GameLiveRadio GameLiveBtn = sender as GameLiveRadio;
                if (GameLiveBtn == null) return;

                GameLiveBtn.ShowHoverAnimation = false;
                GameLiveBtn.ShowClickAnimation = true;
            }
            catch
            {
            }
        }
        #endregion

        private void Grid_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if(vm == null)
                    return;
                // The wheel does nothing while the not-logged-in panel or the empty-list panel is
                // visible.
                if(vm.bNotLoginPanelVisible || vm.bTagLiveListEmptyPannelVisible)
                    return;

                // Scrolling down (negative delta) pages right and scrolling up pages left, each
                // only when that button is enabled; a zero delta does nothing.
                if(e.Delta < 0)
                {
                    if(vm.bTagGameLiveRightBtnEnable)
                    {
                        vm.DoTagLiveRightButtonClick();
                    }
                }
                else if(e.Delta > 0)
                {
                    if(vm.bTagGameLiveLeftBtnEnable)
                    {
                        vm.DoTagLiveLeftButtonClick();
                    }
                }
            }
            catch
            { }
        }

        #region load jiaoyou module
        private void _loadJiaoYouComponet()
        {
            try
            {
                // Puts the module viewer into JiaoYouLayout as the homepage module type; nothing
                // happens if the layout element is null.
                if (JiaoYouLayout == null)
                    return;
                ModuleManager.instance().CreateViwer(JiaoYouLayout, ModuleManager.ModuleType.M_HOMEPAGE, true);
            }
            catch
            { }
        }
        #endregion
    }
}
