using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.TitleLayout.SearchCtrl
{
    /// <summary>
    /// The suggestions under the search box; it takes SearchViewModel from the box, and the box
    /// moves the selection with the arrow keys.
    /// </summary>
    public class AssociateResultWnd : UserControl
    {
        public ListBox associateView = new ListBox();

        public AssociateResultWnd()
        {
            associateView.DisplayMemberPath = "text";
            associateView.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("AssociateWordWithColor"));
            Content = associateView;
        }
    }
}
