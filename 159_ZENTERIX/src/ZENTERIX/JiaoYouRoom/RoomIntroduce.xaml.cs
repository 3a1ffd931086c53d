/*
 * Draggable window for editing the room announcement, bound to the shared WatchVM instance, which
 * fetches the current text on construction. Save hands the typed text to AnchorVM and closes, and
 * a counter shows typed length against the limit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom
{
    /// <summary>
    /// RoomIntroduce.xaml 的交互逻辑
    /// </summary>
    public partial class RoomIntroduce : Window
    {
        public RoomIntroduce()
        {
            InitializeComponent();
            DataContext = WatchVM.Instance();
            WatchVM.Instance().FetchAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance().SaveAnnouncement(content.Text);
            Close();
        }

        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            // For example, 12 characters with MaxLength 200 shows "12/200".
            contextCount.Text = string.Format("{0}/{1}", content.Text.Length, content.MaxLength);
        }
    }
}
