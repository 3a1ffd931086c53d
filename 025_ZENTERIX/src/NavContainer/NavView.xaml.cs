/*
 * Control that uses the shared NavViewModel as its data context, gives the model the home radio
 * button once the control has loaded, and lets callers show or hide the expand-bar buttons.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Zenterix.NavContainer.ViewModel;
using ZENTERIX;

namespace Zenterix.NavContainer
{
    public partial class NavView : UserControl
    {
        private NavViewModel vm = null;

        public NavView()
        {
            this.vm = NavViewModel.Instance();
            this.DataContext = vm;
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                vm.Init(this.NavHomeRadionBtn);
            };
        }
        public void SpecialHandleExpandBar( bool bShow )
        {
            try
            {
                vm.bBtnLayoutVisible = bShow;
                // Hiding the buttons while the nav panel is also not visible runs the
                // expand/shrink command with the argument "0".
                if( !bShow && !vm.bNavVisible)
                {
                    vm.ExpandAndShrinkCommand.Execute("0");
                }
            }catch{}
        }
    }
}
