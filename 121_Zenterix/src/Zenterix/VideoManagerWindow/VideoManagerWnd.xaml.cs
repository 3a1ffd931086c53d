/*
 * Main video manager window, bound to the shared VideoManagerMainViewModel singleton and linked
 * back to it through vm.mainWindow. On load it applies the software render mode when the host
 * service asks for it. On close it tears down the view model, upload manager, net service and
 * channel search singletons and clears VideoManagerWndImpl.VideoWnd, so the next open builds fresh
 * state. The close button asks for confirmation when uploads are pending and the reminder setting
 * is on. The title area lets the user drag the window.
 */
using System;
using System.Windows;
using Zenterix.VideoManagerWindow.ViewModel;
using BelvaTra.Report;
using Zenterix.VideoManagerWindow.Views;
using BelvaTra.MsgBox;
using Zenterix.VideoManagerWindow.Model;
using BelvaTra;
using System.Windows.Interop;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// VideoManagerWnd.xaml 的交互逻辑
    /// </summary>
    public partial class VideoManagerWnd : Window
    {
        VideoManagerMainViewModel vm = null;
        System.Windows.Threading.DispatcherTimer FetchVideoCountTimer = null;

        public VideoManagerWnd()
        {
            // DataContext is set before InitializeComponent so that bindings declared in XAML find
            // the view model as soon as they are created.
            vm = VideoManagerMainViewModel.Instance();
            DataContext = vm;
            InitializeComponent();
            UseLayoutRounding = true;
            vm.mainWindow = this;

            this.Loaded += _OnMainWindowLoaded;
            this.Closed += _OnMainWindowClosed;

            // Each tick, every 10 minutes, refreshes the item counts of the nvtModerate and
            // nvtPublishFail views.
            FetchVideoCountTimer = new System.Windows.Threading.DispatcherTimer();
            FetchVideoCountTimer.Interval = TimeSpan.FromMinutes(10);
            FetchVideoCountTimer.Tick += FetchVideoCountTimer_Tick;
        }

        private void FetchVideoCountTimer_Tick(object sender, EventArgs e)
        {
            if (vm != null)
            {
                vm.FreshVideoItemCount(VideoManagerMainViewModel.NavViewType.nvtModerate);
                vm.FreshVideoItemCount(VideoManagerMainViewModel.NavViewType.nvtPublishFail);
            }
          
        }

        void _OnMainWindowClosed(object sender, EventArgs e)
        {
            try
            {
                // The player window is closed through the live view model before FreeInstance
                // releases it. Clearing VideoWnd afterwards makes VideoManagerWndImpl create a new
                // window on the next successful phone-bind check.
                VideoManagerMainViewModel.Instance().CloseVideoPlayerWnd();
                VideoManagerMainViewModel.FreeInstance();
                FileUploadManagerImpl.Instance().FreeAll();
                VideoNetServiceImpl.FreeInstance();
                ChannelSearchManager.FreeInstance();
                VideoManagerWndImpl.VideoWnd = null;
            }
            catch (Exception exp)
            {
            }
        }

        void _OnMainWindowLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _InitAction();
                // The HwndSource and its CompositionTarget exist only once the window has a native
                // handle, which is why the render mode is switched in Loaded and not in the
                // constructor. The change affects only this window.
                if ( FXService.Instance.bUseSoftwareRenderMode)
                {
                    HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
                    if (null != source)
                    {
                        var target = source.CompositionTarget;
                        if (null != target)
                        {
                            target.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
            }
        }

        private void _InitAction()
        {
        }


        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Both conditions must hold before the user is asked. The same check backs
            // VideoManagerWndImpl.NeedShowVideoUploadingMsgBoxOnWindowClose.
            if (VideoMgrSettings.Instance().bRemindMeWhenHasLoadingFile
                && FileUploadManagerImpl.Instance().IsHasUploadTask())
            {
                MsgBoxOption opt = new MsgBoxOption
                {
                    MsgText = "上传未完成，退出后无法继续上传！是否退出？",
                    Icon = IconType.Query,
                    ParentWnd = this
                };

                // The box is shown asynchronously, so the click handler returns at once. Close
                // runs later, and only if the user confirms.
                opt.Act += (bool bRet) =>
                {
                    if (bRet)
                    {
                        Close();
                    }
                };

                MsgBoxService.ShowAsync(opt);
            }
            else
            {
                Close();
            }
        }

        private void TitleLayout_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove needs the left button to be down, so it is called only in the Pressed
                // state.
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed) 
                    this.DragMove();
            }
            catch (Exception exp)
            {
                
            }
        }

        private void SettingButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reports the click first, then opens the settings dialog modally with this window
                // as owner.
                WelriTo.ReportEvent("Anchor/HomePage/VideoManagement/Settings", "点击/主播侧/主界面/视频管理/设置");
                VideoManagerSettingWindow settingWindow = new VideoManagerSettingWindow();
                settingWindow.Owner = this;
                settingWindow.ShowDialog();
            }
            catch (Exception exp)
            {
                
            }
        }

        private void Min_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the state: a minimized window is restored to Normal, and any other state,
            // Maximized included, is minimized.
            if (this.WindowState != WindowState.Minimized)
            {
                this.WindowState = WindowState.Minimized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }
        }
    }
}
