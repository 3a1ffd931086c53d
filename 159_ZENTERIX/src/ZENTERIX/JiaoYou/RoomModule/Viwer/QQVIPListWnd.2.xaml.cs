/*
 * A window bound to the shared WatchVM that registers itself on the view model and attaches to the
 * main window when shown. After showing, it asks the view model for the list. Closing only hides
 * it, so the same instance can be shown again through ShowWnd.
 */
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
    /// <summary>
    /// QQVIPListWnd.xaml 的交互逻辑
    /// </summary>
    public partial class QQVIPListWnd : Window
    {
        public QQVIPListWnd()
        {
            DataContext = WatchVM.Instance();
            WatchVM.Instance().QQVipWnd = this;
            InitializeComponent();
        }

        public void ShowWnd()
        {
            Owner = Application.Current.MainWindow;
            this.Show();
            //请求数据
            WatchVM.Instance().reqQQVipList();
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

    }
}
