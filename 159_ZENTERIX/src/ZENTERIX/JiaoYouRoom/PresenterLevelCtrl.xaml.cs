/*
 * Shows a presenter-level popup while the pointer hovers the level grid and hides it after hover
 * ends. Entering the grid sets the grid hover flag, asks the view model for level info only if the
 * popup is closed, opens the popup and starts a 500 ms timer. On each tick the timer closes the
 * popup only once both hover flags are false, then stops itself. The view model comes from WatchVM
 * on Loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;
using CommImpl = Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.JiaoYouRoom
{
    public partial class PresenterLevelCtrl : UserControl
    {
        /// <summary>
        /// Elapsed fires every 500 ms on a thread-pool thread and keeps repeating until Stop is
        /// called.
        /// </summary>
        private System.Timers.Timer _presenterLevelDelayTimer = new System.Timers.Timer(500);


        private bool bPresenterLevelGridHover = false;
        private bool bPresenterLevelPopHover = false;


        private void _presenterLevelDelayTimer_Elapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!bPresenterLevelGridHover && !bPresenterLevelPopHover)
                {
                    this._presenterLevelDelayTimer.Stop();
                    // Elapsed does not run on the UI thread, so the popup must be closed through
                    // the Dispatcher.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        try
                        {
                            this.PresenterLevelPopup.IsOpen = false;
                        }
                        catch (Exception)
                        {

                        }
                    }));
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void gridLevel_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bPresenterLevelGridHover = true;
                // Requesting only while the popup is closed stops re-entry into the grid from
                // fetching again each time; vm is null until Loaded runs.
                if(vm!=null && !this.PresenterLevelPopup.IsOpen)
                {
                    vm.RequestPresenterLevelInfo(vm.lPid, false);
                }
                this.PresenterLevelPopup.IsOpen = true;
                // Checking Enabled keeps a running timer from being started twice.
                if (!this._presenterLevelDelayTimer.Enabled)
                {
                    this._presenterLevelDelayTimer.Start();
                }
            }
            catch (Exception)
            {
               
            }
        }




        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.vm = WatchVM.Instance();
        }


    }
}
