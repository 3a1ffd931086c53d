/*
 * Context menu for the chat panel with a single copy action. The owner calls Initialize with the
 * row's text before the menu is used, because the click handler reads only the stored
 * UserChatText.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Chat
{
    /// <summary>
    ///     右键聊天面板的菜单
    /// </summary>
    public partial class RightClickContextMenu : ContextMenu
    {
        public string UserChatText { get; set; } = "";

        public RightClickContextMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     重写初始化
        /// </summary>
        public void Initialize(string text)
        {
            try
            {
                UserChatText = text;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        ///     复制
        /// </summary>
        private void CopyItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Null or empty text is skipped. Clipboard.SetText can throw while another process
                // holds the clipboard, and the catch swallows that.
                if (!string.IsNullOrEmpty(UserChatText)) Clipboard.SetText(UserChatText);
            }
            catch
            {
                // ignored
            }
        }
    }
}
