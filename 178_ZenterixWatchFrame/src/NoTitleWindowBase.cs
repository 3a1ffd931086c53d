/*
 * Base for borderless windows that gives them resizing, maximizing and dragging through Win32
 * messages. A static constructor reads the screen DPI once, and each window hooks its message
 * procedure once its handle exists. WM_NCHITTEST turns a 3-unit band along the edges into resize
 * zones, and WM_GETMINMAXINFO bounds maximizing to the work area or the whole monitor. Background
 * left clicks start a caption drag. fullModeWork and noNcCaption let subclasses switch the
 * maximize area and turn the drag off.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchFrame
{
    public class NoTitleWindowBase : Window
    {
        /// <summary>
        /// Horizontal DPI divided by 96, shared by every window: 144 DPI gives 1.5. It stays 1.0
        /// when no screen DC is returned or the query throws.
        /// </summary>
        public static double dDpiScale;
        protected readonly int customBorderThickness = 3;
        protected readonly int cornerWidth = 3;

        
        static NoTitleWindowBase()
        {
            dDpiScale = 1.0;
            try
            {
                IntPtr hDC = Win32.GetDC(IntPtr.Zero);
                if (hDC != IntPtr.Zero)
                {
                    int dpiX = Win32.GetDeviceCaps(hDC, Win32.LOGPIXELSX);
                    Win32.ReleaseDC(IntPtr.Zero, hDC);
                    dDpiScale = dpiX / 96.0;
                }
            }
            catch (System.Exception)
            {
            	
            }
        }

        public NoTitleWindowBase()
        {
            try
            {
                // The message hook needs the HwndSource, which exists only from SourceInitialized
                // on.
                SourceInitialized += new EventHandler(NoTitleWindow_SourceInitialized);
                this.MouseLeftButtonDown += NoTitleWindow_MouseLeftButtonDown;
            }
            catch
            {
            }
        }

        void NoTitleWindow_SourceInitialized(object sender, EventArgs e)
        {
            try
            {
                var wi = PresentationSource.FromVisual(this) as HwndSource;
                if (wi != null)
                {
                    wi.AddHook(WndProc);
                }
            }
            catch
            {
            }
        }

        public bool fullModeWork = true;

        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                switch (msg)
                {
                    case Win32.WM_GETMINMAXINFO:
                        WmGetMinMaxInfo(hwnd, lParam);
                        // Marked handled so WPF does no further processing and Windows takes the
                        // altered structure; zero is the expected reply.
                        handled = true;
                        break;
                    case Win32.WM_NCHITTEST:
                        return WmNCHitTest(lParam, ref handled);
                }
                return IntPtr.Zero;
            }
            catch
            {
                return IntPtr.Zero;
            }
        }

        private Point mousePoint;

        public bool noNcCaption;

        IntPtr WmNCHitTest(IntPtr lParam, ref bool handled)
        {

            try
            {
                if (this.WindowState == System.Windows.WindowState.Maximized)
                {
                    // A maximized window gets no resize zones; handled stays false, so Windows
                    // does its own hit testing.
                    return IntPtr.Zero;
                }

                // lParam carries screen x in its low 16 bits and y in the next 16. Each is signed,
                // so positions on monitors left of or above the primary stay negative. Dividing by
                // dDpiScale brings device pixels into the units of Left and Top: at 1.5, x = 600
                // becomes 400.
                mousePoint.X = unchecked((Int16)(lParam.ToInt64() & 0xFFFF)) / dDpiScale;
                mousePoint.Y = unchecked((Int16)(lParam.ToInt64() >> 16)) / dDpiScale;

                handled = true;
                // Corners are tested first so they win over edges. Example: with Left 100 and Top
                // 50, a point at (102, 52) is within 3 of both and gets HTTOPLEFT.
                if (Math.Abs(mousePoint.Y - this.Top) <= cornerWidth && Math.Abs(mousePoint.X - this.Left) <= cornerWidth)
                {
                    return new IntPtr(Win32.HTTOPLEFT);
                }

                if (Math.Abs(this.ActualHeight + this.Top - mousePoint.Y) <= cornerWidth && Math.Abs((mousePoint.X - this.Left)) <= cornerWidth)
                {
                    return new IntPtr(Win32.HTBOTTOMLEFT);
                }

                if (Math.Abs(mousePoint.Y - this.Top) <= cornerWidth && Math.Abs(this.ActualWidth + this.Left - mousePoint.X) <= cornerWidth)
                {
                    return new IntPtr(Win32.HTTOPRIGHT);
                }

                if (Math.Abs((this.ActualWidth + this.Left) - mousePoint.X) <= cornerWidth && Math.Abs((this.ActualHeight + this.Top) - mousePoint.Y) <= cornerWidth)
                {
                    return new IntPtr(Win32.HTBOTTOMRIGHT);
                }

                if (Math.Abs(mousePoint.X - this.Left) <= customBorderThickness)
                {
                    return new IntPtr(Win32.HTLEFT);
                }

                if (Math.Abs(this.ActualWidth + this.Left - mousePoint.X) <= customBorderThickness)
                {
                    return new IntPtr(Win32.HTRIGHT);
                }

                if (Math.Abs(mousePoint.Y - this.Top) <= customBorderThickness)
                {
                    return new IntPtr(Win32.HTTOP);
                }

                if (Math.Abs(this.ActualHeight + this.Top - mousePoint.Y) <= customBorderThickness)
                {
                    return new IntPtr(Win32.HTBOTTOM);
                }

                // When noNcCaption is set, the rest of the window reports client area as handled;
                // otherwise Windows decides.
                if (noNcCaption)
                {
                    return new IntPtr(Win32.HTCLIENT);
                }

                handled = false;

                return IntPtr.Zero;
            }
            catch
            {
            }
            return IntPtr.Zero;
        }

        void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            try
            {
                Win32.MINMAXINFO mmi = (Win32.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(Win32.MINMAXINFO));

                WindowInteropHelper wih = new WindowInteropHelper(this);
                IntPtr hMonitor = Win32.MonitorFromWindow(wih.Handle, Win32.MONITOR_DEFAULTTONEAREST);
                Win32.MONITORINFOEX monitorInfo = new Win32.MONITORINFOEX();

                // GetMonitorInfo requires cbSize to be set to the structure's size first.
                monitorInfo.cbSize = Marshal.SizeOf(monitorInfo);

                Win32.GetMonitorInfo(new HandleRef(this, hMonitor), monitorInfo);

                var hs = HwndSource.FromHwnd(wih.Handle);
                if (hs == null) return;
                if (hs.CompositionTarget == null) return;

                var dpiM = hs.CompositionTarget.TransformFromDevice;
                Win32.RECT wa = fullModeWork ? monitorInfo.rcWork : monitorInfo.rcMonitor;
                // TransformFromDevice turns device pixels into WPF units, and multiplying by
                // dDpiScale turns them back. With both scales at 1.5, a 2880-pixel-wide work area
                // becomes 1920 and then 2880 again.
                var waW = dpiM.Transform(new Point(wa.Right - wa.Left, wa.Bottom - wa.Top));
                var minSize = dpiM.Transform(new Point(this.MinWidth, this.MinHeight));

                mmi.ptMaxSize.x = (Int32)(waW.X * dDpiScale);
                mmi.ptMaxSize.y = (Int32)(waW.Y * dDpiScale);
                // The maximized position is relative to the monitor, so the work area's offset
                // from the monitor origin puts the window at its top-left corner.
                mmi.ptMaxPosition.x = wa.Left - monitorInfo.rcMonitor.Left;
                mmi.ptMaxPosition.y = wa.Top - monitorInfo.rcMonitor.Top;
                // MinWidth and MinHeight are in WPF units, so scaling gives device pixels:
                // MinWidth 400 at 1.5 becomes 600.
                mmi.ptMinTrackSize.x = (Int32)(this.MinWidth * dDpiScale);
                mmi.ptMinTrackSize.y = (Int32)(this.MinHeight * dDpiScale);

                Marshal.StructureToPtr(mmi, lParam, true);
            }
            catch
            { 
            }
        }

        private void NoTitleWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only clicks whose original source is a Grid, Border or Window start a drag;
                // clicks on other element types are left alone.
                if (e.OriginalSource is Grid ||
                    e.OriginalSource is Border ||
                    e.OriginalSource is Window)
                {
                    var wih = new WindowInteropHelper(this);
                    if (wih != null)
                    {
                        var hdl = wih.Handle;
                        if (!noNcCaption)
                        {
                            // WM_NCLBUTTONDOWN with hit-test code 0x0002, HTCAPTION, makes Windows
                            // run its usual title-bar drag on this window.
                            Win32.SendMessage(wih.Handle, Win32.WM_NCLBUTTONDOWN, 0x0002, 0);
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
