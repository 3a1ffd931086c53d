/*
 * Creates the lives page on first call and returns that same LivesPage on every later call.
 */
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.ViewFrame.LivesPage
{
    public class PageImpl
    {
        private static LivesPage _page = null;
        public static Page CreatePage()
        {
            if (_page == null)
            {
                _page = new LivesPage();
            }
            return _page;
        }
    }
    
}
