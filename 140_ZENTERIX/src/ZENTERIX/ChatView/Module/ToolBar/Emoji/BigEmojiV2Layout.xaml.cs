/*
 * Handles a click in the second big emoji popup: it hides the hosting window and, when the clicked
 * item is an EmojiItem that EmojiVM reports as available, runs the speak command with the emoji
 * name in square brackets, so "smile" becomes "[smile]"; any failure is swallowed.
 */
using BelvaTra.Report;
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    /// <summary>
    /// BigEmojiV2Layout.xaml 的交互逻辑
    /// </summary>
    public partial class BigEmojiV2Layout : UserControl
    {
        public BigEmojiV2Layout()
        {
            InitializeComponent();
        }

        private void EmojiItemSelect(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                System.Windows.Window.GetWindow(this).Hide();

                Object dataContext = ((sender as Control) as System.Windows.FrameworkElement).DataContext;

                // A null or non-EmojiItem context stops here, with the window already hidden.
                if (!(dataContext is EmojiItem emoji))
                {
                    return;
                }
                if (EmojiVM.Instance.CheckIfEmojiAvailable(emoji, false))
                {
                    Speak.SpeakVM.Instance.SpeakCmd.Execute("[" + emoji.sName + "]");
                }
            }
            catch { }
        }
    }
}
