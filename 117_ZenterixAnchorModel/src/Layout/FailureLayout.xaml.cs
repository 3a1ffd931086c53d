/*
 * Shows a failure view whose button asks the shared AnchorViewModel to reload the presenter
 * module; any exception from the reload is swallowed and the view stays as it is.
 */
using Zenterix.AnchorModel.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AnchorModel.Layout
{
    /// <summary>
    /// FailureLayout.xaml 的交互逻辑
    /// </summary>
    public partial class FailureLayout : UserControl
    {

        public FailureLayout()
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
