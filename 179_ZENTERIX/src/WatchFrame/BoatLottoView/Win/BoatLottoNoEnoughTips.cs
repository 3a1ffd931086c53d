using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zenterix.WatchFrame.BoatLottoView.ViewModel;

namespace Zenterix.WatchFrame.BoatLottoView.Win
{
    /// <summary>
    /// Shows the server's answer when a ticket purchase is refused (sTipsContent).
    /// </summary>
    public class BoatLottoNoEnoughTips : Window
    {
        public BoatLottoNoEnoughTips()
        {
            DataContext = BoatLottoViewModel.Instance();
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            TextBlock text = new TextBlock();
            text.SetBinding(TextBlock.TextProperty, new Binding("sTipsContent"));
            Button ok = new Button() { Content = "确定" };
            ok.Click += (s, e) => Close();

            StackPanel panel = new StackPanel();
            panel.Children.Add(text);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
