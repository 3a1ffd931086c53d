using System.Windows;

namespace Zenterix.WatchFrame.TVView.Loader
{
    /// <summary>
    /// What the watch frame (178) loads from Local\Zenterix.WatchFrame.TVView.dll; the newer
    /// containers call TVImpl directly. Both get the same control. Its own namespace keeps the
    /// pane's bare Impl the bus's (its windows take CommImpl.Impl by using static).
    /// </summary>
    public class Impl
    {
        public static FrameworkElement CreateView()
        {
            return TVImpl.TVInstance();
        }
    }
}
