/*
 * Code-behind for a WPF room view, connecting mouse, click and resize events to a shared room view
 * model. Seat buttons open a per-seat management popup on right-click and clear hover state on
 * leave, while a hover timer fetches the hovered user's subscribe state and profile once it
 * elapses. Audio sliders and checkboxes all route to the view model's UpdateAudioSetting. Resizing
 * re-centres the announcement button and reports the anchor layer's screen rectangle to WatchVM.
 * Most handlers wrap their body in a try/catch that swallows every exception, so a failing step
 * simply ends that handler.
 */
namespace Zenterix.JiaoYouRoom.Viwer
{
    using GalaSoft.MvvmLight.Threading;
    using Zenterix.JiaoYou;
    using Zenterix.JiaoYou.RoomModule.Viwer;
    using Zenterix.JiaoYou.UI;
    using Zenterix.JiaoYouRoom.Model;
    using Zenterix.JiaoYouRoom.UI;
    using Zenterix.JiaoYouRoom.ViewModel;
    using Zenterix.MessageBus;
    using Zenterix.MessageBus.CmdLog;
    using Zenterix.MessageBus.CmdReport;
    using Zenterix.MessageBus.CmdWin;
    using MsgBus;
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;

    public partial class WatchViewLayout : UserControl
    {
        /// <summary>
        /// Handlers read seat, hover, room-type and seat-type state from this view model and call
        /// its commands, while the resize and mode-change handlers go through WatchVM.Instance()
        /// instead.
        /// </summary>
        private WatchVM vm;

        /// <summary>
        /// WM_SIZE and WM_SYSCOMMAND carry the standard Win32 message values (5 and 0x112); WM_SIZE
        /// is passed to updateWnd as the reason for the update.
        /// </summary>
        public const int WM_SIZE = 5;
        public const int WM_SYSCOMMAND = 274;
        /// <summary>
        /// Both values sit just above WM_USER (0x400), which is the range Win32 leaves for
        /// application-defined messages.
        /// </summary>
        public const int WM_PANEL_SHOWN = 0x401;
        public const int WM_PANEL_HIDEN = 0x402;

        /// <summary>
        /// Set by a right-click before UpdatePopupItemVisiblity runs and the management popup
        /// opens.
        /// </summary>
        private MeetingSeatInfo _popupSeatInfo = null;

        /// <summary>
        /// Each flag is set true when the pointer enters the mic setting control or its popup, and
        /// set false when it leaves.
        /// </summary>
        private bool _bMikeSettingCtrl = false;
        private bool _bMikeSettingPopup = false;






        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Margin is a struct, so it is copied, changed and assigned back. For example,
                // with ActualHeight 800, (800 - 464) / 2 = 168, giving Top 231 on a low-resolution
                // screen (168 + 63) or 206 otherwise (168 + 38).
                Thickness margin = this.btnHouseAnnounce.Margin;
                if (global::MsgBus.CenterInfo.Instance().bIsLowResolutionScreen)
                {
                    margin.Top = ((base.ActualHeight - 464.0) / 2.0) + 0x3f;
                }
                else
                {
                    margin.Top = ((base.ActualHeight - 464.0) / 2.0) + 38.0;
                }
                this.btnHouseAnnounce.Margin = margin;
                // CheckBeginInvokeOnUI runs the delegate at once when already on the UI thread and
                // otherwise queues it there.
                DispatcherHelper.CheckBeginInvokeOnUI(delegate {
                    try
                    {
                        Point point = this.VideoLayer.PointToScreen(new Point(0.0, 0.0));
                        // PointToScreen throws when the visual is not connected to a
                        // PresentationSource, so the anchor's position is used only once it is
                        // shown; the video layer's origin is used until then.
                        if (PresentationSource.FromVisual(this.AnchorLayer) != null)
                        {
                            point = this.AnchorLayer.PointToScreen(new Point(0.0, 0.0));
                        }
                        // The width and height always come from AnchorLayer, even when the
                        // position came from VideoLayer, and the coordinates are truncated to int.
                        WatchVM.Instance().updateWnd((int) point.X, (int) point.Y, (int) this.AnchorLayer.ActualWidth, (int) this.AnchorLayer.ActualHeight, true, WM_SIZE);
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        private void _delayFetchSubcribeStateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopping first makes each hover trigger at most one fetch. MouseLeave also stops
                // this timer before it clears the hover user.
                this._delayHoverFetchUpdateInfoTimer.Stop();
                // Uid 0 or less means no real user, so nothing is fetched.
                if (this.vm.lCurrentHoverUser.lUid > 0L)
                {
                    this.vm.FetchUserSubscribeState(this.vm.lCurrentHoverUser, this.vm.lCurrentHoverUser.lUid);
                    this.vm.FetchUserMasterProfile(this.vm.lCurrentHoverUser, this.vm.lCurrentHoverUser.lUid);
                }
            }
            catch
            {
            }
        }


        private void MeetingSeatButton_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Every seat's subscribe layout is hidden first, whatever branch follows.
                foreach (MeetingSeatInfo info in this.vm.getSeatUserInfo())
                {
                    info.bShowSubcribeLayout = false;
                }
                // For a visible button, the hover is ended and its pending fetch cancelled. When
                // the sender is hidden or not a Button, the management popup is closed instead.
                if (((sender is Button) && (sender as Button).IsVisible) ? true : false)
                {
                    this._delayHoverFetchUpdateInfoTimer.Stop();
                    if ((this.vm.lCurrentHoverUser != null) && (this.vm.lCurrentHoverUser.lUid > 0L))
                    {
                        MeetingSeatButton button1 = sender as MeetingSeatButton;
                        if (button1 != null)
                        {
                            MeetingSeatInfo tag = button1.Tag as MeetingSeatInfo;
                            if ((tag != null) && tag.bHasUser)
                            {
                                tag.bShowSubcribeLayout = false;
                            }
                        }
                    }
                    // Cleared after the timer is stopped, so a later elapse finds no hover user.
                    this.vm.lCurrentHoverUser = null;
                }
                else
                {
                    this.MgrActionPopup.IsOpen = false;
                }
            }
            catch
            {
            }
        }

        private void MeetingSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                foreach (MeetingSeatInfo info in this.vm.getSeatUserInfo())
                {
                    info.bShowSubcribeLayout = false;
                }
                // Without management rights the popup opens only in a Play_Together_Order room
                // where my seat is MFSeat_RECEPTION. Any other room type returns at the inner
                // check, and a non-reception seat in that room returns at the else.
                if (!this.vm.bHasMgrAction)
                {
                    if ((this.vm.iJiaoyouRoomType != WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order) || (this.vm.iMySeatType == ZENTERIX.MFSeatType.MFSeat_RECEPTION))
                    {
                        if (this.vm.iJiaoyouRoomType != WatchVM.JIAOYOU_ROOM_TYPE.Play_Together_Order)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                MeetingSeatButton button1 = sender as MeetingSeatButton;
                if (button1 != null)
                {
                    MeetingSeatInfo tag = button1.Tag as MeetingSeatInfo;
                    if (tag != null)
                    {
                        // Stored before the visibility update so the popup's items are chosen for
                        // this seat.
                        this._popupSeatInfo = tag;
                        this.UpdatePopupItemVisiblity();
                        this.MgrActionPopup.IsOpen = true;
                    }
                }
            }
            catch
            {
            }
        }











        private void Volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // The new slider value in e is not passed on; UpdateAudioSetting takes no
                // arguments.
                this.vm.UpdateAudioSetting();
            }
            catch
            {
            }
        }

        private void MikeSetting_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The popup is opened and the timer started only when the timer is idle, so
                // repeated entries while it runs only set the flag.
                if (!this.mikeSettingTime.IsEnabled)
                {
                    this.mikeSettingTime.Start();
                    this.MikeSettingPopup.IsOpen = true;
                }
                this._bMikeSettingCtrl = true;
                Trace.WriteLine("dbg: MikeSetting_MouseEnter");
            }
            catch
            {
            }
        }

        private void MikeSetting_MouseLeave(object sender, MouseEventArgs e)
        {
            Trace.WriteLine("dbg: MikeSetting_MouseLeave");
            this._bMikeSettingCtrl = false;
        }

        private void MikeSettingPopup_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                Trace.WriteLine("dbg: MikeSettingPopup_MouseEnter");
                this._bMikeSettingPopup = true;
            }
            catch
            {
            }
        }

        private void MikeSettingPopup_MouseLeave(object sender, MouseEventArgs e)
        {
            Trace.WriteLine("dbg: MikeSettingPopup_MouseLeave");
            this._bMikeSettingPopup = false;
        }

        private void MikeSettingCheckBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.vm.UpdateAudioSetting();
            }
            catch
            {
            }
        }

        private void Mike_volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                this.vm.UpdateAudioSetting();
            }
            catch
            {
            }
        }

        private void BtnHouseAnnounce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This handler and UiButton_Click form a toggle pair, each swapping the
                // announcement button and the presenter info grid back.
                this.btnHouseAnnounce.Visibility = Visibility.Collapsed;
                this.PresenterInfoGrid.Visibility = Visibility.Visible;
            }
            catch
            {
            }
        }

        private void UiButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.btnHouseAnnounce.Visibility = Visibility.Visible;
                this.PresenterInfoGrid.Visibility = Visibility.Collapsed;
            }
            catch
            {
            }
        }




        private void onBaseVideoLayerVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any visibility change of the base video layer re-runs the video layer update.
            this._updateVideoLayer();
        }

        


        private void PlayTogeterModeClick2(object sender, RoutedEventArgs e)
        {
            // Mode buttons are disabled before the mode switch and re-enabled by the timer 1500 ms
            // later.
            WatchVM.Instance().iEnableModeChangeBtn = false;
            this.vm.anchorVM.setPlayerTogeterMode(2);
            // The timer is created once and reused by later clicks, so only one Elapsed handler is
            // ever attached.
            if (this.tm == null)
            {
                this.tm = new System.Timers.Timer();
                this.tm.Interval = 1500.0;
                this.tm.Elapsed += delegate (object s, ElapsedEventArgs arg) {
                    WatchVM.Instance().iEnableModeChangeBtn = true;
                };
            }
            this.tm.Start();
        }




        public void CloseQQVipListWnd()
        {
            // Does nothing when the window has not been created.
            if (this._qqVipListWnd != null)
            {
                this._qqVipListWnd.Hide();
            }
        }


        private void WantToTranselateMaixuClick(object sender, RoutedEventArgs e)
        {
            // Both this and WantToSongClick request a normal seat; WantToOrderClick requests the
            // boss seat type. The null-conditional call skips a null command.
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL);
        }


        private void WantToSongClick(object sender, RoutedEventArgs e)
        {
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_NORNAL);
        }

        private void WantToOrderClick(object sender, RoutedEventArgs e)
        {
            this.vm.ApplyUserMeetingSeatCmd?.Execute(ZENTERIX.MFApplySeatType.MFApplySeat_BOSS);
        }

        private void WantToDownMaixuClick(object sender, RoutedEventArgs e)
        {
            // Executed with a null parameter, and skipped when the command is null.
            ICommand leaveMeetingSeatCmd = this.vm.LeaveMeetingSeatCmd;
            leaveMeetingSeatCmd?.Execute(null);
        }


        private void WantToRadioMaixuClick(object sender, RoutedEventArgs e)
        {
            // Passes false to the shared guard-seat request.
            this._reqToGuardSeat(false);
        }


        /// <summary>
        /// P/Invoke declarations for Win32 GetDeviceCaps, which queries one capability of a device
        /// context by index, and GetDC, which returns a device context for a window handle.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint="GetDeviceCaps")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);
        [DllImport("user32.dll", EntryPoint="GetDC")]
        public static extern IntPtr GetDC(IntPtr hWnd);

    }
}
