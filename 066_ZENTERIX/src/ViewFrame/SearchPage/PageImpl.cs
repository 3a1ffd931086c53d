using System.Windows;

namespace Zenterix.ViewFrame.SearchPage
{
    /// <summary>
    /// Holds no members yet; it only keeps the page's public-interface region.
    /// </summary>
    public class PageImpl
    {
        #region 范例-对外接口部分
        #endregion 范例-对外接口部分
    }
}
