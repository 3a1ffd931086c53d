/*
 * Forwards left-button clicks on the jump, mute and close parts of the icon to the shared
 * SmallWindmillViewModle singleton, which decides what each click does.
 */
using SeldaNo.Advertisement.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SeldaNo.Advertisement.Module
{
    public partial class SmallWindmillIcon : UserControl
    {
        private SmallWindmillViewModle vm;


        public SmallWindmillIcon()
        {
            InitializeComponent();
            // The singleton is taken after InitializeComponent, so this control and any other view
            // holding the same instance share its state.
            vm = SmallWindmillViewModle.Instance;
        }

        private void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm.OnJumpToUrl_MouseLeftButtonDown(sender, e);
        }

        private void Mute_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm.OnMute_MouseLeftButtonDown(sender, e);
        }

        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            vm.OnClose_MouseLeftButtonDown(sender, e);
        }
    }
}
