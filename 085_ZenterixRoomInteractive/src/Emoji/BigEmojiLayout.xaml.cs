/*
 * Emoji picker grid: a click hides the window that hosts it, then passes the clicked control's
 * DataContext to the shared EmojiViewModel to send. A control without a DataContext sends nothing,
 * but the window is hidden anyway.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Emoji
{
    public partial class BigEmojiLayout : UserControl
    {
        public BigEmojiLayout()
        {
            this.InitializeComponent();
        }
        private void EmojiItemSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                Window.GetWindow(this).Hide();
                object dataContext = ((sender as Control)?.DataContext);
                if (dataContext == null)
                {
                    return;
                }
                EmojiViewModel viewModel = EmojiViewModel.Instance;
                viewModel.SendDynamicEmoji(dataContext);

            }
            catch
            {
            }
        }
    }
}
