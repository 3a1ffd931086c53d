/*
 * View whose only button calls AnchorViewModel.Instance.ReloadPresenterModule, the same reload
 * used by NewAncholNotExistLayout. Any exception is discarded.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.AnchorModel.ViewModel;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// ReLiveLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ReLiveLayout : UserControl
    {
        public ReLiveLayout()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AnchorViewModel.Instance.ReloadPresenterModule();
            }
            catch { }
        }
    }
}
