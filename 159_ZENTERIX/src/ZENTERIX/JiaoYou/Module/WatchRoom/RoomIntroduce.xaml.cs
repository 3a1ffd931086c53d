/*
 * Dialog window for the room introduction. It binds to the WatchVM singleton and fetches the
 * announcement from it on open, but Save sends the edited text through AnchorVM.SaveAnnouncement
 * before closing. The character counter works as in the live announcement dialog, without
 * exception handling.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    public partial class RoomIntroduce : Window
    {
        public RoomIntroduce()
        {
            this.InitializeComponent();
            this.DataContext = WatchVM.Instance;

            WatchVM.Instance.FetchAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.SaveAnnouncement(this.content.Text);
            this.Close();
        }

        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            // Shows e.g. "12/200" when 12 characters are typed and MaxLength is 200.
            this.contextCount.Text = String.Format("{0}/{1}", this.content.Text.Length, this.content.MaxLength);
        }
    }
}
