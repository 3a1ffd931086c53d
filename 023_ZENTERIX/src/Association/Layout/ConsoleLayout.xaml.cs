/*
 * On load, gives its listLayout child to the AssociationViewModel found in DataContext through
 * assoListLayout, so the view model holds that list control. Nothing happens if DataContext is
 * another type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// ConsoleLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ConsoleLayout : UserControl
    {
        public ConsoleLayout()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.assoListLayout = listLayout;
                }
            }
            catch (Exception ex)
            {}
        }
    }
}
