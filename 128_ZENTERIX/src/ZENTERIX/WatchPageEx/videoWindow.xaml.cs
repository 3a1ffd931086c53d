/*
 * Hosts the video area in a window that reports its changes to the shared WatchVM and
 * WndPositionHelper singletons. The constructor adds a SyncChildWindowCtrl to VideoContainer,
 * exposes it as ToolChildWindow, and stores itself in the static Instance. A resize asks WatchVM
 * to forward window messages and recheck the native layout. Showing the window while WatchVM is in
 * full screen exits full screen, and maximizing in mini mode flags mini full screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using Zenterix.WatchPageEx.ViewModel;
using ObroLia;
using Zenterix.WatchPageEx.ToolWnd;
using BelvaTra;
using BelvaTra.UI.Wnd;

using System.Security;


namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// videoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoWindow : Window
    {
        public static VideoWindow Instance { get; set; }
        /// <summary>
        /// Created once in the constructor and kept inside VideoContainer for the life of the
        /// window.
        /// </summary>
        private SyncChildWindowCtrl _toolChildWindow;

        public SyncChildWindowCtrl ToolChildWindow => _toolChildWindow;

        public VideoWindow(Grid PlayerContainer)
        {
            InitializeComponent();
            Instance = this;

            _toolChildWindow = new SyncChildWindowCtrl();
            VideoContainer.Children.Add(_toolChildWindow);
            SizeChanged += VideoWindow_SizeChanged;
            IsVisibleChanged += VideoWindow_IsVisibleChanged;
            StateChanged += VideoWindow_StateChanged;

            //吞掉alt + F4
            PreviewKeyDown += VideoWindow_PreviewKeyDown;
        }

        private void VideoWindow_StateChanged(object sender, EventArgs e)
        {
            // bMiniFullScreen is only ever set to true here, never cleared in this class.
            if (WindowState == WindowState.Maximized && WatchVM.Instance.bMiniMode)
            {
                WatchVM.Instance.bMiniFullScreen = true;
            }
        }

        private void VideoWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {          
            // Any exception from these WatchVM calls is discarded, so a resize never throws out of
            // this handler.
            try
            {
                var watchVm = WatchVM.Instance;
                //处理tool尺寸
                watchVm.exeMgr.NoticeWndMsg();

                //判断tool是否处于全屏模式
                watchVm.CheckNoticeAppletVideoNativeLayoutInfo();
            }
            catch
            {

            }
        }
        private void VideoWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Becoming visible while WatchVM reports full screen makes WndPositionHelper leave
                // full screen.
                if ((bool)e.NewValue && WatchVM.Instance.bFullScreen)
                {
                    WndPositionHelper.Instance.ExitFullScrren();
                }
            }
            catch
            {

            }
        }        

        /// <summary>
        /// 吞掉alt+F4默认快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // While Alt is held, the actual key arrives in SystemKey; with Alt alone held, F4
                // and Enter are marked handled, and other modifier combinations pass through.
                System.Windows.Input.Key key = (e.Key == System.Windows.Input.Key.System ? e.SystemKey : e.Key);
                if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Alt)
                {
                    if (key == System.Windows.Input.Key.F4 || key == System.Windows.Input.Key.Return)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

      
    }
}
