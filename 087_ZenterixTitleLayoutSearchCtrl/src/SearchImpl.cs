using System.Windows.Controls;

namespace Zenterix.TitleLayout.SearchCtrl
{
    /// <summary>
    /// The entry the title layout (172 ViewLayout) calls with the grid that holds the search box.
    /// </summary>
    public static class SearchImpl
    {
        public static void CreateCtrlView(Panel parent)
        {
            parent.Children.Add(new SearchControl());
        }
    }
}
