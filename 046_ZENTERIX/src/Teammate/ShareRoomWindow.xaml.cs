/*
 * Shows a shareable text built from a room id and copies it to the clipboard on request. The
 * window can be dragged by its grid.
 */
using Zenterix.Teammate;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Interaction logic for ShareRoomWindow.xaml
    /// </summary>
    public partial class ShareRoomWindow : Window
    {
        private long lShareRoomId;
        public ShareRoomWindow(long lRoomId)
        {
            InitializeComponent();
            lShareRoomId = lRoomId;

            // The text is filled on Loaded, after the named controls exist, by appending the
            // stored room id to a fixed prefix.
            Loaded += (object s, RoutedEventArgs e) =>
              {
                  try
                  {
                      txShareRoom.Text = "https://rooms.example/" + lShareRoomId.ToString();
                  }
                  catch { };
              };
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch { };
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The tip is made visible before the copy, so it still shows if the clipboard call throws,
        /// because that exception is swallowed.
        /// </summary>
        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tbTips.Visibility = Visibility.Visible;
                Clipboard.SetText(txShareRoom.Text);
            }
            catch { };
        }
    }
}
