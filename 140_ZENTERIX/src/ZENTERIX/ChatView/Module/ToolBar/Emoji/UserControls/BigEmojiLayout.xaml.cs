/*
 * Handles a click on an item in the big emoji grid. It hides the host window, sends the clicked
 * item through EmojiVM's dynamic-emoji path whatever its lock state, and then reports the click.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.ChatView.Module.ToolBar.Emoji.Models;
using Zenterix.ChatView.Module.ToolBar.Emoji.ViewModels;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.UserControls
{
    // The older picker's EmojiVM and EmojiItem stand in the enclosing namespace: name this version's.
    using EmojiItem = Models.EmojiItem;
    using EmojiVM = ViewModels.EmojiVM;

    /// <summary>
    /// BigEmojiLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BigEmojiLayout : UserControl
    {
        public BigEmojiLayout()
        {
            InitializeComponent();
        }

        void OnEmojiItemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is hidden before the item is checked, so a click on something that is
                // not an EmojiItem still closes it. If the control has no window, GetWindow
                // returns null and the outer catch ends the handler with nothing sent.
                System.Windows.Window.GetWindow(this).Hide();

                if ((sender as System.Windows.Controls.Control)?.DataContext is not EmojiItem emoji)
                {
                    return;
                }

                EmojiVM.Instance.SendDynamicEmoji(emoji);

                // Reporting runs in its own try and is reached only after the send has returned.
                try
                {
                    var paramsList = new List<Tuple<string, string>>();
                    paramsList?.Add(new Tuple<string, string>("anchor_uid", $"{EmojiVM.Instance.lPid}"));
                    paramsList?.Add(new Tuple<string, string>("game_id", $"{EmojiVM.Instance.iGameID}"));
                    paramsList?.Add(new Tuple<string, string>("room_id", $"{ChatView.ViewModel.ChatViewVM.Instance.iRoomId}"));
                    paramsList?.Add(new Tuple<string, string>("expressioncommonid", emoji.sEmoticonId));
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/emoji", "点击表情或梗按钮", paramsList, "直播间", "弹幕聊天/表情");
                }
                catch
                {

                }
            }
            catch
            {

            }
        }
    }
}
