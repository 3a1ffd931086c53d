using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// PresenterLiveAnnouncement.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLiveAnnouncement : Window
    {
        public PresenterLiveAnnouncement()
        {
            InitializeComponent();
            // Fetches the current announcement into the shared WatchVM every time this window
            // opens.
            DataContext = WatchVM.Instance();
            WatchVM.Instance().FetchLiveAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {

            // Saving goes through AnchorVM, not the WatchVM this window displays.
            AnchorVM.Instance().SaveLiveAnnouncement(content.Text);
            this.Close();
        }

        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            try
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Shows length over MaxLength, e.g. 12/50; any error is ignored so typing is
                    // never interrupted.
                    this.contextCount.Text = string.Format("{0}/{1}", this.content.Text.Length, this.content.MaxLength);
                });	
            }
            catch
            {
                
            }
        }
    }
}
