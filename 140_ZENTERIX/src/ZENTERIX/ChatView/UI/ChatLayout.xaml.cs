using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ChatView.Module.Chat;

namespace Zenterix.ChatView.UI
{
    /// <summary>
    /// The room chat: the lines of ChatVM and the box that sends one.
    /// </summary>
    public partial class ChatLayout : UserControl
    {
        public ChatLayout()
        {
            InitializeComponent();
            DataContext = ChatVM.Instance;
        }

        private void Send()
        {
            ChatVM.Instance.SendMessage(inputBox.Text);
            inputBox.Clear();
        }

        private void Send_Click(object sender, RoutedEventArgs e)
        {
            Send();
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
