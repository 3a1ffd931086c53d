/*
 * Hands out one shared TreasureBoxView. It is built on the first CreateView call and the same
 * instance is returned on every later call.
 */
using System.Windows;

namespace Zenterix.WatchFrame.TreasureBox
{
    public class Impl 
    {
        private static TreasureBoxView _treaBoxView;

        public static FrameworkElement CreateView()
        {
            return _treaBoxView ?? (_treaBoxView = new TreasureBoxView());
        }
    }
}
