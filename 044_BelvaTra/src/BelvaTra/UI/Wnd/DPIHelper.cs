using System;
using System.Drawing;
using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UI.Wnd
{
    /// <summary>
    /// DPI relative to the 96 DPI baseline, for example 144 DPI gives 1.5.
    /// </summary>
    public static class DPIHelper
    {
        private static double _dpiScale = 0;

        /// <summary>
        /// The scale of the monitor the visual is on; the system scale when it is not yet shown.
        /// </summary>
        public static double GetDpiFromVisual(Visual visual)
        {
            try
            {
                if (visual != null && PresentationSource.FromVisual(visual) != null)
                {
                    return VisualTreeHelper.GetDpi(visual).DpiScaleX;
                }
            }
            catch
            {
            }
            return GetDpiScale();
        }

        /// <summary>
        /// System scale, measured once; 1 while the measurement fails.
        /// </summary>
        public static double GetDpiScale()
        {
            if (_dpiScale > 0.001)
            {
                return _dpiScale;
            }
            try
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    _dpiScale = graphics.DpiX / 96.0;
                }
                return _dpiScale;
            }
            catch
            {
            }
            return 1;
        }

        public static double GetCurrentDPIScaleFactor()
        {
            return GetDpiScale();
        }

        public static double GetCurrentDPI()
        {
            return GetDpiScale() * 96.0;
        }
    }
}
