using System.Windows;

namespace Zenterix.ViewFrame.SearchPage
{
    /// <summary>
    /// Entry that 076's ViewPage finds by name in Local\Zenterix.ViewFrame.SearchPage.dll.
    /// </summary>
    public class PageImpl
    {
        #region 范例-对外接口部分
        // SearchPage is a UserControl; the frame takes a Page.
        public static System.Windows.Controls.Page CreatePage()
        {
            return new System.Windows.Controls.Page() { Content = new SearchPage() };
        }
        #endregion 范例-对外接口部分
    }
}
