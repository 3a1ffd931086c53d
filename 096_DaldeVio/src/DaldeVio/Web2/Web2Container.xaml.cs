/*
 * Hosts a native window from a separate web process inside a WPF panel, and moves this host
 * between the page container and a full-screen window. The constructor stores itself as the static
 * Instance, gives Web2Helper three callbacks for reparenting, entering and leaving full screen,
 * and then asks it to start the process. Each callback marshals its work onto this control's
 * dispatcher. Reparenting strips popup, caption and frame styles from the child. Size changes are
 * reported back through Web2Helper rather than applied to the child directly. Full screen moves
 * this control between g_pageContainer and the FullScreenWindow's player container, hiding and
 * showing the main client window in turn.
 */
using DaldeVio.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Web2
{
    public partial class Web2Container : UserControl
    {
        /// <summary>
        /// Created on the first entry into full screen and reused after that.
        /// </summary>
        private FullScreenWindow? m_fullWindow = null;

        /// <summary>
        /// Hold the child's style before and after the first reparent; 0 means not yet recorded, so
        /// later reparents don't overwrite them.
        /// </summary>
        private uint m_oldStyle = 0;
        private uint m_newStyle = 0;

        // 常量定义
        public const int GWL_STYLE = -16;          // 修改窗口的风格属性
        public const UInt32 SWP_NOZORDER = 0x0004; // 保持Z顺序不变
        public const UInt32 SWP_NOACTIVATE = 0x0010; // 不激活窗口

        // WS_POPUP: 创建一个没有标题栏的弹出窗口
        public const UInt32 WS_POPUP = 0x80000000;
        public const UInt32 WS_OVERLAPPED = 0x00000000; // 带有标题栏和边框的重叠窗口
        public const UInt32 WS_OVERLAPPEDWINDOW = WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX; // 创建一个重叠窗口
        public const UInt32 WS_CHILD = 0x40000000; // 创建一个子窗口

        // 组合的宏
        public const UInt32 WS_BORDER = 0x00800000; // 创建带有边框的窗口
        public const UInt32 WS_THICKFRAME = 0x00040000;  // 创建一个粗线边框的窗口，可以调整大小
        public const UInt32 WS_MAXIMIZEBOX = 0x00010000; // 启用最大化/恢复按钮，需要组合WS_SYSMENU.
        public const UInt32 WS_MINIMIZEBOX = 0x00020000; // 启用最小化按钮，组合WS_SYSMENU.
        public const UInt32 WS_CAPTION = 0x00C00000;  // 创建一个带有标题栏的窗口
        public const UInt32 WS_SYSMENU = 0x00080000;  // 创建一个带有系统菜单的窗口，拥有关闭按钮, 并且覆盖了Caption中的标题。

        /// <summary>
        /// Each new instance overwrites this.
        /// </summary>
        public static Web2Container Instance { get; set; }

        public Web2Container()
        {
            InitializeComponent();

            Instance = this;
            Web2Helper.Instance.HandlerSetWndParent = ToSetWndParent;
            Web2Helper.Instance.HandlerEnterFullScreen = EnterFullScreen;
            Web2Helper.Instance.HandlerExitFullScreen = ExitFullScreen;
            Web2Helper.Instance.StartProcess(false);

            Loaded += Web2Container_Loaded;
            SizeChanged += Web2Container_SizeChanged;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Runs at initialization, before Loaded fires.
            Web2Helper.Instance.NoticeShowWnd(true);
        }

        private void Web2Container_Loaded(object sender, RoutedEventArgs e)
        {
            // Reported on Loaded, after the constructor has already started the process.
            Web2Helper.Instance.SetWndParentHandleOk();
        }

        private void Web2Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustChildWindowSize();
        }

        /******************************************************************
          分析逻辑: web Container需要添加到fullScreenWindow到playerContainer。
          MainWindow          Web2Container      FullScreenWindow
                             web2Container会先设置child parent, 然后设置size，这时候显示的宽高不对，
         fullScreen切换解决：1-如果在容器中->fullscreen，2-fullscreen->容器，需要控件转移到fullScreen，
                             所以fullScreen需要判断下移动必须有个先后
        *******************************************************************/
        private async void EnterFullScreen()
        {
            // This control is removed from the page container before it is added to the player
            // container, because a WPF element can have only one parent panel.
            await Dispatcher.InvokeAsync(new Action(() =>
            {
                try
                {
                    MainVM.Instance.HyClientMainWindow?.Hide();
                    if (m_fullWindow == null)
                        m_fullWindow = new FullScreenWindow();

                    // Copying Left places the full-screen window horizontally where the main
                    // window is before it is maximized.
                    m_fullWindow.Left = MainVM.Instance.HyClientMainWindow.Left;
                    Web2Helper.Instance.g_pageContainer.Children.Remove(this);
                    m_fullWindow.GetPlayerContainer().Children.Add(this);
                    m_fullWindow.WindowState = WindowState.Maximized;
                    m_fullWindow.Activate();
                    m_fullWindow.Show();
                    Web2Helper.Instance.g_bFullScreen = true;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }));
        }

        private async void ExitFullScreen()
        {
            await Dispatcher.InvokeAsync(new Action(EFullScreen));
        }

        private async void ToSetWndParent(IntPtr wnd)
        {
            await Dispatcher.InvokeAsync(new Action(() =>
            {
                // While hostPanel has no native handle, nothing happens and m_hWndChild keeps its
                // earlier value.
                if (hostPanel.Handle != IntPtr.Zero)
                {
                    m_hWndChild = wnd;

                    IntPtr parent = hostPanel.Handle;
                    SetParent(m_hWndChild, parent);
                    uint style = GetWindowLong(m_hWndChild, GWL_STYLE);

                    if (m_oldStyle == 0)
                        m_oldStyle = style;
                    // Clears the popup bit and every overlapped-window bit, e.g. 0x80CF0000
                    // becomes 0; the final mask with uint.MaxValue leaves the value unchanged.
                    style = style & ~WS_POPUP & ~WS_OVERLAPPEDWINDOW & ~WS_CAPTION & ~WS_SYSMENU & ~WS_MAXIMIZEBOX & ~WS_MINIMIZEBOX & ~WS_THICKFRAME & uint.MaxValue;
                    if (m_newStyle == 0)
                        m_newStyle = style;

                    SetWindowLong(m_hWndChild, GWL_STYLE, style);

                    // Size changes that arrived before a child existed were ignored, so the size
                    // is reported again here.
                    AdjustChildWindowSize();
                }
            }));
        }

        /// <summary>
        /// Zero until the first reparent, and AdjustChildWindowSize does nothing while it is zero.
        /// </summary>
        private nint m_hWndChild = IntPtr.Zero;
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetWindowPos(nint hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, UInt32 uFlags);

        /// <summary>
        /// Width and height are the layout's device-independent sizes truncated to integers, e.g.
        /// 800.6 becomes 800. They are sent through Web2Helper, not applied with MoveWindow here.
        /// </summary>
        private void AdjustChildWindowSize()
        {
            try
            {
                if (m_hWndChild != IntPtr.Zero)
                {
                    int width = (int)web2Layout.ActualWidth;
                    int height = (int)web2Layout.ActualHeight;

                    Web2Helper.Instance.NoticeWndPos(width, height);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reverses EnterFullScreen: show the main window, restore and hide the full-screen window,
        /// then take this control out of the player container before adding it back to the page
        /// container, which keeps the one-parent rule.
        /// </summary>
        private void EFullScreen()
        {
            try
            {
                MainVM.Instance.HyClientMainWindow?.Show();
                m_fullWindow.WindowState = WindowState.Normal;
                m_fullWindow?.Hide();
                Web2Helper.Instance.g_bFullScreen = false;
                m_fullWindow?.GetPlayerContainer().Children?.Remove(this);
                Web2Helper.Instance.g_pageContainer.Children.Add(this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }
    }
}
