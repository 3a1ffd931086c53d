/*
 * Entry control bound to the shared view model. Its button runs the view model's TVIconClickCmd
 * with a new empty object as the parameter.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;

namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    /// <summary>
    /// TVCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class TVCtrl : UserControl
    {
        public TVCtrl()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            TVViewModel.Instance().TVIconClickCmd.Execute(new object());
        }
    }
}
