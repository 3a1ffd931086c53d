/*
 * Failure view whose button sets the shared view model's mode back to Anchor_OK.
 */
#pragma warning disable IDE1006
using System.Windows;
using System.Windows.Controls;
using Zenterix.AnchorPage.ViewModel;

namespace Zenterix.AnchorPage.View
{
    /// <summary>
    /// FailureView.xaml 的交互逻辑
    /// </summary>
    public partial class FailureView : UserControl
    {
        public FailureView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception the mode change raises is swallowed, so a click never propagates
                // an error.
                AnchorPageVM.Instance.eAnchorMode = AnchorPageVM.AnchorMode.Anchor_OK;
            }
            catch
            {

            }
        }
    }
}
