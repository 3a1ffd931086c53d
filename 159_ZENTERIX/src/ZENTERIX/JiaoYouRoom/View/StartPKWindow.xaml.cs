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
        private bool bIsStartPk = true;

        public StartPKWindow(bool bStartPK)
        {
            DataContext = WatchVM.Instance();
            InitializeComponent();
            bIsStartPk = bStartPK;
            tbTitle.Text = bStartPK ? "团战时长" : "团战加时";
            btnPK.Content = bStartPK ? "开始团战" : "继续团战";
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // As 012's StartPKWindow: the first selected length starts the battle or adds to it, then the window closes.
        private void BtnPK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WatchVM vm = WatchVM.Instance();
                int iTime = 0;
                foreach (PKTimeItem item in vm.vPKTimeSetting)
                {
                    if (item.bIsSelected)
                    {
                        iTime = item.iPKTime;
                        break;
                    }
                }

                if (iTime <= 0)
                {
                    return;
                }

                if (bIsStartPk)
                {
                    vm.DoStartPK(iTime);
                }
                else
                {
                    vm.AddPKTime(iTime);
                }

                this.Close();
            }
            catch
            {
            }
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
