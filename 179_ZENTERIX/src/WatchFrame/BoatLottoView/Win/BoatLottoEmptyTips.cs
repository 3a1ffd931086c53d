using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenterix.WatchFrame.BoatLottoView.ViewModel;

namespace Zenterix.WatchFrame.BoatLottoView.Win
{
    /// <summary>
    /// Asked when the user has no ticket left: sends the gift that buys tickets (sEmptyInfo names it).
    /// </summary>
    public class BoatLottoEmptyTips : Window
    {
        public BoatLottoEmptyTips()
        {
            BoatLottoViewModel vm = BoatLottoViewModel.Instance();
            DataContext = vm;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            TextBlock text = new TextBlock();
            text.SetBinding(TextBlock.TextProperty, new Binding("sEmptyInfo"));
            Button ok = new Button() { Content = "确定" };
            ok.Click += (s, e) =>
            {
                vm.reqQuickSendGift(vm.iSendGiftId, vm.iSendNum);
                Close();
            };
            Button cancel = new Button() { Content = "取消" };
            cancel.Click += (s, e) => Close();

            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel();
            panel.Children.Add(text);
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
