/*
 * Hosts a control bound to the shared send-property view model, and reports mouse hover over its
 * grid through a flag on the shared property-bar view model.
 */
using Zenterix.AngleLive.Module.PropBar.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.AngleLive.Module.PropBar.Prop
{
    /// <summary>
    /// Interaction logic for AchorSelector.xaml
    /// </summary>
    public partial class AchorSelector : UserControl
    {
        public AchorSelector()
        {
            // Set before InitializeComponent so bindings in the markup resolve against this
            // instance as they load.
            this.DataContext = SendPropVm.Instance;
            InitializeComponent();
        }

        private void GridUserForSend_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                PropBarVM.Instance.bIsSendToGridHover = true;
            }
            catch { }
        }

        private void GridUserForSend_MouseLeave(object sender, MouseEventArgs e)
        {
            // Cleared on leave, pairing with the enter handler so the flag is true only while the
            // pointer is over the grid.
            PropBarVM.Instance.bIsSendToGridHover = false;
        }
    }
}
