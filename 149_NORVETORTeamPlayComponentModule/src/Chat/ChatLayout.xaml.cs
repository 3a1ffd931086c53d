/*
 * Code-behind for the chat input panel. It binds the control to a ChatVM that is given a reference
 * to the control itself. The Enter key in the content box and the send button both go through
 * SendText, which passes non-empty text to the view model and then returns keyboard focus to the
 * box.
 */
using NORVETOR.TeamPlayComponent.Module.Chat.Controls;
using NORVETOR.TeamPlayComponent.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORVETOR.TeamPlayComponent.Module.Chat
{
    /// <summary>
    /// ChatLayout.xaml 的交互逻辑
    /// </summary>
    public partial class ChatLayout : UserControl
    {
        ChatVM m_vm;
        public ChatLayout()
        {
            InitializeComponent();
            DataContext = m_vm = new ChatVM(this);
        }

        private void OnContentTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Focus moves to the send button before sending and then back to the text box,
                    // ending in the same state as a button click.
                    SendBtn.Focus();
                    SendText();
                    ContentTextBox.SetInputFocus();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 发送按钮点击
        /// </summary>
        private void OnClickSend(object sender, RoutedEventArgs e)
        {
            SendText();
            ContentTextBox.SetInputFocus();
        }

        private void SendText()
        {
            try
            {
                string content = ContentTextBox.Text;
                // Empty input is ignored. The box is cleared before SpeakContent runs, so it stays
                // empty even if that call throws, and any exception is swallowed.
                if (content.Length > 0)
                {
                    ContentTextBox.Text = "";
                    m_vm.SpeakContent(content);
                }

            }
            catch
            {
            }
        }
    }
}
