/*
 * Code-behind for a draggable window of seat applications. It keeps no state of its own and writes
 * every choice into the JiaoyouVM singleton. Each tab click sets iCurApplySeatType to a value from
 * 0 to 3; the normal and boss tabs also set bNormalTab and enable the one-key disagree action only
 * when their pending count is positive. Whenever visibility changes, the room type sets the
 * default seat type and its radio button. Two handlers switch microphone applications on or off
 * and report the click with the current user's id.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using Zenterix.JiaoyouPage.ViewModel;
using System.Windows.Controls;
using BelvaTra;
using ZENTERIX;
using BelvaTra.Report;
using System.Windows.Input;
using BelvaTra.UI.Wnd;

namespace Zenterix.JiaoyouPage.Module.Apply
{
    /// <summary>
    /// ApplyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ApplyWindow : SWWindow
    {
        /// <summary>
        /// Static reference to the window, cleared to null in the Closed handler.
        /// </summary>
        public static ApplyWindow g_ApplyWnd = null;

        public ApplyWindow()
        {
            InitializeComponent();
            this.Closed += ApplyWindow_Closed;
            this.IsVisibleChanged += ApplyWindow_IsVisibleChanged;
        }

        /// <summary>
        /// IsVisibleChanged fires when the window is shown and when it is hidden, so each change
        /// resets the seat type. RA rooms get 3, JK and OD rooms get 1, and other rooms get 0.
        /// Exceptions are swallowed.
        /// </summary>
        private void ApplyWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (JiaoyouVM.Instance.eRoomType == JiaoyouVM.RoomType.TYPE_RARoom)
                {
                    JiaoyouVM.Instance.iCurApplySeatType = 3;
                    // Setting IsChecked raises Checked, not Click, so the tab handlers do not run
                    // and the seat type is written directly beside it.
                    RADefaultRadio.IsChecked = true;
                }
                else if (JiaoyouVM.Instance.eRoomType == JiaoyouVM.RoomType.TYPE_JKRoom)
                {
                    JiaoyouVM.Instance.iCurApplySeatType = 1;
                    JKDefaultRadio.IsChecked = true;
                }
                else if (JiaoyouVM.Instance.eRoomType == JiaoyouVM.RoomType.TYPE_ODRoom)
                {
                    JiaoyouVM.Instance.iCurApplySeatType = 1;
                    ODDefaultRadio.IsChecked = true;
                }
                else
                {
                    // Other room types only get type 0; no radio button is changed.
                    JiaoyouVM.Instance.iCurApplySeatType = 0;
                }
            }
            catch
            {
                
            }
        }

        private void ApplyWindow_Closed(object sender, EventArgs e)
        {
            try
            {
                // Clearing DataContext detaches the bindings from the view model before the static
                // reference is dropped.
                this.DataContext = null;
                g_ApplyWnd = null;
            }
            catch
            {
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left mouse button is not pressed, and the empty catch
                // absorbs that.
                DragMove();
            }
            catch
            {

            }
        }
       
        /// <summary>
        /// Disabling microphone applications passes 1 to SetApplyMasterSeatPrivilege and reports
        /// status "0"; the open handler below passes 0 and reports "1".
        /// </summary>
        private void ApplyMasterSeatPrivilege_Closed(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LogHelper.LogInfo("ApplyMasterSeatPrivilege_Closed");
                JiaoyouVM.Instance.bApplyMicrophoneEnable = false;
                JiaoyouVM.Instance.SetApplyMasterSeatPrivilege(1);
                // The reported anchor_uid is the current user's id from FXService.
                WelriTo.ReportEventWithPropParam("click/wheat_switch", "", new List<Tuple<string, string>> { new Tuple<string, string>("status", "0"), new Tuple<string, string>("anchor_uid", FXService.Instance.UserId().lUid.ToString()) }, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void ApplyMasterSeatPrivilege_Opend(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LogHelper.LogInfo("ApplyMasterSeatPrivilege_Opend");
                JiaoyouVM.Instance.bApplyMicrophoneEnable = true;
                JiaoyouVM.Instance.SetApplyMasterSeatPrivilege(0);
                WelriTo.ReportEventWithPropParam("click/wheat_switch", "", new List<Tuple<string, string>> { new Tuple<string, string>("status", "1"), new Tuple<string, string>("anchor_uid", FXService.Instance.UserId().lUid.ToString()) }, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }
        private void OnClickClose(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {

            }
        }

        private void OnHighGuardClick(object sender, System.Windows.RoutedEventArgs e)
        {
            JiaoyouVM.Instance.iCurApplySeatType = 3;
        }

        private void OnGuardClick(object sender, System.Windows.RoutedEventArgs e)
        {
            JiaoyouVM.Instance.iCurApplySeatType = 2;
        }

        /// <summary>
        /// Both the reception and normal tabs map to type 0; the normal tab also updates the
        /// one-key and tab flags.
        /// </summary>
        private void OnReceptionClick(object sender, System.Windows.RoutedEventArgs e)
        {
            JiaoyouVM.Instance.iCurApplySeatType = 0;
        }

        private void OnNormalClick(object sender, System.Windows.RoutedEventArgs e)
        {
            JiaoyouVM.Instance.iCurApplySeatType = 0;
            // With no pending normal applications, for example a count of 0, one-key disagree is
            // disabled.
            if (JiaoyouVM.Instance.iApplyNormalCount > 0)
            {
                JiaoyouVM.Instance.bOneKeyToDisAgreeEnable = true;
            }
            else
            {
                JiaoyouVM.Instance.bOneKeyToDisAgreeEnable = false;
            }
            // True marks the normal tab, and the boss tab below sets it to false.
            JiaoyouVM.Instance.bNormalTab = true;
        }

        private void OnBossClick(object sender, System.Windows.RoutedEventArgs e)
        {
            JiaoyouVM.Instance.iCurApplySeatType = 1;
            // The same rule as for the normal tab, based on the boss application count.
            if (JiaoyouVM.Instance.iApplyBossCount > 0)
            {
                JiaoyouVM.Instance.bOneKeyToDisAgreeEnable = true;
            }
            else
            {
                JiaoyouVM.Instance.bOneKeyToDisAgreeEnable = false;
            }
            JiaoyouVM.Instance.bNormalTab = false;
        }
    }
}
