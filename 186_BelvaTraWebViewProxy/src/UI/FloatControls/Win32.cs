/*
 * Computes a monitor's display scale factor (DPI divided by 96), either for a screen point or for
 * a window handle, using Win32 monitor lookups and the Shcore DPI query. Both lookups share one
 * static flag. After any exception, later calls skip the native calls and use GetDpiScale instead,
 * which itself returns 1 if its helper throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace BelvaTra.WebViewProxy.UI.FloatControls
{
    class Win32
    {
        public enum DpiType
        {
            EFFECTIVE = 0,
            ANGULAR = 1,
            RAW = 2,
        }
        [DllImport("Shcore.dll")]
        public static extern IntPtr GetDpiForMonitor(
                    [In] IntPtr hmonitor,
                    [In] DpiType dpiType,
                    out uint dpiX,
                    out uint dpiY);

        [DllImport("User32.dll")]
        public static extern IntPtr MonitorFromPoint([In] System.Drawing.Point pt, [In] uint dwFlags);

        [DllImport("User32.dll")]
        public static extern IntPtr MonitorFromWindow(
                   [In] IntPtr window,
                   [In] uint dwFlags);

        /// <summary>
        /// Set to true on the first exception and never cleared in this class, so the native path
        /// stays disabled for the rest of the process.
        /// </summary>
        private static bool bHasException = false;
        /// <summary>
        /// 获取指定点的显示器的缩放比例
        /// </summary>
        public static double GetPointDpi(System.Windows.Point point)
        {
            double iDpi = 1.0;
            try
            {
                if (!bHasException)
                {
                    // The casts truncate fractional WPF coordinates toward zero.
                    var RawPoint = new System.Drawing.Point((int)point.X, (int)point.Y);
                    // Flag 2 is MONITOR_DEFAULTTONEAREST, so a point that lies off every monitor
                    // maps to the nearest one.
                    var pHwnd = Win32.MonitorFromPoint(RawPoint, 2);

                    uint dpiX = 96, dpiY = 96;
                    var hr = GetDpiForMonitor(pHwnd, DpiType.EFFECTIVE, out dpiX, out dpiY);

                    // Only S_OK (0) is accepted. A failing HRESULT leaves the result at 1.0
                    // without falling back. For example, 144 DPI gives 144 / 96 = 1.5.
                    if (hr.ToInt32() == 0)
                    {
                        iDpi = dpiX / 96.0;
                    }
                }
                else
                {
                    iDpi = GetDpiScale();
                }
            }
            catch
            {
                bHasException = true;
                iDpi = GetDpiScale();
            }
            return iDpi;
        }

        public static double GetHwndDpi(IntPtr hwnd)
        {
            double iDpi = 1.0;
            try
            {
                if (!bHasException)
                {
                    // Uses the same nearest-monitor flag, so the result comes from the monitor
                    // that holds the window.
                    var pHwnd = Win32.MonitorFromWindow(hwnd, 2);

                    uint dpiX = 96, dpiY = 96;
                    var hr = GetDpiForMonitor(pHwnd, DpiType.EFFECTIVE, out dpiX, out dpiY);

                    if (hr.ToInt32() == 0)
                    {
                        iDpi = dpiX / 96.0;
                    }
                }
                else
                {
                    iDpi = GetDpiScale();
                }
            }
            catch
            {
                bHasException = true;
                iDpi = GetDpiScale();
            }
            return iDpi;
        }
        /// <summary>
        /// 获取当前屏幕缩放比例
        /// </summary>
        public static double GetDpiScale()
        {
            // Any exception from the helper is swallowed and 1 is returned, so callers never see a
            // throw.
            try
            {
                return BelvaTra.UI.Wnd.DPIHelper.GetCurrentDPIScaleFactor();
            }
            catch { }
            return 1;
        }

    }
}
