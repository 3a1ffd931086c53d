/*
 * Code-behind for a window that shows fan badge details and lets the user change or clear the worn
 * badge, backed by the shared FansBadgeVM singleton. Clicking help or the detail panel opens a web
 * page in the default browser and then asks the view model to close the window through
 * CloseFansBadgeInfoWndAction, which deactivating the window also invokes. Selecting a badge in
 * the list sends that badge's id to ChangeFansBadgeToWearAsync, and the clear text sends -1.
 * Opening the badge popup first preselects the worn badge. Most handlers catch and drop exceptions
 * so UI clicks never propagate errors.
 */
using BelvaTra;
using BelvaTra.UI;
using Zenterix.ChatView.Module.ToolBar;
using Zenterix.ChatView.ViewModel;
using VelreNex.WelriVo;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Zenterix.ChatView.Module.FansBadge
{
    /// <summary>
    /// FansBadgeInfoWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FansBadgeInfoWnd : Window
    {
        private FansBadgeVM vm;

        public FansBadgeInfoWnd()
        {
            // The DataContext is set before InitializeComponent, so bindings in the XAML already
            // find the view model when they are first evaluated.
            vm = FansBadgeVM.Instance;
            this.DataContext = vm;
            InitializeComponent();
        }

        #region 粉丝勋章

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            OpenFansInfoWebView();
        }

        private void OpenFansInfoWebView()
        {
            try
            {
                string url = "https://fans.example/0301fans/index.html";
                // UseShellExecute lets the OS open the URL with the default browser; without it
                // Process.Start would try to run the URL as an executable.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
                // Runs only if Process.Start did not throw, so a failed launch leaves the window
                // open.
                vm.CloseFansBadgeInfoWndAction?.Invoke();
            }
            catch (Exception)
            {
            }
        }

        private void TbOpenSuperFans_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Acts only on type-0 badges with a positive id; the id is compared with m_lCurPid
                // and otherwise handed to SwitchRoom, so here it is used as a room pid.
                if (vm.CurBadgeInfo.iBadgeType == 0 && vm.CurBadgeInfo.lBadgeId > 0)
                {
                    if (vm.CurBadgeInfo.lBadgeId == FansBadgeVM.Instance.m_lCurPid)
                    {
                        // The badge belongs to the current room, so a recharge panel is shown for
                        // the room's pid and game id instead of switching rooms.
                        VelreNex.WelriVo.ShowRecharge showRecharge = new VelreNex.WelriVo.ShowRecharge()
                        {
                            iMode = 4,
                            lPid = ChatViewVM.Instance.lRoomPId,
                            iGameId = ChatViewVM.Instance.iRoomGameId
                        };
                        ChatViewVM.Instance.ShowRecharge(showRecharge);
                    }
                    else
                    {
                        ChatViewVM.Instance.SwitchRoom(vm.CurBadgeInfo.lBadgeId, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void FansSystemDetailPanel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                OpenFansInfoWebView();
            }
            catch (Exception)
            {
            }
        }
        
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops the mouse-down from bubbling to parent elements.
            e.Handled = true;
        }

        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clearing the selection first raises SelectionChanged with a null item, which
                // badgeList_SelectionChanged ignores, so only the -1 request below is sent.
                badgeList.SelectedItem = null;
                vm.ChangeFansBadgeToWearAsync(-1);
            }
            catch (Exception)
            {

            }
        }

        private void badgeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // This local shadows the badgeList field and is taken from the sender.
                ListView badgeList = sender as ListView;
                if (badgeList == null)
                {
                    return;
                }

                ZENTERIX.BadgeInfo badgeInfo = badgeList.SelectedItem as ZENTERIX.BadgeInfo;
                if (badgeInfo == null)
                {
                    return;
                }
                
                vm.ChangeFansBadgeToWearAsync(badgeInfo.lBadgeId);
            }
            catch (Exception)
            {}

        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            BadgeListPopup.IsOpen = false;
            vm.CloseFansBadgeInfoWndAction?.Invoke();
        }

        private void ChangeBadgePanel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (BadgeListPopup.IsOpen == false 
                    && badgeList.Items.Count > 0)
                {
                    // Stays -1 when no worn badge or list is available, in which case no
                    // preselection happens.
                    int index = -1;
                    ZENTERIX.BadgeInfo wearBadgeInfo = vm.CurBadgeInfo;
                    List<ZENTERIX.BadgeInfo> lsBadgeInfo = vm.FansBadgeList.vBadgeInfo;
                    if (wearBadgeInfo != null && lsBadgeInfo != null && lsBadgeInfo.Count > 0)
                    {
                        // There is no break, so the last matching entry wins; with ids [5, 7, 5]
                        // and worn badge 5, index ends at 2.
                        for(int i=0;i<lsBadgeInfo.Count;i++)
                        {
                            if (wearBadgeInfo.lBadgeId == lsBadgeInfo[i].lBadgeId)
                            {
                                index = i;
                            }
                        }
                    }
                    
                    if (index != -1)
                    {
                        // Relies on the ListView items having the same order as vBadgeInfo, since
                        // an index into that list is used as the view's SelectedIndex.
                        badgeList.SelectedIndex = index;
                        badgeList.ScrollIntoView(badgeList.SelectedItem);
                    }
                }

                // The popup opens whether or not a badge was preselected.
                BadgeListPopup.IsOpen = true;
            }
            catch (Exception)
            {
            }
         }
        #endregion
    }
}
