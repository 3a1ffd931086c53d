using System;
using System.Runtime.InteropServices;

namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// The system checks the tool window makes before it picks DWM or layered transparency.
    /// </summary>
    internal static class Win32
    {
        internal static class Dwmapi
        {
            [DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
            private static extern int DwmIsCompositionEnabled(out bool enabled);

            public static bool DwmIsCompositionEnabled()
            {
                try
                {
                    return DwmIsCompositionEnabled(out bool enabled) == 0 && enabled;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static bool IsWin7()
        {
            Version v = Environment.OSVersion.Version;
            return v.Major == 6 && v.Minor == 1;
        }
    }
}
