/*
 * Tip control that binds to the shared RoomMgrViewModel singleton. Its close button hides the tip
 * by clearing a flag on that singleton.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.InteractiveView.RoomManager
{
    /// <summary>
    /// RoomMgrTipsWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RoomMgrTipsWnd : UserControl
    {
        public RoomMgrTipsWnd()
        {
            // The DataContext is set before InitializeComponent, so the XAML bindings resolve
            // against the singleton as soon as they are created.
            this.DataContext = RoomMgrViewModel.Instance();
            InitializeComponent();
        }

        /// <summary>
        /// Tips关闭
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RoomMgrViewModel.Instance().ShowUserForbidTip = false;
            }
            catch (Exception) { }
        }
    }
}
