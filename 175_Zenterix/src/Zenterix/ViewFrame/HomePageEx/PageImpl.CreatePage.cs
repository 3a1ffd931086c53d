/*
 * Hands out one lazily created static HomePageEx, so every CreatePage call after the first returns
 * that same page.
 */
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using System.Windows.Controls;

using Zenterix.MessageBus.CmdPage;

namespace Zenterix.ViewFrame.HomePageEx
{
    public partial class PageImpl
    {
        static HomePageEx _page  = null;
		public static Page CreatePage()
        {
            if(null==_page)
            {
                _page = new HomePageEx();
            }
            return _page;
        }
    }
}
