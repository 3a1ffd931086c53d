using System.Windows;

namespace Zenterix.WatchFrame.ExpressLotteryView.Loader
{
    /// <summary>
    /// What the watch frame (178) loads from Local\Zenterix.WatchFrame.ExpressLotteryView.dll; the
    /// newer containers call ExpressImpl directly. Both get the same control. Its own namespace keeps
    /// the pane's bare Impl the bus's (GamePannel takes CommImpl.Impl by using static).
    /// </summary>
    public class Impl
    {
        public static FrameworkElement CreateView()
        {
            return ExpressImpl.ExpressInstance();
        }
    }
}
