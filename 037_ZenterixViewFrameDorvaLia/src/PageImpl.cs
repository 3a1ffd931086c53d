using System.Windows.Controls;

namespace Zenterix.ViewFrame.DorvaLia
{
    /// <summary>
    /// 对外暴鹿的接口,专门构造了 DorvaLia
    /// </summary>
    public class PageImpl
    {
        static private DorvaLia _page;

        /// <summary>
        /// Returns the same DorvaLia page on every call; it is built on first use.
        /// </summary>
        static public Page CreatePage()
        {
            if (PageImpl._page == null)
            {
                PageImpl._page = new DorvaLia();
            }
            return PageImpl._page;
        }
    }
}
