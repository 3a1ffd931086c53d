/*
 * Context menu for a chat line: the parent passes the clicked text through Initialize before the
 * menu is used, and the copy item puts that text on the clipboard.
 */
#region using declarations

using System;
using System.Windows;
using System.Windows.Controls;

#endregion

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// RightClickContextMenu.xaml 的交互逻辑
    /// </summary>
    public partial class RightClickContextMenu
    {
        public RightClickContextMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 右键点击的聊天信息
        /// </summary>
        public string UserChatText { get; set; } = "";

        /// <summary>
        /// 从父项目右键初始化关键信息,必须要有
        /// </summary>
        /// <param name="text">右键点击的聊天信息</param>
        public void Initialize(string text)
        {
            try
            {
                UserChatText = text;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 拷贝至剪切板
        /// </summary>
        private void CopyItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Null or empty text leaves the clipboard unchanged, and any exception from
                // Clipboard.SetText is swallowed.
                if (!string.IsNullOrEmpty(UserChatText))
                {
                    Clipboard.SetText(UserChatText);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
