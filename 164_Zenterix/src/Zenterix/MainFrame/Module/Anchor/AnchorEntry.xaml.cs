/*
 * User control that binds to the shared AnchorVM singleton and registers itself as host for the
 * plugin page.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MainFrame.Module.Anchor
{
    /// <summary>
    /// AnchorEntry.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorEntry : UserControl
    {
        public AnchorEntry()
        {
            InitializeComponent();
            DataContext = AnchorVM.Instance;
            AnchorVM.Instance.anchorEntry = this;
        }
    }
}
