using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORVETOR.WatchWithChattingComponent.Module.Chat
{
    public partial class ChatLayout : UserControl
    {
        private readonly ChatVM m_vm;

        public ChatLayout()
        {
            InitializeComponent();
            DataContext = m_vm = new ChatVM(this);
        }

        private void OnContentTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                SendText();
            }
        }

        private void OnClickSend(object sender, RoutedEventArgs e)
        {
            SendText();
        }

        private void SendText()
        {
            string content = ContentTextBox.Text;
            if (content.Length > 0)
            {
                ContentTextBox.Text = "";
                m_vm.SpeakContent(content);
            }
            ContentTextBox.SetInputFocus();
        }
    }
}
