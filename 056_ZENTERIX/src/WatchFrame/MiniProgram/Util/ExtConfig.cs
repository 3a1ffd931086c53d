/*
 * Supplies mini program window sizes scaled by a display ratio that is read once through Win32 GDI
 * calls. Width and Height store raw values and divide them by CurrentDpiRate on every read, and
 * Default starts with 375 by 600.
 */
using System;
using System.Runtime.InteropServices ;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class ExtConfig
    {
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);

        public static ExtConfig Default { get; set; } = new ExtConfig()
        {
            Width = 375,
            Height = 600
        };

        private int _width;
        public int Width
        {
            // With a ratio of 1.5, a stored 375 reads back as 250. The int cast truncates, so 601
            // / 1.5 = 400.67 gives 400.
            get => (int)(_width / CurrentDpiRate);
            set => _width = value;
        }

        private int _height;
        public int Height
        {
            get => (int)(_height / CurrentDpiRate);
            set => _height = value;
        }

        /// <summary>
        /// Static readonly, so the ratio is computed once during type initialization and is not
        /// refreshed if the display settings change later.
        /// </summary>
        private static readonly double CurrentDpiRate = GetDpiRate();

        private static double GetDpiRate()
        {
            try
            {
                var dc = GetDC(IntPtr.Zero);
                if (dc != IntPtr.Zero)
                {
                    var dpi = GetDeviceCaps(dc, 88);
                    if (dpi > 0)
                    {
                        ReleaseDC(IntPtr.Zero, dc);
                        // Dividing by 96, the base of 100% scaling, turns a reading of 144 into
                        // 1.5.
                        return dpi/96d;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            // An exception, a zero device context or a non-positive reading all fall back to 1.0,
            // which leaves sizes unscaled.
            return 1.0d;
        }
    }
}
