/*
 * Shows the full-screen subscription button bound to the shared PersonVM, and its mouse handler
 * asks that view model to refresh the subscription list.
 */
using Zenterix.Person.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Person.Module.Subscribe
{
    /// <summary>
    /// FullScreenBtn.xaml 的交互逻辑
    /// </summary>
    public partial class FullScreenSubsBtn : UserControl
    {
        public FullScreenSubsBtn()
        {
            InitializeComponent();
            this.DataContext = PersonVM.Instance;
        }
        private void OnClickSubscribeList(object sender, MouseButtonEventArgs e)
        {
            PersonVM.Instance.CheckUpdateSubscribe();
        }
    }
}
