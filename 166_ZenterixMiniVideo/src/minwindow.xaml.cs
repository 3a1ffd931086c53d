/*
 * Hosts the mini video view and keeps an owned MinToolWindow overlay at the same size and place as
 * itself. Geometry flows both ways: MinVM events and saved defaults set this window, showing it
 * copies its bounds to the overlay, and moving or resizing the overlay copies them back.
 * EnterMinMode builds the video view and registers push callbacks through NetServerFunc.
 * ExitMinMode unregisters the same list, and closing clears MiniImpl's cached window and runs the
 * view model's close command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MiniVideo.ViewModel;
using GalaSoft.MvvmLight.Threading;
using Zenterix.PlayerModel;

namespace Zenterix.MiniVideo
{
    /// <summary>
    /// 对话框窗口
    /// </summary>
    public partial class MinWindow
    {
        private MinToolWindow minToolWin;
        private ViewModel.MinVM _vm;
        public MinWindow()
        {
            InitializeComponent();
            _vm = MinVM.Instance();
            DataContext = _vm;
            // The view model is a singleton, so these subscriptions are removed again when the
            // window closes.
            _vm.ActChangeMiniWinLocation += MiniWinLocationChanged;
            _vm.ActChangeMiniWinSize += MiniWinSizeChanged;
            Loaded += OnLoaded;
            IsVisibleChanged += OnCallVisible;
            Closed += OnClosed;
        }

        private Grid RoomVideoGrid { get; set; }
        private void MiniWinLocationChanged(double left, double top)
        {
            // CheckBeginInvokeOnUI runs the update at once when called on the UI thread, or queues
            // it there from any other thread.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Left = left;
                Top = top;
            });
        }
        private void MiniWinSizeChanged(double width, double height)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Width = width;
                Height = height;
            });
        }
        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosed(object sender, EventArgs e)
        {
            // Clearing the cached window makes MiniImpl.Wnd create a fresh MinWindow next time,
            // since a closed WPF window cannot be shown again.
            MiniImpl.Instance().ClearWnd();
            _vm.ActChangeMiniWinLocation -= MiniWinLocationChanged;
            _vm.ActChangeMiniWinSize -= MiniWinSizeChanged;
            _vm.MinModeCloseCmd?.Execute(null);
        }

        /// <summary>
        /// 窗口显示改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCallVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed IsVisible bool; parsing its text sends true down the show
                // path and false to hiding the overlay.
                if(bool.Parse(e.NewValue.ToString()))
                {
                    // Saved Left and Top are applied only when greater than zero, so a saved 0 or
                    // negative coordinate keeps the current position; width and height are always
                    // applied.
                    if(_vm.MinWinDefaultLeft>0)
                    {
                        Left = _vm.MinWinDefaultLeft;
                    }
                    if(_vm.MinWinDefaultTop>0)
                    {
                        Top = _vm.MinWinDefaultTop;
                    }

                    Width = _vm.MinWinDefaultWidth;
                    Height = _vm.MinWinDefaultHeight;


                    // The overlay is created once and reused. Owner keeps it above this window and
                    // minimizes it along with this window.
                    if(minToolWin == null)
                    {
                        minToolWin = new MinToolWindow();
                        minToolWin.Owner = this;
                        minToolWin.LocationChanged += MinToolWinOnLocationChanged;
                        minToolWin.SizeChanged += MinToolWinOnSizeChanged;
                    }
                    
                    // The overlay is positioned before Show so it covers this window exactly.
                    minToolWin.Left = Left;
                    minToolWin.Top = Top;
                    minToolWin.Width = Width;
                    minToolWin.Height = Height;
                    minToolWin.SetVideoToolBar();

                    minToolWin.Show();
                }
                else
                {
                    minToolWin?.Hide();
                }
            }
            catch
            {
            }
        }

        //! 移动工具栏
        private void MinToolWinOnLocationChanged(object sender, EventArgs e)
        {
            if(minToolWin == null)
            {
                return;
            }
            // Dragging the overlay moves this window along with it.
            Left = minToolWin.Left;
            Top = minToolWin.Top;
        }
        //! 显示尺寸改变
        private void MinToolWinOnSizeChanged(object sender, EventArgs e)
        {
            try
            {
                if(minToolWin == null)
                {
                    return;
                }
                Left = minToolWin.Left;
                Top = minToolWin.Top;
                Width = minToolWin.Width;
                Height = minToolWin.Height;

                // The tool bar is recreated on every resize event of the overlay.
                minToolWin.SetVideoToolBar();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 进入微窗口模式
        /// </summary>
        internal void EnterMinMode()
        {
            try
            {
                // Push dispatch is installed before the callbacks from GetRegisterList are added
                // to NetServerFunc's table; the overlay is shown again only if an earlier show
                // already created it.
                VideoImpl.CreateVideoView(videoLayout);
                NetServerFunc.Instance().InitPush();
                NetServerFunc.Instance().RegisterByUri(VideoImpl.GetRegisterList());

                if(minToolWin != null)
                {
                    minToolWin.Left = Left;
                    minToolWin.Top = Top;
                    minToolWin.Width = Width;
                    minToolWin.Height = Height;
                    minToolWin.Show();
                    minToolWin.SetVideoToolBar();
                }
            }
            catch(Exception ex)
            {

            }
        }
        /// <summary>
        /// 退出微窗口模式
        /// </summary>
        internal void ExitMinMode()
        {
            try
            {
                // Removal matches by delegate equality, so GetRegisterList must give the same
                // target and method per URI as it did in EnterMinMode for the callbacks to be
                // removed.
                NetServerFunc.Instance().UnRegisterByUri(VideoImpl.GetRegisterList());
            }
            catch
            {
            }
        }
        public MinToolWindow GetMinToolWin()
        {
            return minToolWin;
        }
    }
}
