/*
 * Returns the current DPI scale factor from DPIHelper, unchanged.
 */
using BelvaTra.UI.Wnd;

namespace BelvaTra.WebViewProxy.Util
{
    public class DpiScale
    {
        public static double GetDpiScale()
        {
            return DPIHelper.GetCurrentDPIScaleFactor();
        }
    }
}
