/*
 * Static factories build the history UI, and each call returns a new, unshared control, page or
 * navigation frame for a host to place.
 */
using Zenterix.HistoryRecord.Controller;
using Zenterix.HistoryRecord.Layout;
using System.Windows;
using System.Windows.Controls;
namespace Zenterix.HistoryRecord
{
    public class Impl
    {
        public static FrameworkElement CreateCtrl()
        {
            return new HistoryCtrl();
        }
        public static Page CreateFrame()
        {
            // HistoryPage is a UserControl; the frame takes a Page.
            return new Page() { Content = new HistoryPage() };
        }
        /// <summary>
        /// The navigation frame is returned as its base type, like the control above.
        /// </summary>
        public static FrameworkElement CreateNavHistoryFrame()
        {
            return new NavHistoryFrame();
        }
    }
}
