using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Zenterix.JiaoYouRoom
{
    public partial class RoomIntroduce : Window
    {
        public RoomIntroduce()
        {
            this.InitializeComponent();
            DataContext = WatchVM.Instance();
            // This loads the announcement into the shared WatchVM that the window binds to.
            WatchVM.Instance().FetchAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            // Saving goes through AnchorVM, and the window closes right after the call.
            AnchorVM.Instance().SaveAnnouncement(this.content.Text);
            this.Close();
        }

        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            // This shows length over MaxLength. For example, 12 characters with MaxLength 200
            // reads "12/200".
            this.contextCount.Text = string.Format("{0}/{1}", this.content.Text.Length, this.content.MaxLength);
        }
     }
}
