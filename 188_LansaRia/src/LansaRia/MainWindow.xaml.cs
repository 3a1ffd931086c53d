/*
 * The main WPF window initializes App.dataCenter on construction. Once its native handle exists,
 * it hooks the window procedure, publishes itself as App.mainWnd and starts hkMgr's hook process.
 * Every message reaching the window is passed as msg, wParam and lParam to whatever msgdelegate
 * currently holds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LansaRia.Func;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace LansaRia
{
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : Window
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        static extern int SetParent(IntPtr hWndChild, IntPtr hWndParent);
        [DllImport("user32.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

        [DllImport("user32.dll")]
        public static extern int GetWindowRect(IntPtr hwnd, ref RECT rc);
        /// <summary>
        /// The sequential layout of four ints matches the Win32 RECT that GetWindowRect fills by
        /// reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        public MainWindow()
        {
            InitializeComponent();
            // The window handle exists only from SourceInitialized onward, and HwndSource.FromHwnd
            // needs that handle.
            SourceInitialized += new EventHandler(HandleInitialized);
            App.dataCenter.init();
            Loaded += (s, e) =>
            {
            };
        }
        public void HandleInitialized(object o, EventArgs e)
        {
            try
            {
                HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(new HwndSourceHook(WpfHandleWinowMsg));
                App.mainWnd = this;
                App.dataCenter.hkMgr.startHookProcess();
            }
            catch { }
        }

        public delegate void MainWndMsgDelegate(int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// This is a plain field, so assigning it replaces any earlier receiver, while += combines
        /// receivers.
        /// </summary>
        public MainWndMsgDelegate msgdelegate;

        //快捷键发送过来的消息
        private const long ADD_KEY_MSG = 1025;
        private const long SUB_KEY_MSG = 1026;
        private const long KEY_STATE_MSG = 1027;
        private const long HEART_BEAT_MSG = 1028;

        /// <summary>
        /// handled is left false, so WPF still processes every message, and the returned zero is
        /// not used.
        /// </summary>
        public IntPtr WpfHandleWinowMsg(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            msgdelegate?.Invoke(msg, wParam, lParam);
            return IntPtr.Zero;
        }
    }
}
