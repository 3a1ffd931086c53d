/*
 * User control listing small emoji. Selecting one hides the host window and sends an EmojiReq
 * carrying the item's sEmoji text through the CommImpl message bus. Unlike the big-emoji layout,
 * it does not go through the view model. Exceptions in the handler are only written to the debug
 * output.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zenterix.WatchFrame.EmojiView.ViewModel;
using Zenterix.Utility.DebugInfo;
using Zenterix.MessageBus.CmdEmoji;

namespace Zenterix.WatchFrame.EmojiView.ViewLayout
{
    /// <summary>
    /// SmallEmojiLayout.xaml 的交互逻辑
    /// </summary>
    public partial class SmallEmojiLayout : System.Windows.Controls.UserControl
    {
        public SmallEmojiLayout()
        {
            InitializeComponent();
        }

        private void EmojiItemSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                Window parentWindow = Window.GetWindow(this);
                // Hiding comes first, so the pop-up closes even when the clicked item has no
                // EmojiItem context.
                parentWindow.Hide();

                Control oControl = sender as System.Windows.Controls.Control;
                EmojiItem item = oControl.DataContext as EmojiItem;
                if (item == null)
                {
                    return;
                }
                EmojiReq req = new EmojiReq();
                // Only the escape text is sent; the item's id and image path are not part of the
                // request.
                req.sEmoji = item.sEmoji;
                Zenterix.MessageBus.CommImpl.Impl.SendMessage(req);
            }
            catch(Exception ee)
            {
                DebugView.WriteLine(ee.Message);
            }
        }
    }
}
