/*
 * Handles a click on an item in the big emoji popup. It hides the hosting window, passes the
 * clicked item's data context to the shared EmojiVM to send as a dynamic emoji, then reports the
 * click with the anchor, game, room and emoji ids. Every failure is swallowed, so a click never
 * throws out of the handler.
 */
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    /// <summary>
    /// BigEmojiLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BigEmojiLayout : UserControl
    {
        public BigEmojiLayout()
        {
            InitializeComponent();
        }

        private void EmojiItemSelect(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The window is hidden first, so it closes even when the item has no data context.
                System.Windows.Window.GetWindow(this).Hide();

                var dataContext = ((sender as Control) as System.Windows.FrameworkElement).DataContext;
                if (dataContext == null)
                {
                    return;
                }

                EmojiVM.Instance.SendDynamicEmoji(dataContext);

                // Reporting has its own try, so a failure while building or sending the report
                // leaves the emoji already sent.
                try
                {
                    List<Tuple<string, string>> param = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("anchor_uid", EmojiVM.Instance.lPid.ToString()),
                        new Tuple<string, string>("game_id", EmojiVM.Instance.iRoomGameID.ToString()),
                        new Tuple<string, string>("room_id", ViewModel.ChatViewVM.Instance.iRoomId.ToString()),
                        new Tuple<string, string>("expressioncommonid", (dataContext as EmojiItem).sEmojiId),
                    };
                    WelriTo.ReportEventWithPropParam("click/emoji",
                        "点击表情或梗按钮",
                        param,
                        "直播间",
                        "弹幕聊天/表情");
                }
                catch { }
            }
            catch { }
        }
    }
}
