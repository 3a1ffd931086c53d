/*
 * A window that SubscribeCtrl shows on hover, bound to the shared SubscribeViewModel; clicking its
 * show control hides it until the control's timer shows it again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Zenterix.Subscribe.ViewModel;

namespace Zenterix.Subscribe.Layout
{
    public partial class SubscribePopup : Window
    {
        public SubscribePopup()
        {
            InitializeComponent();
            this.DataContext = SubscribeViewModel.Instance();
        }

        private void SubscribePopShowCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Hide();
            }
            catch
            {
            }
        }
    }
}
