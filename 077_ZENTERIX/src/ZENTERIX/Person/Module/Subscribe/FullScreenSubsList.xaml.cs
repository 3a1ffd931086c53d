/*
 * Shows the full-screen subscription list; all its data comes through bindings to the shared
 * PersonVM instance, which is set as its DataContext.
 */
using BelvaTra.UI.Controls.VirtualizingWrapPanel;
using Zenterix.Person.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Person.Module.Subscribe
{
    /// <summary>
    /// FullScreenSubscribe.xaml 的交互逻辑
    /// </summary>
    public partial class FullScreenSubsList : UserControl
    {
        public FullScreenSubsList()
        {
            InitializeComponent();
            this.DataContext = PersonVM.Instance;
        }
    }
}
