/*
 * Handles a click in the small emoji grid. It hides the host window, passes an unlocked item's
 * bracketed name to SpeakVM's insert action or requests an unlock for a locked one, and then
 * reports the click.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.ChatView.Module.Speak;
using Zenterix.ChatView.Module.ToolBar.Emoji.Models;
using Zenterix.ChatView.Module.ToolBar.Emoji.ViewModels;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.UserControls
{
    // The older picker's EmojiVM and EmojiItem stand in the enclosing namespace: name this version's.
    using EmojiItem = Models.EmojiItem;
    using EmojiVM = ViewModels.EmojiVM;

    /// <summary>
    /// SmallEmojiLayout.xaml 的交互逻辑
    /// </summary>
    public partial class SmallEmojiLayout : UserControl
    {
        public SmallEmojiLayout()
        {
            InitializeComponent();
        }

        void OnEmojiItemClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Window.GetWindow(this).Hide();

                if ((sender as System.Windows.Controls.Control)?.DataContext is not EmojiItem emoji)
                {
                    return;
                }

                if (!emoji.bIsLocked)
                {
                    // The V2 grid executes SpeakCmd, but this grid hands the text to
                    // ActInsertNormalEmoji; if no handler is assigned, the null-conditional call
                    // does nothing.
                    SpeakVM.Instance.ActInsertNormalEmoji?.Invoke($"[{emoji.sName}]");
                }
                else
                {
                    if (emoji?.tLockInfo != null)
                    {
                        // The unlock is keyed by the numeric lPackageId from EmoticonItemBase, not
                        // by the string sPackageId on EmojiItem.
                        EmojiVM.Instance.ReqUnlockEmoticon(emoji.lPackageId, EmoticonType.Small);
                    }
                }

                // The report runs for locked and unlocked clicks alike and sends the anchor uid,
                // game id, room id and emoticon id. Its failures are caught here, apart from the
                // outer handler.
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
