using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView
{
    /// <summary>
    /// The room chat panel: the lines of ChatViewVM and the box that sends one. The user card
    /// and the windows of the modules place themselves on it (ViewInstance).
    /// </summary>
    public partial class ChatEntry : UserControl
    {
        public static ChatEntry ViewInstance { get; private set; }

        public ChatEntry()
        {
            InitializeComponent();
            ViewInstance = this;
            DataContext = ChatViewVM.Instance;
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

        private void InputBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Send();
            }
        }
    }
}
