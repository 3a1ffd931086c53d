/*
 * Context menu that holds one chat text: Initialize stores the text before the menu is opened, and
 * the copy item later puts it on the clipboard.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Chat
{
    /// <summary>
    /// RightClickContextMenu.xaml 的交互逻辑
    /// </summary>
    public partial class RightClickContextMenu : ContextMenu
    {
        public string UserChatText { get; set; } = "";
        public RightClickContextMenu()
        {
            InitializeComponent();
        }

        public void Initialize(string text)
        {
            try
            {
                UserChatText = text;
            }
            catch { }
        }

        private void CopyItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Null or empty text copies nothing; clipboard errors are swallowed silently.
                if (!string.IsNullOrEmpty(UserChatText))
                {
                    Clipboard.SetText(UserChatText);
                }
            }
            catch { }
        }
    }
}
