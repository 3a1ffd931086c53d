/*
 * Hosts a video child window control inside the mini window's player container and reacts to
 * window state changes. Restoring from minimized re-raises the mini window after a delay.
 * Maximizing sets the mini full-screen flag on the shared watch view model.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchPageEx.ViewModel;
using ObroLia;

namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// MiniWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MiniWindow : Window
    {
        public SyncChildWindowCtrl VideoChildWindow { get { return _videoChildWindow; }  } 
        private SyncChildWindowCtrl _videoChildWindow { get; set; }
        /// <summary>
        /// Starts as Normal, the enum's default, so the first state change is compared against
        /// Normal.
        /// </summary>
        private WindowState _lastState = new WindowState();

        public MiniWindow()
        {
            InitializeComponent();

            this._videoChildWindow = new ObroLia.SyncChildWindowCtrl();
            this.PlayerContainer.Children.Add(_videoChildWindow);
            this.StateChanged += MiniWindow_StateChanged;

            this.Title = "虎牙直播";

        }

        /// <summary>
        /// _lastState is written only after the delay, so a state change that arrives within those
        /// 500 ms still sees Minimized as the previous state.
        /// </summary>
        private async void MiniWindow_StateChanged(object sender, EventArgs e)
        {
            if (_lastState == WindowState.Minimized && this.WindowState == WindowState.Normal)
            {
                await Task.Delay(500);

                //因为此处有个Bug，会把弹窗导致无显示，这做个特殊处理
                WndPositionHelper.Instance.BringMiniWndToTop();
            }

            if (this.WindowState == WindowState.Maximized)
            {
                // Only set here; this window never clears it.
                WatchVM.Instance.bMiniFullScreen = true;
            }
            _lastState = this.WindowState;
        }

        public void SetVideoWindow(Window video)
        {
            VideoChildWindow.SetWindow(video, false, false, true, null);
        }
    }


}
