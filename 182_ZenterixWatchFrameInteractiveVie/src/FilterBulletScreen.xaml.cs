/*
 * Opens the keyword-shield window from a button and places it above this control, aligned to the
 * main window's right edge. The click handler reports a click event over the message bus, sends
 * users who are not logged in to the login window, and otherwise creates and positions a
 * FilterBulletScreenWnd. GetDPI uses the native imports to get the screen scale, so that a pixel
 * position can be turned into WPF units.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// FilterBulletScreen.xaml 的交互逻辑
    /// </summary>
    public partial class FilterBulletScreen : UserControl
    {
        private FilterBulletScreenWnd filterWnd;
        
        public FilterBulletScreen()
        {
            InitializeComponent();
        }

        private void FilterBulletScreen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The click is reported before the login check, so it is posted even when the user
                // is sent to the login window.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent()
                {
                    sEventKey = "Audience/LiveRoom/KeywordShield",
                });

                if (!global::MsgBus.CenterInfo.Instance().bLogined)
                {
                    global::MsgBus.CenterInfo.Instance().ShowLoginWnd();
                    return;
                }
                // A new window is built only when there is none yet or the previous one is no
                // longer visible, so a click while it is showing does nothing.
                if (filterWnd == null || filterWnd.IsVisible == false)
                {
                    filterWnd = new FilterBulletScreenWnd();
                    filterWnd.Owner = Application.Current.MainWindow;
                    System.Windows.Point point = this.PointToScreen(new System.Windows.Point(0, 0));
                    double dpi = GetDPI();
                    //InteractiveView SafeArea_General_SafeZoneRight + 弹窗距右边 = 11
                    filterWnd.Left = filterWnd.Owner.Left + filterWnd.Owner.ActualWidth - 11 - filterWnd.Width;
                    // PointToScreen gives physical pixels, so Y is divided by the scale to get WPF
                    // units, and subtracting the height puts the window's bottom edge on this
                    // control's top; for example, Y 900 at scale 1.5 gives 600, and a height of
                    // 300 gives Top 300.
                    filterWnd.Top = point.Y / dpi - filterWnd.Height;
                    filterWnd.Show();
                }
            }
            catch 
            {
            }
        }
        
        /// <summary>
        /// Reads the screen's device context and returns its value relative to 96; for example, 144
        /// gives 1.5.
        /// </summary>
        private double GetDPI()
        {
            try
            {
                IntPtr hDc = GetDC(IntPtr.Zero);
                if (hDc != IntPtr.Zero)
                {
                    int temp = GetDeviceCaps(hDc, 88);
                    ReleaseDC(IntPtr.Zero, hDc);
                    return temp / 96.0;
                }
            }
            catch (Exception)
            {

            }
        
            // Returns 1.0 when no device context is obtained or a native call throws, so
            // positioning then treats pixels as WPF units.
            return 1.0;
        }

        /// <summary>
        /// 获取设备参数，如 DPI 值
        /// 
        /// 一个逻辑英寸 = DPI的像素
        /// 
        /// 注意！！！
        /// DIP的一个像素 和 物理的一个像素 可能无法吻合
        /// </summary>
        /// <param name="hDc"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImportAttribute("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        /// <summary>
        /// 获取指定窗口的设备上下文环境，可以在此设备上下文环境中进行绘图操作。
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// 释放设备上下文环境（DC）供其他应用程序使用。
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="hDc"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
    }
}
