/*
 * Gives a borderless WPF window the behaviour that a native title bar and frame would provide.
 * Once the window's handle exists, a message hook answers WM_GETMINMAXINFO so that a maximized
 * window fills only the monitor's work area. It also answers WM_NCHITTEST so that points near the
 * edges and corners report resize zones. Both answers convert between device pixels and WPF units
 * through the shared static dDpiScale. A left-button handler turns clicks on background elements
 * into a window drag, and every handler swallows exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;
using System.Runtime.InteropServices;

namespace Zenterix.Association
{
    public class NoTitleWindowBase : System.Windows.Window
    {
        /// <summary>
        /// Shared by every instance. The hit test divides pixels by it and the min/max handler
        /// multiplies units by it, so a value of 1.5 matches 150% scaling.
        /// </summary>
        public static double dDpiScale;
        /// <summary>
        /// Reused on each hit test to hold the cursor position after conversion to WPF units.
        /// </summary>
        private Point mousePoint;
        /// <summary>
        /// Edge band widths in WPF units. Corners are tested first, so a point within 15 of two
        /// edges resizes diagonally.
        /// </summary>
        readonly int customBorderThickness = 15;
        readonly int cornerWidth = 15;
        public NoTitleWindowBase():base()
        {
            try
            {
                // The window handle does not exist yet in the constructor, so the hook is
                // installed later, when SourceInitialized fires.
                this.SourceInitialized += NoTitleWindow_SourceInitialized;
            }
            catch (System.Exception)
            {
            }
        }

        private void NoTitleWindow_SourceInitialized(object sender, System.EventArgs e)
        {
            //设置最大化窗口不遮挡任务栏
            try
            {
                var source = HwndSource.FromHwnd(
                    new WindowInteropHelper(this).Handle);
                if (source != null)
                {
                    // From here on, every window message passes through WndProc before WPF handles
                    // it.
                    source.AddHook(WndProc);
                }
            }
            catch (System.Exception)
            {
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                switch (msg)
                {
                    case 0x0024:/* WM_GETMINMAXINFO */
                        WmGetMinMaxInfo(hwnd, lParam);
                        // Marking the message handled makes the hook return zero for
                        // WM_GETMINMAXINFO, so Windows uses the structure as rewritten.
                        handled = true;
                        break;
                    case 0x0084:/* WM_NCHITTEST */
                        // The helper decides both the zone and whether the message counts as
                        // handled.
                        return WmNCHitTest(lParam, ref handled);
                }
                return IntPtr.Zero;
            }
            catch (System.Exception)
            {
                return IntPtr.Zero;
            }
        }

        private IntPtr WmNCHitTest(IntPtr lParam, ref bool handled)
        {
            try
            {
                if (WindowState == WindowState.Maximized)  
                {
                    return IntPtr.Zero;  //最大化 直接返回
                }

                // lParam packs the screen X in its low word and the Y in its high word as signed
                // 16-bit values. The short cast keeps negative coordinates on monitors left of or
                // above the primary one, so a low word of 0xFF9C gives -100. Dividing by the scale
                // brings pixels into the units of Left and Top, so 300 at a scale of 1.5 gives
                // 200.
                mousePoint.X = unchecked((short)(lParam.ToInt64() & 0xFFFF)) / dDpiScale;
                mousePoint.Y = unchecked((short)(lParam.ToInt64() >> 16)) / dDpiScale;


                // This is set before the tests so that every zone return counts as handled. It is
                // reset below only when no zone matches, which leaves the default hit test to
                // Windows.
                handled = true;
                // Example: with Left 190 and Top 95, a point at (200, 100) lies within 15 on both
                // axes, so the top-left corner wins before any single-edge test runs.
                if (Math.Abs(mousePoint.Y - this.Top) <= cornerWidth &&
                    Math.Abs(mousePoint.X - this.Left) <= cornerWidth)  //左上角
                    return (IntPtr)13; //HTTOPLEFT

                if (Math.Abs(((this.ActualHeight + this.Top) - mousePoint.Y)) <= cornerWidth &&
                    Math.Abs(mousePoint.X - this.Left) <= cornerWidth) //左下角
                {
                    return (IntPtr)16; //HTBOTTOMLEFT
                }


                if (Math.Abs(mousePoint.Y - this.Top) <= cornerWidth &&
                    Math.Abs((this.ActualWidth + this.Left) - mousePoint.X) <= cornerWidth)   //右上角
                {
                    return (IntPtr)14; //HTTOPRIGHT
                }

                if (Math.Abs((this.ActualWidth + this.Left) - mousePoint.X) <= cornerWidth &&
                    Math.Abs((this.ActualHeight + this.Top) - mousePoint.Y) <= cornerWidth)   //右下角
                {
                    return (IntPtr)17; //HTBOTTOMRIGHT
                }

                // Edges are reached only after all four corner tests fail, so this order decides
                // which zone a point near two edges gets.
                if (Math.Abs(mousePoint.X - this.Left) <= customBorderThickness)
                    return (IntPtr)10; //LEFT

                if (Math.Abs((this.ActualWidth + this.Left) - mousePoint.X) <= customBorderThickness)
                    return (IntPtr)11; //RIGHT

                if (Math.Abs(mousePoint.Y - this.Top) <= customBorderThickness)
                    return (IntPtr)12; //TOP

                if (Math.Abs((this.ActualHeight + this.Top) - mousePoint.Y) <= customBorderThickness)
                    return (IntPtr)15; //BOTTOM

               

                handled = false;
                return IntPtr.Zero;
            }
            catch (System.Exception)
            {

            }

            return IntPtr.Zero;
        }

        void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)//最大化窗口 始 避免遮挡任务栏
        {
            try
            {
                Win32.MINMAXINFO mmi = (Win32.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(Win32.MINMAXINFO));
                var wih = new WindowInteropHelper(this);
                IntPtr monitor = Win32.MonitorFromWindow(wih.Handle, 2 /* MONITOR_DEFAULTTONEAREST */);

                Win32.MONITORINFOEX monitorInfo = new Win32.MONITORINFOEX();
                monitorInfo.cbSize = Marshal.SizeOf(monitorInfo);
                Win32.GetMonitorInfo(new HandleRef(this, monitor), monitorInfo);
                HwndSource source = HwndSource.FromHwnd(wih.Handle);
                if (source != null && source.CompositionTarget != null)
                {
                   
                    // TransformFromDevice turns device pixels into WPF units, and the result is
                    // multiplied back by dDpiScale. With both at 1.5, a 1920 by 1040 work area
                    // becomes 1280 by 693.3 and then 1920 by 1040 pixels again.
                    Matrix matrix = source.CompositionTarget.TransformFromDevice;
                    Win32.RECT rc = monitorInfo.rcWork;
                    Point maxSize = matrix.Transform(new Point(rc.Right - rc.Left, rc.Bottom - rc.Top));

                    Point minSize = matrix.Transform(new Point(this.MinWidth, this.MinHeight));

                    mmi.ptMaxSize.x = (int)(maxSize.X * NoTitleWindowBase.dDpiScale);
                    mmi.ptMaxSize.y = (int)(maxSize.Y * NoTitleWindowBase.dDpiScale);

                    // The maximize position is relative to the monitor, so the work area's offset
                    // from the monitor origin puts the window at the work area's top-left corner.
                    mmi.ptMaxPosition.x = rc.Left - monitorInfo.rcMonitor.Left;
                    mmi.ptMaxPosition.y = rc.Top - monitorInfo.rcMonitor.Top;

                    // The minimum track size is in pixels, so a MinWidth of 400 at a scale of 1.5
                    // becomes 600.
                    mmi.ptMinTrackSize.x = (int)(this.MinWidth * NoTitleWindowBase.dDpiScale);
                    mmi.ptMinTrackSize.y = (int)(this.MinHeight * NoTitleWindowBase.dDpiScale);

                    // Copying the structure back into lParam is what hands the new sizes to
                    // Windows; changing the local copy alone has no effect.
                    Marshal.StructureToPtr(mmi, lParam, true);

                }

            }
            catch (System.Exception)
            {
            }
        }//最大化 始 

        private void NoTitleWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only presses that originate on a background Grid, a Border or the window itself
                // start a move, so buttons and other controls keep their own clicks.
                if (e.OriginalSource is Grid || e.OriginalSource is Border || e.OriginalSource is Window)
                {
                    WindowInteropHelper helper = new WindowInteropHelper(this);
                    if (helper != null )
                    {
                        IntPtr handle = helper.Handle;

                        // 0xA1 is WM_NCLBUTTONDOWN and 2 is HTCAPTION, so Windows treats the press
                        // as a click on a title bar and starts dragging the window.
                        Win32.SendMessage(helper.Handle, 0xa1, (int)0x0002, 0);//No Delay
                    }                    
                }
            }
            catch (System.Exception)
            {
            }
        }

       

    }
}
