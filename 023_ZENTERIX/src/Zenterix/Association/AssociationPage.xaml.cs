/*
 * Binds this WPF page to the view model returned by AssociationViewModel.VM and mirrors the page's
 * visibility into that view model's bLoaded flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.Association
{
	public partial class AssociationPage : Page
    {
        private AssociationViewModel vm;

        public AssociationPage()
        {
            vm = AssociationViewModel.VM;
            // The data context is assigned before InitializeComponent, so XAML bindings already
            // have it when they are created.
            this.DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void Page_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // NewValue holds the new IsVisible value; its text "True" or "False" parses
                    // back to a bool, so hiding the page sets bLoaded to false. Any exception is
                    // swallowed, leaving bLoaded unchanged.
                    vm.bLoaded = bool.Parse(e.NewValue.ToString());
                }
            }
            catch (Exception) { }
        }
    }

}
