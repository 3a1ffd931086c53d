/*
 * Code-behind for the stranger session list. On load it attaches svClass to StrangerMsgCtrl with
 * mode 0; on unload it clears that control's cache and detaches the viewer. Right-clicking a
 * session item opens the delete-session popup and records the session's lId in
 * IMVM.deleteSessionId. Leaving the popup or clicking its menu item closes it again.
 */
using ZENROLIX.Model;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace ZENROLIX.View
{
    public partial class TabSubStranger : UserControl
    {
        public TabSubStranger()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            this.Loaded += TabSubStranger_Loaded;
            this.Unloaded += TabSubStranger_UnLoaded;
        }

        private void TabSubStranger_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (StrangerMsgCtrl != null)
                {
                    StrangerMsgCtrl.SetScrollView(svClass, 0);
                }
            }
            catch(Exception ex)
            {
            }
        }
        private void TabSubStranger_UnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (StrangerMsgCtrl != null)
                {
                    StrangerMsgCtrl.CleanCache();
                    StrangerMsgCtrl.SetScrollView(null, 0);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void ChatTabItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The popup opens before the sender and its DataContext are checked. If either is not
            // the expected type, the popup shows while deleteSessionId keeps its previous value.
            this.pop_deleteSession.IsOpen = true;

            LocalUI.ChatTabItem tb = sender as LocalUI.ChatTabItem;
            if (tb == null)
                return;

            MsgSession session = tb.DataContext as MsgSession;
            if (session == null)
                return;

            // The id is stored on the IMVM singleton rather than in this view, so it remains
            // available after the popup closes.
            ViewModel.IMVM.Instance.deleteSessionId = session.lId;
        }
        private void DeleteSession_MouseLeave(object sender, MouseEventArgs e)
        {
            pop_deleteSession.IsOpen = false;
        }
        private void MenuItemUI_Click(object sender, RoutedEventArgs e)
        {
            pop_deleteSession.IsOpen = false;
        }

    }
    
}
