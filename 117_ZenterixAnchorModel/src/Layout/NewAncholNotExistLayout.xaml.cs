/*
 * View whose reload button calls ReloadPresenterModule on the AnchorViewModel singleton and
 * discards any exception.
 */
using Zenterix.AnchorModel.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// NewAncholNotExistLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NewAncholNotExistLayout : UserControl
    {
        public NewAncholNotExistLayout()
        {
            InitializeComponent();
        }

        private void btnReload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ReLiveLayout's button makes this same call, so both views share one reload path.
                AnchorViewModel.Instance.ReloadPresenterModule();
            }
            catch { }
        }
    }
}
