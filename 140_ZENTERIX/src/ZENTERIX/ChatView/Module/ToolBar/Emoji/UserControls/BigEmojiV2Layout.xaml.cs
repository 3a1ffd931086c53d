/*
 * Handles a click in the second big emoji grid. It hides the host window, then either runs
 * SpeakVM's SpeakCmd with the item's bracketed name or, for a locked item that has lock info,
 * requests an unlock for its package. No click report is made.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.Module.Speak;
using Zenterix.ChatView.Module.ToolBar.Emoji.Models;
using Zenterix.ChatView.Module.ToolBar.Emoji.ViewModels;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.UserControls
{
    // The older picker's EmojiVM and EmojiItem stand in the enclosing namespace: name this version's.
    using EmojiItem = Models.EmojiItem;
    using EmojiVM = ViewModels.EmojiVM;

    /// <summary>
    /// BigEmojiV2Layout.xaml 的交互逻辑
    /// </summary>
    public partial class BigEmojiV2Layout : UserControl
    {
        public BigEmojiV2Layout()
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
                    // The name is wrapped in brackets, so sName "smile" gives "[smile]".
                    SpeakVM.Instance.SpeakCmd.Execute($"[{emoji.sName}]");
                }
                else
                {
                    // A locked item without tLockInfo falls through, and the click only hides the
                    // window.
                    if (emoji?.tLockInfo != null)
                    {
                        EmojiVM.Instance.ReqUnlockEmoticon(emoji.lPackageId, EmoticonType.BigV2);
                    }
                }
            }
            catch
            {

            }
        }

    }
}
