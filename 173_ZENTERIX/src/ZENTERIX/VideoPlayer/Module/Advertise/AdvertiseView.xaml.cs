/*
 * Binds an ad control to the shared AdvertiseViewModel singleton and sets its bMouseEnter flag
 * while the pointer hovers over it.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.VideoPlayer.Module.Advertise
{
    public partial class AdvertiseView : UserControl
    {

        public AdvertiseView()
        {
            InitializeComponent();
            // All instances share one view model, so they bind to the same state.
            this.DataContext = AdvertiseViewModel.Instance;
        }

        private void Adv_MouseEnter(object sender, MouseEventArgs e)
        {
            AdvertiseViewModel.Instance.bMouseEnter = true;
        }

        private void Adv_MouseLeave(object sender, MouseEventArgs e)
        {
            AdvertiseViewModel.Instance.bMouseEnter = false;
        }
    }
}
