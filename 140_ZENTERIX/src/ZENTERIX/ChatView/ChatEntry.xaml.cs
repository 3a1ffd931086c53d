using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ChatView.Module.Chat.Model;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;
using Zenterix.ChatView.Module.Speak;
using Zenterix.ChatView.Module.ToolBar;
using Zenterix.ChatView.Module.UserInfo;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView
{
    /// <summary>
    /// The room chat panel: the lines of ChatViewVM, the tool bar row and the box that sends one.
    /// The user card and the windows of the modules place themselves on it (ViewInstance).
    /// </summary>
    public partial class ChatEntry : UserControl
    {
        public static ChatEntry ViewInstance { get; private set; }

        public ChatEntry()
        {
            InitializeComponent();
            ViewInstance = this;
            DataContext = ChatViewVM.Instance;
            // The fans badge's windows show in this grid; the tool bar's popups place themselves by these.
            FansBadgeVMEx.Instance.CreateElement(fansWndGrid);
            ToolBarVM.Instance.ctrleffectfilter = effectFilter;
            ToolBarVM.Instance.ctrlanchortip = anchorTip;
            ToolBarVM.Instance.ctrlPopupParent = rootGrid;
            decoCenter.ctrlPopupParent = btnSend;
            SpeakVM.Instance.ActInsertNormalEmoji = s =>
            {
                int i = inputBox.CaretIndex;
                inputBox.Text = inputBox.Text.Insert(i, s);
                inputBox.CaretIndex = i + s.Length;
            };
        }

        private void Send()
        {
            ChatViewVM.Instance.SendMessage(inputBox.Text);
            inputBox.Clear();
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            Send();
        }

        /// <summary>
        /// A click on a line's nick opens that user's card.
        /// </summary>
        private void Nick_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((sender as FrameworkContentElement)?.DataContext is PublicMsg msg && msg.objMsg is ChatMsgItem item)
            {
                UserInfoViewModel.Instance.ShowUserInfoTips(item.Uid, item.msgLayout?.sShowContent ?? "");
            }
        }

        private void InputBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Send();
            }
        }
    }
}
