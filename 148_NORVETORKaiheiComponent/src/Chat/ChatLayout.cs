/*
 * Code-behind for the chat input panel. It creates its own ChatVM with itself as owner and makes
 * it the DataContext. Pressing Enter and clicking the send button both go through SendText, which
 * hands non-empty text to the view model and clears the box.
 */
using NORVETOR.KaiheiComponent.ViewModules;
using PeldaVo.Base.Utility;
using BelvaTra.Log;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PeldaVo.Base.User;

namespace NORVETOR.KaiheiComponent.Chat
{
    /// <summary>
    /// Interaction logic for ChatLayout.xaml
    /// </summary>
    public partial class ChatLayout : UserControl
    {
        private ChatVM m_vm;

        /// <summary>
        /// The view model is created right after InitializeComponent and kept in m_vm, so SendText
        /// can reach it without casting DataContext again.
        /// </summary>
        public ChatLayout()
        {
            InitializeComponent();
            m_vm = (ChatVM)(DataContext = new ChatVM(this));
        }

        private void OnContentTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)//换行时不支持空格，当回车消息
                {
                    // Keyboard focus moves to the send button before the text is read, and goes
                    // back to the text box after sending.
                    SendBtn.Focus();
                    SendText();
                    ContentTextBox.SetInputFocus();
                }
            }
            catch { }
        }

        private void OnClickSend(object sender, RoutedEventArgs e)
        {
            SendText();
            ContentTextBox.SetInputFocus();
        }

        /// <summary>
        /// 发送内容
        /// </summary>
        private void SendText()
        {
            try
            {
                string text = ContentTextBox.Text;
                // Empty input is dropped. The box is cleared before the text is passed to
                // SpeakContent, so a failure there does not put the text back.
                if (text.Length > 0)
                {
                    ContentTextBox.Text = "";//发送清空内容
                    m_vm.SpeakContent(text);
                }
            }
            catch
            {
            }
        }
    }
}
