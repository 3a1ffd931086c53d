using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.ViewModel;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// The anchor's room introduction: loaded through WatchVM, saved through AnchorVM.
    /// </summary>
    public partial class RoomIntroduce : Window
    {
        public RoomIntroduce()
        {
            this.InitializeComponent();
            this.DataContext = WatchVM.Instance();

            WatchVM.Instance().FetchAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().SaveAnnouncement(this.content.Text);
            this.Close();
        }

        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            this.contextCount.Text = String.Format("{0}/{1}", this.content.Text.Length, this.content.MaxLength);
        }
    }
}
