/*
 * Code-behind for a large QR ad control that binds to the ChatViewVM instance and logs each click
 * under the current ad name, sending button clicks to OnClickButton and image clicks to
 * OnClickMedia.
 */
using Zenterix.ChatView.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.Advertise
{
    public partial class QR_BigCtrl : UserControl
    {
        private ChatViewVM vm;

        public QR_BigCtrl()
        {
            InitializeComponent();
            this.vm = ChatViewVM.Instance;
            this.DataContext = this.vm;
        }
        public void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击Button, sender=" + sender.ToString());

            // When the callback is unset, nothing happens beyond the log line.
            this.vm.OnClickButton?.Invoke(sender, e);
        }

        public void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击卡片, sender=" + sender.ToString());

            this.vm.OnClickMedia?.Invoke(sender, e);
        }
    }
}
