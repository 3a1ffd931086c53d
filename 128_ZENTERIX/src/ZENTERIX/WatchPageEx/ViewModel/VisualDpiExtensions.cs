using System.Windows.Media;
using BelvaTra.UI.Wnd;

namespace Zenterix.WatchPageEx.ViewModel
{
    internal static class VisualDpiExtensions
    {
        /// <summary>The scale of the monitor the visual is shown on (1 at 96 DPI).</summary>
        public static double GetDpiFromVisual(this Visual visual)
        {
            return DPIHelper.GetDpiFromVisual(visual);
        }
    }
}
