/*
 * Handles a click on an emoji in the small emoji picker. The host window is hidden, the emoji is
 * inserted into the chat input if EmojiVM allows it, and a click event is reported.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Report;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    /// <summary>
    /// Interaction logic for SmallEmojiLayout.xaml
    /// </summary>
    public partial class SmallEmojiLayout : UserControl
    {
        public SmallEmojiLayout()
        {
            InitializeComponent();
        }

        private void EmojiItemSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window is hidden before any check, so it closes even when the sender's
                // DataContext is not an EmojiItem.
                Window.GetWindow(this).Hide();

                if(!((sender as Control)?.DataContext is EmojiItem item))
                {
                    return;
                }

                if(EmojiVM.Instance.CheckIfEmojiAvailable(item, true))
                {
                    // The emoji is inserted as its name in square brackets, and only if SpeakVM
                    // has set the insert action.
                    Speak.SpeakVM.Instance.ActInsertNormalEmoji?.Invoke("[" + item.sName + "]");
                }

                // Reporting runs whether or not the emoji was available, and any failure in it is
                // ignored.
                try
                {
                    var pars = new List<Tuple<string, string>>();
                    pars?.Add(new Tuple<string, string>("anchor_uid", EmojiVM.Instance.lPid.ToString()));
                    pars?.Add(new Tuple<string, string>("game_id", EmojiVM.Instance.iRoomGameID.ToString()));
                    pars?.Add(new Tuple<string, string>("room_id", ChatViewVM.Instance.iRoomId.ToString()));
                    pars?.Add(new Tuple<string, string>("expressioncommonid", item.sEmojiId));
                    WelriTo.ReportEventWithPropParam("click/emoji", "点击表情或梗按钮", pars, "直播间", "弹幕聊天/表情");
                }
                catch { }
            }
            catch { }
        }
    }
}
