/*
 * Code-behind for a vertical ad info card. It binds to the view model from ChatViewVM.Instance,
 * logs clicks on its button and card image under the current ad name, and passes them to that view
 * model's click callbacks.
 */
using Zenterix.ChatView.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.Advertise
{
    public partial class Info_VerticalAdv : UserControl
    {
        private ChatViewVM vm;

        public Info_VerticalAdv()
        {
            this.InitializeComponent();
            this.vm = ChatViewVM.Instance;
            this.DataContext = this.vm;
        }

        public void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击Button, sender=" + sender.ToString());

            // If no callback is assigned, the click is only logged.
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
