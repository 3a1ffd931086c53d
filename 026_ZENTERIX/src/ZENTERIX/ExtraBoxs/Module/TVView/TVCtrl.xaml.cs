/*
 * User control bound to the TVViewModel singleton whose text area forwards a left click to the
 * view model's icon click command.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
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

        private void GridText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click runs the command directly and passes a new empty object as its parameter.
            TVViewModel.Instance().TVIconClickCmd.Execute(new object());
        }
    }
}
