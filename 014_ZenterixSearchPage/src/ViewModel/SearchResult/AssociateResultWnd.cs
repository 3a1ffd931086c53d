using System.Windows.Controls;
using System.Windows.Data;

namespace Zenterix.SearchPage.ViewModel.SearchResult
{
    /// <summary>
    /// The list of associated words under the title bar's search box; SearchCtrl sets its
    /// DataContext to SearchCtrlVm and moves the selection with the arrow keys.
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
