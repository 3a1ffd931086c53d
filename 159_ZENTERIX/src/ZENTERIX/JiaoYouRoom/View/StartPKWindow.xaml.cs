using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.View
{
    /// <summary>
    /// The team battle's length (start) or its extra time (add), chosen from WatchVM's PK time list.
    /// </summary>
    public partial class StartPKWindow : Window
    {
        public StartPKWindow(bool bStartPK)
        {
            DataContext = WatchVM.Instance();
            InitializeComponent();
            tbTitle.Text = bStartPK ? "团战时长" : "团战加时";
            btnPK.Content = bStartPK ? "开始团战" : "继续团战";
            btnPK.Command = bStartPK ? WatchVM.Instance().StartPKCmd : WatchVM.Instance().AddPKTimeCmd;
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
