/*
 * User control listing big emoji. Selecting an item hides the hosting window and hands the item's
 * data context to the shared view model, which asks whether the user may speak before sending it.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.EmojiView.ViewModel;

namespace Zenterix.WatchFrame.EmojiView.ViewLayout
{
    /// <summary>
    /// BigEmojiLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BigEmojiLayout : System.Windows.Controls.UserControl
    {
        public BigEmojiLayout()
        {
            InitializeComponent();
        }

        private void EmojiItemSelect(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            // The window is hidden before the data context is checked, so a click on an item with
            // no context still closes the pop-up.
            parentWindow.Hide();

            // The context is passed untyped; SendDynamicEmoji ignores anything that is not an
            // EmojiItem.
            object bindEmoji = (sender as System.Windows.Controls.Control).DataContext;
            if (bindEmoji == null)
            {
                return;
            }
            EmojiViewModel.Instance().SendDynamicEmoji(bindEmoji);
        }
    }
}
