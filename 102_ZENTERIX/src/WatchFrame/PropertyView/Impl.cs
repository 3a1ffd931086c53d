using System.Windows;

namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// What the watch frame (178) loads from Local\Zenterix.WatchFrame.PropertyView.dll; the newer
    /// containers call PropImpl directly. Both get the same panel.
    /// </summary>
    public class Impl
    {
        public static FrameworkElement CreateView()
        {
            return PropImpl.PropInstance();
        }
    }
}
