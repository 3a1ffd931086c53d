/*
 * A WPF user control that takes PlayerVM.Vm as the data context for its XAML bindings.
 */
using System.Windows.Controls;

using Zenterix.PlayerModel.ViewModel;

namespace Zenterix.PlayerModel
{
    /// <summary>
    /// NotSupportJiaoyouLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NotSupportJiaoyouLayout : UserControl
    {
        public NotSupportJiaoyouLayout()
        {
            // This is set before InitializeComponent, so the XAML's bindings already have this
            // context when they are created.
            this.DataContext = PlayerVM.Vm;
            InitializeComponent();
        }
    }
}
