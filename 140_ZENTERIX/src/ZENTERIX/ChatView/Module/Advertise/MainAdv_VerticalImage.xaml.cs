/*
 * Code-behind for a vertical image ad whose view model comes from ChatViewVM.Instance. Its three
 * click handlers log each click under the current ad name, then send card and media clicks to
 * OnClickMedia and button clicks to OnClickButton.
 */
using Zenterix.ChatView.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.Advertise
{
    public partial class MainAdv_VerticalImage : UserControl
    {
        private ChatViewVM vm;

        public MainAdv_VerticalImage()
        {
            this.InitializeComponent();
            this.vm = ChatViewVM.Instance;
            this.DataContext = this.vm;
        }

        public void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it bubbling to enclosing elements, so a parent
            // handler does not react to the same click.
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击卡片, sender=" + sender.ToString());

            this.vm.OnClickMedia?.Invoke(sender, e);
        }
        public void Button_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击Button, sender=" + sender.ToString());

            this.vm.OnClickButton?.Invoke(sender, e);
        }
        public void Media_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            LogHelper.AdvLogInfo(this.vm.sMeAdvName, "点击Media, sender=" + sender.ToString());

            this.vm.OnClickMedia?.Invoke(sender, e);
        }
    }
}
