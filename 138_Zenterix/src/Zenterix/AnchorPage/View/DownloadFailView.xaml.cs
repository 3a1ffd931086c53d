/*
 * Failure view whose button returns the shared view model to the Anchor_OK mode.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// DownloadFailView.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadFailView : UserControl
    {
        public DownloadFailView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Unlike FailureView's handler, this assignment is not wrapped in a try.
            AnchorPageVM.Instance.eAnchorMode = AnchorPageVM.AnchorMode.Anchor_OK;
        }
    }
}
