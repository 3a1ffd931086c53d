/*
 * Hosts the video surface: it passes the player panel's handle to the view-model singleton and
 * owns a VideoToolBar that it creates in the constructor and shows once loaded. Geometry flows
 * from the toolbar, since this window copies the toolbar's position and size back onto itself on
 * each change, so the pair move and resize together. It also reports minimizing through
 * bIsMiniWnd, resets the view-model state flags on closing, and hides or shows both windows
 * together.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;
using Timer = System.Timers.Timer;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using Zenterix.VideoManagerWindow.VodPlayer.ViewModel;
using System.Windows.Interop;

namespace Zenterix.VideoManagerWindow.VodPlayer
{
    /// <summary>
    /// VideoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoWindow : System.Windows.Window
    {
        #region MethodBlock
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hwnd, int nIndex);
        #endregion
        #region ParamBlock
        /// <summary>
        /// Created in the constructor and made owned by this window after Loaded; it is the source
        /// of this window's position and size.
        /// </summary>
        private VideoToolBar m_videoToolBar;
        private double _dpiScale;
        #endregion
        public VideoWindow()
        {
            InitializeComponent();

            // The player gets the panel's handle before either window is shown.
            VodPlayerVM.Instance.SetPlayerWindowHandle(playerPanel.Handle);
            this.DataContext = VodPlayerVM.Instance;
            Loaded += VideoWindow_Loaded;
            LocationChanged += VideoWindow_LocationChanged;
            SizeChanged += VideoWindow_SizeChanged;
            DpiChanged += VideoWindow_DpiChanged;
            StateChanged += VideoWindow_StateChanged;
            m_videoToolBar = new VideoToolBar();
            //强制创建窗口句柄,解决现象->某台电脑最小化窗口后再关闭窗口出现崩溃现象
            new WindowInteropHelper(m_videoToolBar).EnsureHandle();
        }

        private void VideoWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            try
            {
                if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
                {
                    return;
                }
                _dpiScale = DPIHelper.GetDpiFromVisual(this);
            }
            catch { }
        }
        //禁止窗口最大化按钮有效
        private void DisableMaxmizedBox()
        {
            try
            {
                // Same style edit as in VideoToolBar: 65536 is the 0x00010000 maximize-box bit.
                const int GWL_STYLE = -16;
                const int WS_MAXIMIZEBOX = 65536;
                IntPtr hwnd = new WindowInteropHelper(this).Handle;
                Int64 dwLong = (Int64)GetWindowLong(hwnd, GWL_STYLE);
                dwLong = dwLong & ~WS_MAXIMIZEBOX;//设置 WS_MAXIMIZEBOX 无效
                SetWindowLong(hwnd, GWL_STYLE, (IntPtr)dwLong);
            }
            catch { }
        }
        /// <summary>
        /// VideoToolBar's DPI handler reads bIsMiniWnd and skips repositioning while minimized.
        /// </summary>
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
            catch { }
        }

        /// <summary>
        /// The toolbar is made owned and shown only after this window has loaded; Closing is hooked
        /// here too.
        /// </summary>
        private void VideoWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //禁止窗口最大化按钮有效，这个功能在最小化窗口控件不销毁的情况下使用
                DisableMaxmizedBox();
                _dpiScale = DPIHelper.GetDpiFromVisual(this);
                Closing += VideoWindow_Closing;
                m_videoToolBar.SetParent(this);
            }
            catch { }
        }
        /// <summary>
        /// Resets every state flag to normal so the next opening starts from a normal window; the
        /// close itself is not cancelled.
        /// </summary>
        private void VideoWindow_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                ShowInTaskbar=false;
                VodPlayerVM.Instance.ReleaseAllWindow();

                VodPlayerVM.Instance.bIsWndMax = false;
                VodPlayerVM.Instance.bIsFullWnd = false;
                VodPlayerVM.Instance.bIsMiniWnd = false;
                VodPlayerVM.Instance.eWindowState = VodPlayerVM.WindowStateType.WindowNormal;
            }
            catch { }
        }

        /// <summary>
        /// Any move of this window is overwritten with the toolbar's position. When the toolbar
        /// moved first the values already match, so the exchange stops.
        /// </summary>
        private void VideoWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_videoToolBar == null)
                {
                    return;
                }
                Left = m_videoToolBar.Left;
                Top = m_videoToolBar.Top;
            }
            catch { }
        }

        /// <summary>
        /// Takes the toolbar's actual size, so resizing this window directly is undone.
        /// </summary>
        private void VideoWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (m_videoToolBar == null)
                {
                    return;
                }
                Width = m_videoToolBar.ActualWidth;
                Height = m_videoToolBar.ActualHeight;
            }
            catch { }
        }
        /// <summary>
        /// Lets the view model react when the player host is resized.
        /// </summary>
        private void OnWndHostSizeChanged(object sender, SizeChangedEventArgs e)
        {
            VodPlayerVM.Instance.WindowsMsgNoticeAsync();
        }
        public void HideAllWindow()
        {
            try
            {
                Hide();
                m_videoToolBar?.Hide();

            }
            catch { }
        }
        /// <summary>
        /// Restores from minimized before showing, shows each window only if it is hidden, then
        /// activates this one.
        /// </summary>
        public void ShowAllWindow()
        {
            try
            {
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = WindowState.Normal;
                }
                if (IsVisible == false)
                {
                    Show();
                }
                if (m_videoToolBar.IsVisible == false)
                {
                    m_videoToolBar.Show();
                }
                Activate();
            }
            catch { }
        }
    }
}
