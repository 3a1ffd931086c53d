/*
 * Hosts the video player window and keeps it tied to a separate VideoToolBar window. The
 * constructor hands playerPanel's native handle to the shared VodPlayerVM singleton, makes that
 * singleton the DataContext, and creates the toolbar's window handle. Loaded then removes the
 * maximize button, caches the DPI scale, hooks Closing and attaches the toolbar. Move and resize
 * handlers copy the toolbar's position and size onto this window, and HideAllWindow and
 * ShowAllWindow act on both windows together.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;
using BelvaTra.UI.Wnd;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace Zenterix.VideoPage
{
    /// <summary>
    /// VideoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoWindow : Window
    {
        private VideoToolBar m_videoToolBar = null;
        private double _dpiScale;

        /// <summary>
        /// 向指定的窗口添加信息，这也允许你访问特定进程的额外信息
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern IntPtr GetWindowLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// 更改指定窗口的属性。该函数还将指定的值在指定的偏移量到额外的窗口存储器中
        /// </summary>
        /// <param name="hWnd">标识包含该函数所要更改属性的项。它还隐式地确定正在修改的属性的进程和线程。</param>
        /// <param name="nIndex">设置窗口属性</param>
        /// <param name="dwNewLong">指定正在更改成员。Click Extended Windows Style，列出可以用作nIndex。</param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetWindowLong(
            IntPtr hWnd,
            int nIndex,
            IntPtr dwNewLong);
        /// <summary>
        /// 视频播放窗体
        /// </summary>
        public VideoWindow()
        {
            InitializeComponent();
            // playerPanel exists only after InitializeComponent, so its handle can be read and
            // handed to the view model only from this point on.
            VodPlayerVM.Instance.SetPlayerWindowHandle(playerPanel.Handle);
            this.DataContext = VodPlayerVM.Instance;
            this.Loaded += new RoutedEventHandler(VideoWindow_Loaded);
            this.LocationChanged += new EventHandler(VideoWindow_LocationChanged);
            this.SizeChanged += new SizeChangedEventHandler(VideoWindow_SizeChanged);
            this.DpiChanged += new DpiChangedEventHandler(VideoWindow_DpiChanged);
            this.StateChanged += VideoWindow_StateChanged;

            m_videoToolBar = new VideoToolBar();

            // EnsureHandle creates the toolbar's Win32 window without showing it, so the toolbar
            // has a handle before Loaded attaches it to this window.
            new WindowInteropHelper(m_videoToolBar).EnsureHandle();
        }

        /// <summary>
        /// Called from Loaded because WindowInteropHelper.Handle is zero before the window's HWND
        /// exists. The style is read, the WS_MAXIMIZEBOX bit is cleared, and the result is written
        /// back; for example, a style of 0x00CF0000 becomes 0x00CE0000. Failures are only logged.
        /// </summary>
        private void DisableMaxmizedBox()
        {
            try
            {
                const int GWL_STYLE = -16;
                const int WS_MAXIMIZEBOX = 0x00010000;
                var hwnd = new WindowInteropHelper(this).Handle;
                var intPtr = GetWindowLong(hwnd, GWL_STYLE);
                // The style is read as an unsigned 32-bit value, so the widened long stays
                // non-negative before the bit is masked off.
                long value = (long)((uint)intPtr);//转成long
                value &= ~WS_MAXIMIZEBOX;//去掉WS_MAXIMIZEBOX标识，释放该ID对应的最大化按钮
                SetWindowLong(hwnd, GWL_STYLE, (IntPtr)value); //设置
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void VideoWindow_StateChanged(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == WindowState.Minimized)
                {
                    VodPlayerVM.Instance.bIsMiniWnd = true;
                }
                else
                {
                    VodPlayerVM.Instance.bIsMiniWnd = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void VideoWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                // Equal scale factors mean nothing changed for this window, so the cached scale is
                // kept.
                if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
                    return;
                _dpiScale = DPIHelper.GetDpiFromVisual(this);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void VideoWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DisableMaxmizedBox();
                _dpiScale = DPIHelper.GetDpiFromVisual(this);
                // Closing is hooked only here, so a window closed before Loaded skips the cleanup
                // in VideoWindow_Closing.
                this.Closing += new CancelEventHandler(VideoWindow_Closing);
                m_videoToolBar.SetParent(this);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VideoWindow_Closing(Object sender, CancelEventArgs e)
        {
            try
            {
                // The taskbar entry is removed first, so it disappears even if a later step
                // throws, since the catch only logs.
                this.ShowInTaskbar = false;
                //保存播放器的配置
                VodPlayerVM.Instance.SaveVodPlaySetting();
                VodPlayerVM.Instance.ReleaseAllWindow();
                // VodPlayerVM is a singleton that outlives this window, so its maximized,
                // full-window and minimized flags and its window state are reset to normal here
                // rather than kept from the closing window.
                VodPlayerVM.Instance.bIsWndMax = false;
                VodPlayerVM.Instance.bIsFullWnd = false;
                VodPlayerVM.Instance.bIsMiniWnd = false;
                VodPlayerVM.Instance.eWindowState = VodPlayerVM.WindowStateType.WindowNormal;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 窗口位置改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VideoWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Guards against handlers firing before the constructor has created the toolbar.
                // Otherwise this window's Left and Top are overwritten with the toolbar's, so this
                // window stays pinned to the toolbar's position.
                if (m_videoToolBar == null)
                    return;
                this.Left = m_videoToolBar.Left;
                this.Top = m_videoToolBar.Top;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 窗口大小改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VideoWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (m_videoToolBar == null)
                    return;

                // Size follows the same pattern: this window takes the toolbar's rendered size, so
                // the toolbar's ActualWidth and ActualHeight decide how large the player window
                // is.
                this.Width = m_videoToolBar.ActualWidth;
                this.Height = m_videoToolBar.ActualHeight;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnWndHostSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Every size change of the host triggers a notification from the player view model;
            // the call is not awaited here.
            VodPlayerVM.Instance.WindowsMsgNoticeAsync();
        }

        public void HideAllWindow()
        {
            try
            {
                // Both windows are hidden, not closed, so Closing and its cleanup do not run.
                this.Hide();
                m_videoToolBar.Hide();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void ShowAllWindow()
        {
            try
            {
                // A minimized window is restored first so that it comes back at normal size. Show
                // is called only for a hidden window, on both windows, and Activate then brings
                // this window to the foreground.
                if (WindowState == WindowState.Minimized)
                    WindowState = WindowState.Normal;

                if (!IsVisible)
                    Show();

                if (!m_videoToolBar.IsVisible)
                    m_videoToolBar.Show();

                Activate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
