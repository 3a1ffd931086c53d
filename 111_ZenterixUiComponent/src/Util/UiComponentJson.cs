/*
 * DpiScale queries the desktop device context through Win32, and UiComponentJson.Settings returns
 * whatever UiComponentJsonSettingsStrategy.Default currently holds, so replacing Default changes
 * serialization for every later caller.
 */
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Zenterix.UiComponent.Util
{
    internal class DpiScale
    {
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(System.IntPtr hDc, int nIndex);

        [DllImport("user32.dll")]
        private static extern System.IntPtr GetDC(System.IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(System.IntPtr hWnd, System.IntPtr hDc);

        public static double GetDpiScale()
        {
            // A zero handle asks for the whole screen's device context; if none is returned the
            // scale falls back to 1.0.
            var deskTopHDc = GetDC(System.IntPtr.Zero);
            if (deskTopHDc == System.IntPtr.Zero)
            {
                return 1.0;
            }
            int availableDpi = GetDeviceCaps(deskTopHDc, 88);
            ReleaseDC(System.IntPtr.Zero, deskTopHDc);
            // The reading is divided by 96, so 144 gives 1.5.
            return availableDpi / 96.0;
        }
    }

    internal class UiComponentJsonSettingsStrategy
    {
        public static JsonSerializerSettings Default { get; set; } = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            StringEscapeHandling = StringEscapeHandling.EscapeHtml,
        };
    }

    internal class UiComponentJson
    {
        public static JsonSerializerSettings Settings
        {
            get
            {
                return UiComponentJsonSettingsStrategy.Default;
            }
        }
    }
}
