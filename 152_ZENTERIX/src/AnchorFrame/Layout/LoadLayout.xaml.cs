/*
 * Loading view whose DataContext is the shared LoadingViewModel, assigned before
 * InitializeComponent so bindings see it when the XAML loads.
 */
using System.Windows.Controls;
using Zenterix.AnchorFrame.ViewModel;

namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// LoadLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LoadLayout : UserControl
    {
        public LoadLayout()
        {
            this.DataContext = LoadingViewModel.Instance();
            InitializeComponent();
        }
    }
}
