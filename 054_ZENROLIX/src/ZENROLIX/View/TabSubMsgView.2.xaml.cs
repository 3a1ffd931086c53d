/*
 * Code-behind for a message sub-tab view. When the view loads, it hands its scroll viewer svClass
 * to FriendMsgCtrl with mode 1. When it unloads, it clears that control's cache and detaches the
 * scroll viewer. Two handlers close pop_deleteSession, and settingBtn opens pop_RecvSetting.
 * setRadioBtnCheckState checks at most one of three tab radio buttons, based on a type value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace ZENROLIX.View
{
    public partial class TabSubMsgView : UserControl
    {
        public TabSubMsgView()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            this.Loaded += TabSubMsgView_Loaded;
            this.Unloaded += TabSubMsgView_UnLoaded;
        }

        private void TabSubMsgView_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FriendMsgCtrl != null)
                {
                    // Passes 1 as the second argument, where TabSubStranger passes 0; what the
                    // value selects is decided inside SetScrollView.
                    FriendMsgCtrl.SetScrollView(svClass, 1);
                }
            }
            catch (Exception ex)
            {
            }
            
        }
        private void TabSubMsgView_UnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (FriendMsgCtrl != null)
                {
                    // The cache is cleared before the scroll viewer is replaced with null and 0,
                    // so FriendMsgCtrl no longer holds this view's svClass after it leaves the
                    // visual tree.
                    FriendMsgCtrl.CleanCache();                    
                    FriendMsgCtrl.SetScrollView(null, 0);
                }
            }
            catch (Exception ex)
            {
            }

        }
        private void DeleteSession_MouseLeave(object sender, MouseEventArgs e)
        {
            pop_deleteSession.IsOpen = false;
        }

        private void MenuItemUI_Click(object sender, RoutedEventArgs e)
        {
            pop_deleteSession.IsOpen = false;
        }
       

        private void settingBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.pop_RecvSetting.IsOpen = true;
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Checks exactly one tab or none. The two fixed iType values take priority over everything
        /// else. bCheck is never read, and bIsSubsribed matters only for other types. For example,
        /// any other iType with bIsSubsribed false checks StrangerMsgTab, and with bIsSubsribed
        /// true leaves all three unchecked.
        /// </summary>
        public void setRadioBtnCheckState(long iType, bool bCheck, bool bIsSubsribed)
        {

            if (iType == 1749441550L)
            {
                this.OfficialMsgTab.IsChecked = true;
                this.SystemMsgTab.IsChecked = false;
                this.StrangerMsgTab.IsChecked = false;
                return;
            }

            if (iType == 1749462776L)
            {
                this.OfficialMsgTab.IsChecked = false;
                this.SystemMsgTab.IsChecked = true;
                this.StrangerMsgTab.IsChecked = false;
                return;
            }

            // Reached only when iType matches neither fixed value above.
            if (!bIsSubsribed)
            {
                this.OfficialMsgTab.IsChecked = false;
                this.SystemMsgTab.IsChecked = false;
                this.StrangerMsgTab.IsChecked = true;
                return;
            }

            this.OfficialMsgTab.IsChecked = false;
            this.SystemMsgTab.IsChecked = false;
            this.StrangerMsgTab.IsChecked = false;

            return;
        }
    }
   
}
