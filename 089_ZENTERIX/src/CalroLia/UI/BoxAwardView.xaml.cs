/*
 * Code-behind for the award panel: its acknowledge button hides the panel by setting AwardVisible
 * to false on the shared WelfareVm instance.
 */
using System.Windows.Controls;
using System.Windows;
using CalroLia.ViewModel;

namespace CalroLia.UI
{
    /// <summary>
    /// BoxAwardView.xaml 的交互逻辑
    /// </summary>
    public partial class BoxAwardView : UserControl
    {
        public BoxAwardView()
        {
            InitializeComponent();
        }

        private void KnowBtn_Clicked(object sender, RoutedEventArgs e)
        {
            WelfareVm.Instance.AwardVisible = false;
        }
    }
}
