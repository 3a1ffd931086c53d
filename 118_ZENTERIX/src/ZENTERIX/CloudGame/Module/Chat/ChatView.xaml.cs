using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.CloudGame.ViewModel;
using Zenterix.CloudGame.Utility;
using System.Windows.Controls;
namespace Zenterix.CloudGame.Module.Chat
{
    /// <summary>
    /// ChatView.xaml Interaction logic
    /// </summary>
    public partial class ChatView
    {
        private readonly ChatViewModel _vm;
        public ChatView()
        {
            InitializeComponent();

            // The view model receives this view and also becomes the DataContext, so bindings and
            // code-behind share one instance.
            this.DataContext = _vm = new ChatViewModel(this);
        }
        
        /// <summary>
        /// The content text box keyboard on down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnContentTextBoxKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                // Only Enter sends; other keys pass through to the text box unchanged.
                if (args.Key == Key.Enter)
                {
                    //触发btnSend的焦点事件，使文本框失去焦点，再发送消息
                    this.CreateRoomBtn.Focus();
                    this.SendText();

                    //重新 设置内容文本框 输入焦点
                    this.ContentTextBox.SetInputFocus();
                }
            }
            catch (Exception e)
            {
                // Only the message is logged; the key press is swallowed so a send error never
                // reaches the UI thread.
                LogHelper.LogError(e.Message);
            }
        }


        /// <summary>
        /// Click send message button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnClickSend(object sender, RoutedEventArgs args)
        {
            try
            {
                this.SendText();
                // 重新 设置内容文本框 输入焦点
                this.ContentTextBox.SetInputFocus();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Send Chat text
        /// </summary>
        private void SendText()
        {
            var data = this.ContentTextBox.Text;
            // An empty box sends nothing; whitespace-only text still counts as content.
            if (data.Length > 0)
            {
                // The box is cleared before the view model is called, so the text is gone even if
                // sending throws.
                this.ContentTextBox.Text = "";

                _vm.SpeakContent(data);
            }
        }
    }
}
