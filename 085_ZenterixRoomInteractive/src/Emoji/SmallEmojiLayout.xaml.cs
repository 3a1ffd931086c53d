/*
 * Code-behind for the small emoji grid. Clicking an item hides the hosting window and passes the
 * item's escape text to SpeakViewModel's insert action.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary;
using BelvaTra.Kit;
using BelvaTra.UILibrary.Wnd.Utils;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Zenterix.RoomInteractive.Speak;

namespace Zenterix.RoomInteractive.Emoji
{
    /// <summary>
    /// SmallEmojiLayout.xaml 的交互逻辑
    /// </summary>
    public partial class SmallEmojiLayout : UserControl
    {
        public SmallEmojiLayout()
        {
            InitializeComponent();
        }

        #region 小表情点击处理
        private void EmojiItemSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is hidden first, so it closes even when the clicked control carries
                // no EmojiItem. If ActInsertNormalEmoji is not set, nothing is inserted.
                Window.GetWindow(this).Hide();
                EmojiItem data = (sender as Control).DataContext as EmojiItem;
                if (data == null)
                    return;

                SpeakViewModel.Instance.ActInsertNormalEmoji?.Invoke(data.sEmoji);
            }
            catch
            {
            }
        }
        #endregion
    }
}
