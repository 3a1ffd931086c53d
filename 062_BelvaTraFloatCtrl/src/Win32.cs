/*
 * Reads display DPI as a ratio to 96 through the Windows monitor APIs, and falls back to the UI
 * library's DpiScale when those calls throw. GetPointDpi and GetHwndDpi find a monitor by point or
 * by window handle, taking the nearest one, and query its effective DPI. A shared flag switches
 * both to the fallback for the rest of the process after the first exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using BelvaTra.UILibrary.Util;
using DpiScale = BelvaTra.UILibrary.Util.DpiScale;

namespace BelvaTra.FloatCtrl
{
    class Win32
    {
        /// <summary>
        /// Returns an HRESULT in an IntPtr; zero (S_OK) means dpiX and dpiY were filled.
        /// </summary>
        [DllImport("Shcore.dll")]
        public static extern IntPtr GetDpiForMonitor([In] IntPtr hmonitor, [In] DpiType dpiType, out uint dpiX, out uint dpiY);

        /// <summary>
        /// Values follow the MONITOR_DPI_TYPE constants; only EFFECTIVE is used here.
        /// </summary>
        public enum DpiType
        {
            EFFECTIVE = 0,
            ANGULAR = 1,
            RAW = 2,
        }

        /// <summary>
        /// Shared by both lookups. Once any exception sets it, for example when Shcore.dll cannot
        /// be loaded, neither lookup tries the monitor APIs again.
        /// </summary>
        static bool bHasException = false;
        /// <summary>
        /// Returns the effective DPI of the monitor nearest the point divided by 96, so 144 DPI gives
        /// 1.5.
        /// </summary>
        public static double GetPointDpi(Point point)
        {
            // Stays 1.0 (96 DPI) if GetDpiForMonitor returns a nonzero result, so callers then get
            // a ratio near 1.
            double dDpiScale = 1.0;
            try
            {
                if (bHasException == false)
                {
                    // The WPF point is truncated to integer screen coordinates.
                    IntPtr hMonitor = MonitorFromPoint(new System.Drawing.Point((int)point.X, (int)point.Y), /*MONITOR_DEFAULTTONEAREST*/2);
                    uint dpiX = 96, dpiY = 96;
                    if (GetDpiForMonitor(hMonitor, DpiType.EFFECTIVE, out dpiX, out dpiY).ToInt32() == 0)
                    {
                        dDpiScale = dpiX / 96.0;
                    }
                }
                else
                {
                    dDpiScale = GetDpiScale();
                }
            }
            catch
            {
                bHasException = true;
                dDpiScale = GetDpiScale();
            }
            return dDpiScale;
        }
        /// <summary>
        /// Same as GetPointDpi but finds the monitor from a window handle. 144 DPI gives 1.5, and a
        /// nonzero HRESULT leaves 1.0.
        /// </summary>
        public static double GetHwndDpi(IntPtr hwnd)
        {
            double dDpiScale = 1.0;
            try
            {
                if (bHasException == false)
                {
                    IntPtr hMonitor = MonitorFromWindow(hwnd, /*MONITOR_DEFAULTTONEAREST*/2);
                    uint dpiX = 96, dpiY = 96;
                    if (GetDpiForMonitor(hMonitor, DpiType.EFFECTIVE, out dpiX, out dpiY).ToInt32() == 0)
                    {
                        dDpiScale = dpiX / 96.0;
                    }
                }
                else
                {
                    dDpiScale = GetDpiScale();
                }
            }
            catch
            {
                bHasException = true;
                dDpiScale = GetDpiScale();
            }
            return dDpiScale;

        }

        /// <summary>
        /// Returns 1.0 if DpiScale.GetDpiScale throws.
        /// </summary>
        public static double GetDpiScale()
        {
            try
            {
                return DpiScale.GetDpiScale();
            }
            catch
            {

            }

            return 1.0;
        }

        [DllImport("User32.dll")]
        public static extern IntPtr MonitorFromPoint([In] System.Drawing.Point pt, [In] uint dwFlags);

        [DllImport("User32.dll")]
        public static extern IntPtr MonitorFromWindow([In] IntPtr window, [In] uint dwFlags);


    }
}
