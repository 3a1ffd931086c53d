using System.Windows.Controls;
using Zenterix.OrderModule.ViewModel;

namespace Zenterix.OrderModule.View
{
    /// <summary>
    /// The host list the home and lives pages show (PluginImpl's "GuruListView"); its items come
    /// from GuruListVM.
    /// </summary>
    public class GuruListView : UserControl
    {
        public GuruListView()
        {
            DataContext = GuruListVM.Instance;
            var list = new ItemsControl();
            list.SetBinding(ItemsControl.ItemsSourceProperty, "vGuruCardItems");
            Content = list;
        }
    }
}
