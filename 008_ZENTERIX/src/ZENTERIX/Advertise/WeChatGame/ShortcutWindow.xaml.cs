/*
 * Shows a topmost window with a game's icon and name and records the user's choice in two flags:
 * IsConfirm becomes true only through the confirm button, while IsCheck follows the toggle button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Advertise.WeChatGame
{
    public partial class ShortcutWindow : Window
    {
        public bool IsCheck { get; set; }
        public bool IsConfirm { get; set; }

        public ShortcutWindow()
        {
            InitializeComponent();
        }

        public void ShowMessageBox(System.Windows.Media.Imaging.BitmapSource gameIcon, string gameName)
        {
            System.Windows.Rect workAreaRect = SystemParameters.WorkArea;
            // Centers the window in the work area, using 362 by 236 as its size; for a 1920 by
            // 1040 work area, Left is 779 and Top is 402.
            Left = (workAreaRect.Width - 362) / 2;
            Top = (workAreaRect.Height - 236) / 2;
            GameIcon.Source = gameIcon;
            GameName.Text = gameName;
            this.Topmost = true;
            // Show returns at once, so the two flags only hold their final values after the window
            // has closed.
            this.Show();
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Confirm_OnClick(object sender, RoutedEventArgs e)
        {
            this.IsConfirm = true;
            this.Close();
        }

        private void ToggleButton_OnChecked(object sender, RoutedEventArgs e)
        {
            this.IsCheck = true;
        }

        private void ToggleButton_OnUnchecked(object sender, RoutedEventArgs e)
        {
            this.IsCheck = false;
        }
    }
}
