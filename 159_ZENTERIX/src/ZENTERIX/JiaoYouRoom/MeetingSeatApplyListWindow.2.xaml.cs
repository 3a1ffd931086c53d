/*
 * Code-behind for the seat-application window. The title bar can be dragged to move the window.
 * Four list buttons record which seat type is selected by writing it to the shared WatchVM
 * singleton, and the cancel button runs that singleton's cancel command, so all state lives in
 * WatchVM.Instance().
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace Zenterix.JiaoYouRoom
{
    public partial class MeetingSeatApplyListWindow : Window
    {


        /// <summary>
        /// Moves the window when the title area is pressed. Any exception from the drag is caught
        /// and ignored.
        /// </summary>
        private void TitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The second click of a double-click returns here, so it starts no drag.
                if (e.ClickCount == 2)
                {
                    return;
                }
                // DragMove throws InvalidOperationException unless the left button is still down,
                // so the move only starts while it is pressed.
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// 申请贵宾号位点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyHighGuradListClick(object sender, RoutedEventArgs e)
        {
            // Each of the four list handlers works the same way and differs only in the seat-type
            // value it stores.
            WatchVM.Instance().iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_HIGHGUARD;
        }

        /// <summary>
        /// 申请守护号位点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyGuradListClick(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_GUARD;
        }

        /// <summary>
        /// 申请老板号位点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyBossListClick(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_BOSS;
        }

        /// <summary>
        /// 申请普通号位点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyNormalListOnClick(object sender, RoutedEventArgs e)
        {
            WatchVM.Instance().iCurrentSelectBtn = ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL;
        }

        /// <summary>
        /// 取消申请上麦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelToApplyMaixuClick(object sender, RoutedEventArgs e)
        {
            // If the command has not been created yet, the click does nothing. It passes no
            // parameter.
            WatchVM.Instance().CancelApplyMeetingSeatCmd?.Execute(null);
        }
    }
} 
