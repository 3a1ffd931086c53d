/*
 * Code-behind for a video-on-demand control bar that binds to the shared VodPlayerVM instance and
 * turns user input into calls on it. Play, pause and slider release set bVideoPlay and call the
 * view model, while the view model's actSeedVod callback pushes position and duration back to
 * refresh the time labels and the slider, whose value runs from 0 to 10000. The mute buttons swap
 * iVolume with iOldVolume. A polling timer closes the volume popup once neither the button nor the
 * popup is hovered. Clicking a stream-line radio button passes its Tag item to PlayStreamItem.
 */
using Zenterix.VideoManagerWindow.Model;
using Zenterix.VideoManagerWindow.VodPlayer.ViewModel;
using BelvaTra.UI;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using BelvaTra.UI.Controls;
using System.Windows.Controls.Primitives;
using PopupAnimation = System.Windows.Controls.Primitives.PopupAnimation;
using System.Windows.Controls;
namespace Zenterix.VideoManagerWindow.VodPlayer
{
    public partial class VideoControlBar : UserControl
    {
        /// <summary>
        /// Duration from the latest actSeedVod callback, in milliseconds as FormatTime reads it. It
        /// stays 0 until the first callback, so a seek before then always targets 0.
        /// </summary>
        int iLastTotaltime = 0;
        /// <summary>
        /// Set while the pointer is over the progress slider, so that callbacks do not move the
        /// thumb while the user is dragging it.
        /// </summary>
        bool bMouseOnSlider = false;
        VodPlayerVM vm;

        public VideoControlBar()
        {
            this.InitializeComponent();

            // The view model is a shared singleton, so this bar's state is the same state any
            // other view of VodPlayerVM.Instance sees.
            this.vm = VodPlayerVM.Instance;
            DataContext = this.vm;

            // Position updates reach this control only through this callback.
            this.vm.actSeedVod += OnSeekVod;
        }
         
        private void ProgressSlider_MouseEnter(object sender, MouseEventArgs e)
        {
            this.bMouseOnSlider = true;
        }


        private void ProgressSlider_MouseLeave(object sender, MouseEventArgs e)
        {
            this.bMouseOnSlider = false;
        }
         
        private void ProgressSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Releasing the slider while paused resumes playback before seeking.
                if (vm.bVideoPlay == false)
                { 
                    vm.bVideoPlay = true;
                    vm.DoRefreshStream();
                }
                // Maps the 0–10000 slider value back to milliseconds: 2500 with a 120000 ms
                // duration gives 2500 / 10000 * 120000 = 30000.
                int iSeekTime = (int)(this.vm.dProgressValue / 10000 * this.iLastTotaltime);
                this.vm.SeekVod(iSeekTime);
            }
            catch
            {
            }
        }

        private void OnClickPlay(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bVideoPlay = true;
                vm.DoRefreshStream();
            }
            catch
            {
            }
        }

        private void OnClickPause(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bVideoPlay = false;
                vm.NoticePause();
            }
            catch
            {
            }
        }

        private void OnSeekVod(int iSeekTime, int iTotalTime)
        {
            this.iLastTotaltime = iTotalTime;

            // The callback may come from a non-UI thread, so bound properties are updated on the
            // UI thread.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Skips the whole update while the left button is held over the slider, so the
                    // incoming position does not fight the user's drag.
                    if (Mouse.LeftButton == MouseButtonState.Pressed  && this.bMouseOnSlider)
                    {
                        return;
                    }

                    this.vm.sProgressTime = this.FormatTime(iSeekTime);
                    this.vm.sTotalTime = this.FormatTime(iTotalTime);
                    // iStartTime is the position in whole seconds, truncated: 30999 ms becomes 30.
                    this.vm.iStartTime = (iSeekTime / 1000);
                    // A zero or negative duration would divide by zero, so the slider is reset to
                    // 0 instead. Otherwise 30000 of 120000 ms gives 0.25 * 10000 = 2500.
                    if (iTotalTime > 0)
                    {
                        this.vm.dProgressValue = (((float)iSeekTime) / ((float)iTotalTime)) * 10000;
                    }
                    else
                    {
                        this.vm.dProgressValue = 0;
                    }
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Formats milliseconds as hh:mm:ss from the TimeSpan's Hours, Minutes and Seconds parts,
        /// dropping milliseconds: 3725500 ms gives 01:02:05. Any exception yields an empty string.
        /// </summary>
        private string FormatTime(int elapsed)
        {
            try
            {
                TimeSpan tse = TimeSpan.FromMilliseconds(elapsed);
                return string.Format("{0:D2}:{1:D2}:{2:D2}", tse.Hours, tse.Minutes, tse.Seconds);
            }
            catch (Exception)
            {
            }

            return "";
        }

        private void OnClickVolumeOpen(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unmuting restores the volume saved at mute time, or 50 when nothing above zero
                // was saved.
                if (vm.iOldVolume > 0)
                {
                    vm.iVolume = vm.iOldVolume;
                }
                else
                {
                    vm.iVolume = 50;
                }
            }
            catch
            {
            }
        }
        private void OnClickVolumeClose(object sender, RoutedEventArgs e)
        {
            try
            {
                // The saved volume is only replaced by a nonzero value, so pressing mute twice
                // keeps the earlier level for unmuting.
                if (vm.iVolume > 0)
                {
                    vm.iOldVolume = vm.iVolume;
                }

                vm.iVolume = 0;
            }
            catch
            {
            }
        }

        private void openVolume_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bVolBtnHover = false;
            }
            catch
            {
            }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bVolPopupHover = false;
            }
            catch
            {
            }
        }
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bVolPopupHover = true;
            }
            catch
            {
            }
        }
        private void gdVolume_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Reads the new IsVisible value through its string form and moves the volume toast
                // popup between two vertical offsets.
                bool bVisible = bool.Parse(e.NewValue.ToString());
                if (bVisible)
                {
                    this.volumeToastPopup.VerticalOffset = -25;
                }
                else
                {
                    this.volumeToastPopup.VerticalOffset = 28;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Set while a delayed volume notification is pending; other slider changes in that window
        /// are dropped.
        /// </summary>
        bool bVolumeRun = false;

        /// <summary>
        /// Throttles slider changes: the first change starts a 200 ms wait, later changes in that
        /// wait return at once. After the wait, the view model is told the volume current at that
        /// moment, so the last value within the window is sent. A nonzero volume also becomes the
        /// level restored on unmute.
        /// </summary>
        private async System.Threading.Tasks.Task NotifyVolumeChanged()
        {
            try
            {
                if (bVolumeRun)
                {
                    return;
                }

                bVolumeRun = true;

                await System.Threading.Tasks.Task.Delay(200);

                vm.NoticeVolume(vm.iVolume);

                if (vm.iVolume > 0)
                {
                    vm.iOldVolume = vm.iVolume;
                }

                bVolumeRun = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created lazily on the first hover. System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer volHideTimer;

        private void openVolume_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                HandleVolBtnEnter();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by both the unmute and mute buttons. It marks the button hovered, starts the 300
        /// ms poll if it is not running and opens the popup.
        /// </summary>
        void HandleVolBtnEnter()
        {
            try
            {
                vm.bVolBtnHover = true;
                if (volHideTimer == null)
                {
                    volHideTimer = new System.Timers.Timer();
                    volHideTimer.Interval = 300;
                    volHideTimer.Elapsed += VolHideTimer_Elapsed;
                }

                if (!volHideTimer.Enabled)
                {
                    volHideTimer.Start();
                }

                if (!this.volumePopup.IsOpen)
                {
                    this.volumePopup.IsOpen = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs every 300 ms while enabled. It returns at once while the button or popup is
        /// hovered, so the popup stays open.
        /// </summary>
        void VolHideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (vm.bVolBtnHover || this.vm.bVolPopupHover)
                {
                    return;
                }

                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Hover is checked again on the UI thread because the pointer may have
                        // re-entered between the timer tick and this dispatch. Only this path
                        // stops the timer.
                        if (vm.bVolBtnHover || this.vm.bVolPopupHover)
                        {
                            return;

                        }
                        this.volHideTimer.Stop();
                        this.volumePopup.IsOpen = false;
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

        private void muteVolume_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                HandleVolBtnEnter();
            }
            catch
            {
            }
        }

        private async void OnVolumeChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                await NotifyVolumeChanged();
            }
            catch
            {
            }
        }

        private void muteVolume_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bVolBtnHover = false;
            }
            catch
            {
            }
        }
        #region 视频线路
        private void LineStream_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                this.streamPopup.IsOpen = true;
            }
            catch
            {
            }
        }

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The sender and its Tag are checked, and anything other than a RadioButton with a
                // LineItem tag is ignored.
                RadioButton button = sender as RadioButton;
                if (button == null)
                {
                    return;
                }
                LineItem item = button.Tag as LineItem;
                if (item == null)
                {
                    return;
                }

                this.vm?.PlayStreamItem(item);
            }
            catch
            {
            }
        }
        #endregion
    }
}
