/*
 * WPF user control that holds a hosted panel for an embedded window and can move itself between
 * the page and a separate full-screen window. The constructor publishes the newest instance
 * through the static Instance, gives Web2Helper the ToSetWndParent callback, and picks a panel
 * background from the skin setting. Loaded reports readiness to Web2Helper, and each size change
 * calls AdjustChildWindowSize. Entering full screen hides the main window and moves this control
 * into a reused FullScreenWindow on the main window's monitor. Restoring moves the control back
 * into Web2Helper's page container and shows the main window again. Web2Helper.g_bFullScreen
 * records which of the two hosts the control is in.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using DaldeVio.ToolUnity;
using DaldeVio.ViewModel;
using BelvaTra;
using BelvaTra.UI;
using Task = System.Threading.Tasks.Task;

namespace DaldeVio.Web2
{
    /// <summary>
    /// 内嵌浏览器、窗口窃取。
    /// </summary>
    public partial class Web2Container : UserControl
    {
        /// <summary>
        /// Overwritten by each construction, so it refers to the most recently created control.
        /// </summary>
        public static Web2Container Instance { get; set; }
        private FullScreenWindow m_fullWindow;
        public int m_layoutWidth;
        public int m_layoutHeight;
        private IntPtr m_hWndChild = IntPtr.Zero;

        public Web2Container()
        {
            InitializeComponent();
            Instance = this;

            Web2Helper.Instance.HandlerSetWndParent = ToSetWndParent;
            Loaded += Web2Container_Loaded;
            SizeChanged += Web2Container_SizeChanged;

            //颜色适应主题
            if (MainConfigSetting.Instance.iSkinStyleV2 == 0)
            {
                // A skin value of 0 gets a near-black background, and any other value gets a light
                // grey.
                hostPanel.BackColor = System.Drawing.Color.FromArgb(255, 14, 11, 12);
            }
            else
            {
                hostPanel.BackColor = System.Drawing.Color.FromArgb(255, 229, 233, 236);
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        #region Linux

		/// <summary>
		/// Win32 calls for reading a window's owning thread and for attaching or detaching two
		/// threads' input processing.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern uint GetWindowThreadProcessId(IntPtr hWnd,IntPtr lpdwProcessId);

		[DllImport("user32.dll")]
		private static extern bool AttachThreadInput(uint idAttach,uint idAttachTo,bool fAttach);

		[DllImport("kernel32.dll")]
		private static extern uint GetCurrentThreadId();

        #endregion

        #region win

        /// <summary>
        /// Win32 call that makes hWndChild a child of hWndNewParent.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// Used with GWL_STYLE (-16) to write a window's style bits. GetWindowLong below reads
        /// them.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        // 获取窗口样式  
        [DllImport("user32.dll")]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        #endregion

        public void AdlustLaylout()
        {
            // The state is flipped to the other value for 100 ms and then set back, which makes
            // the main window lay itself out again. Minimized windows match neither branch and are
            // left alone.
            Helper.FastInvokeOnUIAsync(async () =>
            {
                try
                {
                    if (FXService.Instance.MainWnd.WindowState == WindowState.Maximized)
                    {
                        FXService.Instance.MainWnd.WindowState = WindowState.Normal;
                        await Task.Delay(100);
                        FXService.Instance.MainWnd.WindowState = WindowState.Maximized;
                    }
                    else if (FXService.Instance.MainWnd.WindowState == WindowState.Normal)
                    {
                        FXService.Instance.MainWnd.WindowState = WindowState.Maximized;
                        await Task.Delay(100);
                        FXService.Instance.MainWnd.WindowState = WindowState.Normal;
                    }
                }
                catch { }
            });
        }

        #region 全屏方法

        // 用于恢复窗口显示  
        public const int GWL_STYLE = (-16);
        /// <summary>
        /// Flags for SetWindowPos, not window styles.
        /// </summary>
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_NOACTIVATE = 0x0010;

        public const uint WS_POPUP = 0x80000000U;
        public const uint WS_OVERLAPPED = 0x00000000U;
        /// <summary>
        /// Equal to WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX:
        /// 0xC00000 + 0x80000 + 0x40000 + 0x20000 + 0x10000 = 0xCF0000.
        /// </summary>
        public const uint WS_OVERLAPPEDWINDOW = 0x00CF0000;
        public const uint WS_CHILD = 0x40000000;
        public const uint WS_CLIPCHILDREN = 0x02000000;
        public const uint WS_BORDER = 0x00800000;
        public const uint WS_THICKFRAME = 0x00040000;
        public const uint WS_MAXIMIZEBOX = 0x00010000;
        public const uint WS_MINIMIZEBOX = 0x00020000;
        public const uint WS_CAPTION = 0xc00000;
        public const uint WS_SYSMENU = 0x80000;

        #endregion
        private async void EnterFullScreen()
        {
            await Dispatcher.InvokeAsync(() =>
            {
                try
                {
                    ((Window)MainVM.Instance.HyClientMainWindow)?.Hide();

                    // Created on first use and then reused for every later entry into full screen.
                    if (m_fullWindow == null) m_fullWindow = new FullScreenWindow();

                    // A WPF element can have only one parent, so it must leave the page container
                    // before it is added to the full-screen container.
                    Web2Helper.Instance.g_pageContainer.Children.Remove(this);
                    m_fullWindow.GetPlayerContainer().Children.Add(this);

                    // Placing the window inside this working area makes the later maximize happen
                    // on the monitor that holds the main window.
                    System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.FromHandle(new System.Windows.Interop.WindowInteropHelper((Window)MainVM.Instance.HyClientMainWindow).Handle).WorkingArea;
                    m_fullWindow.Left = workingArea.Left;
                    m_fullWindow.Top = workingArea.Top;
                    m_fullWindow.Activate();
                    m_fullWindow.Show();
                    m_fullWindow.WindowState = WindowState.Maximized;
                    Web2Helper.Instance.g_bFullScreen = true;
                }
                catch (Exception exception)
                {
                    // Errors are only printed, so a failure partway through can leave the main
                    // window hidden or the control outside both containers.
                    Console.WriteLine(exception.ToString());
                }
            });
        }

        private async void ExitFullScreen()
        {
            await Dispatcher.InvokeAsync(RestoreFromFullScreen);
        }

        private void RestoreFromFullScreen()
        {
            try
            {
                // The window is set back to Normal before hiding, so the next Show in
                // EnterFullScreen starts from Normal before it is maximized again.
                m_fullWindow.WindowState = WindowState.Normal;
                m_fullWindow?.Hide();
                Web2Helper.Instance.g_bFullScreen = false;
                // The control must leave the full-screen container before the next line adds it
                // back to the page container, for the same single-parent reason.
                m_fullWindow?.GetPlayerContainer().Children?.Remove(this);
                Web2Helper.Instance.g_pageContainer.Children.Add(this);
                ((Window)MainVM.Instance.HyClientMainWindow)?.Show();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
            }
        }
        private async void ToSetWndParent(IntPtr wnd)
        {
        }

        private void Web2Container_Loaded(object sender, RoutedEventArgs e)
        {
            // Tells Web2Helper that the control is loaded and can receive a child window.
            Web2Helper.Instance.SetWndParentHandleOk();
        }

        private void Web2Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustChildWindowSize();
        }
    }
}
