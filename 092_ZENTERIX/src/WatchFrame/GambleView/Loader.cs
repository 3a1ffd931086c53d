using System.Windows;

namespace Zenterix.WatchFrame.GambleView.Loader
{
    /// <summary>
    /// What the watch frame (178) loads from Local\Zenterix.WatchFrame.GambleView.dll; the newer
    /// containers call GambleImpl directly. Both get the same control. Its own namespace keeps the
    /// pane's bare Impl the bus's (its view models take CommImpl.Impl by using static).
    /// </summary>
    public class Impl
    {
        public static FrameworkElement CreateView()
        {
            return GambleImpl.GambleInstance();
        }
    }
}
