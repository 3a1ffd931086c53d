/*
 * Code-behind for the VOD playback toolbar, bound to the shared PlayerVM singleton, which is also
 * its data context. The view model pushes playback position through actSeedVod and toast requests
 * through actShowVolumeToastPopup. Positions become time strings and a 0–10000 progress value, and
 * a slider release turns that value back into a seek time using the last total received. Play and
 * pause update vm.bVideoPlay and send a click report with anchor, game and room ids. The volume
 * buttons mute and restore through iOldVolume, volume changes are sent after a 200 ms delay, and a
 * 300 ms timer closes the volume popup once neither a button nor the grid is hovered.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zenterix.VideoPlayer.Model;
using Zenterix.VideoPlayer.ViewModel;
using BelvaTra.Report;
using BelvaTra.UI;

namespace Zenterix.VideoPlayer
{
    public partial class VodToolBar : UserControl
    {
        /// <summary>
        /// Shared PlayerVM singleton; as the DataContext, XAML bindings and these handlers read and
        /// write the same state.
        /// </summary>
        PlayerVM vm;
        /// <summary>
        /// Last total duration from OnSeekVod; used to map a released slider value back to a seek
        /// time, and stays 0 until the first update.
        /// </summary>
        int iLastTotaltime = 0;
        /// <summary>
        /// True while the pointer is over the progress slider; with the left button held, it stops
        /// OnSeekVod from moving the slider during a drag.
        /// </summary>
        bool bMouseOnSlider = false;
        /// <summary>
        /// Set while a delayed volume notification is pending, so further changes in that window
        /// don't start another one.
        /// </summary>
        bool bVolumeRun = false;

        /// <summary>
        /// Created on first hover; checks every 300 ms whether the volume popup can close.
        /// </summary>
        System.Timers.Timer volHideTimer;

        public VodToolBar()
        {
            InitializeComponent();
            vm = PlayerVM.Instance;
            DataContext = vm;

            // The view model raises this with true to show the volume toast and false to hide it.
            PlayerVM.Instance.actShowVolumeToastPopup += (bool bShow) =>
            {
                try
                {
                    // Toast handling applies only in Vod mode.
                    if(vm.eVideoType != VelreNex.WelriVo.VideoType.Vod)
                    {
                        return;
                    }
                    // Hide when asked; show only when neither the toast nor the full volume popup
                    // is open, so the toast doesn't open over that popup.
                    if (!bShow && volumeToastPopup.IsOpen)
                    {
                        volumeToastPopup.IsOpen = false;
                    }
                    else if (bShow && (!volumeToastPopup.IsOpen) && (!volumePopup.IsOpen))
                    {
                        // Without a host window the placement is left as it was and the toast
                        // still opens.
                        Window window = System.Windows.Window.GetWindow(this);
                        if (null != window)
                        {
                            volumeToastPopup.PlacementRectangle = VideoControlBar.GetVolumeToastPopUptPlacementRectangle(window, gdVolume);
                        }
                        volumeToastPopup.IsOpen = true;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            };

            vm.actSeedVod += OnSeekVod;
        }

        private void speedChange_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                speedPopup.IsOpen = true;
            }
            catch { }
        }

        private void RadioSpeedButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(sender is RadioButton btn)) { return; }

                // Each speed radio button carries its PlaySpeedItem in Tag; buttons without one
                // are ignored.
                if (!(btn.Tag is PlaySpeedItem speed)) { return; }

                vm?.SetPlayNowSpeedItem(speed);
            }
            catch { }
        }

        private void OnSeekVod(int iSeekTime, int iTotalTime)
        {
            try
            {
                if(vm.eVideoType != VelreNex.WelriVo.VideoType.Vod)
                {
                    return;
                }
                // Saved before the UI dispatch so that a later slider release uses the most recent
                // total.
                iLastTotaltime = iTotalTime;

                Helper.InvokeOnUIAsync(() =>
                {
                    // Skip the refresh while the user drags the slider; otherwise the incoming
                    // position would pull the thumb away from the pointer.
                    if (Mouse.LeftButton == MouseButtonState.Pressed && bMouseOnSlider)
                    {
                        return;
                    }
                    vm.sProgressTime = FormatTime(iSeekTime);
                    vm.sTotalTime = FormatTime(iTotalTime);
                    if (iTotalTime > 0)
                    {
                        // Progress is scaled to 0–10000: a seek time of 30000 out of 120000 gives
                        // 2500.
                        vm.dProgressValue = ((float)iSeekTime / (float)iTotalTime) * 10000.0f;
                    }
                    else
                    {
                        // With no positive total there is nothing to divide by, so progress goes
                        // back to the start.
                        vm.dProgressValue = 0;
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        private string FormatTime(int elapsed)
        {
            try
            {
                // The value is read as milliseconds: 3725000 becomes 01:02:05.
                var ts = TimeSpan.FromMilliseconds(elapsed);

                return $"{ts.Hours:D2}:{ts.Minutes:D2}:{ts.Seconds:D2}";
            }
            catch (Exception)
            {
            }
            // Reached only when formatting throws.
            return "";
        }

        private void OnClickPlay(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bVideoPlay = true;
                vm.DoRefreshStream(1);

                // Click reports carry the anchor, game and room ids as name/value pairs.
                var extraInfoReport = new List<Tuple<string, string>>();
                extraInfoReport?.Add(new Tuple<string, string>("anchor_uid", vm.lPid.ToString()));
                extraInfoReport?.Add(new Tuple<string, string>("game_id", vm.GetGameId().ToString()));
                extraInfoReport?.Add(new Tuple<string, string>("room_id", vm.GetRoomId().ToString()));

                WelriTo.ReportEventWithPropParam("click/play", "点击播放按钮", extraInfoReport, "直播间", "播放器/暂停按钮");
            }
            catch { }
        }

        private void OnClickPause(object sender, RoutedEventArgs e)
        {
            try
            {
                vm.bVideoPlay = false;
                vm.NoticePause();

                var extraInfoReport = new List<Tuple<string, string>>();
                extraInfoReport?.Add(new Tuple<string, string>("anchor_uid", vm.lPid.ToString()));
                extraInfoReport?.Add(new Tuple<string, string>("game_id", vm.GetGameId().ToString()));
                extraInfoReport?.Add(new Tuple<string, string>("room_id", vm.GetRoomId().ToString()));

                WelriTo.ReportEventWithPropParam("click/pause", "点击暂停按钮", extraInfoReport, "直播间", "播放器/暂停按钮");
            }
            catch { }
        }


        private void ProgressSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            
        }
        private void ProgressSlider_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void ProgressSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Seeking while paused resumes playback before the seek is sent.
                if (!vm.bVideoPlay)
                {
                    vm.bVideoPlay = true;
                    vm.DoRefreshStream(0);
                }

                // Reverses OnSeekVod's scaling: 2500 with a 120000 total gives 30000; with no
                // total received yet the result is 0.
                int iSeekTime = (int)((vm.dProgressValue / 10000) * iLastTotaltime);
                vm.SeekMatchVod(iSeekTime);
            }
            catch { }
        }

        private void ProgressSlider_MouseEnter(object sender, MouseEventArgs e)
        {
            bMouseOnSlider = true;
        }

        private void ProgressSlider_MouseLeave(object sender, MouseEventArgs e)
        {
            bMouseOnSlider = false;          
        }

        private void OnClickVolumeOpen(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unmute restores the level saved on mute, or 50 when no level above zero was
                // saved.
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
                // Only a nonzero volume is saved, so muting twice keeps the earlier level.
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

        private async Task NotifyVolumeChanged()
        {
            try
            {
                // Changes that arrive while a notification is pending return here; the pending
                // call reads vm.iVolume after its delay, so it sends the newest value.
                if (bVolumeRun)
                {
                    return;
                }
                bVolumeRun = true;

                // For example, several changes within 200 ms lead to a single notice with the
                // final volume.
                await Task.Delay(200);

                vm.NoticeVolume(vm.iVolume);
                if(vm.iVolume > 0)
                {
                    // Keeps iOldVolume current so that unmute returns to the last nonzero level.
                    vm.iOldVolume = vm.iVolume;
                }
                bVolumeRun = false;
            }
            catch
            {
            }
        }
        private void openVolume_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                HandleVolBtnEnter();
            }
            catch { }
        }
        private void HandleVolBtnEnter()
        {
            try
            {
                // Both volume buttons enter here; the hover flag keeps the timer from closing the
                // popup while a button is under the pointer.
                vm.bVolBtnHover = true;
                if (volHideTimer == null)
                {
                    volHideTimer = new System.Timers.Timer();
                    volHideTimer.Interval = 300;
                    volHideTimer.Elapsed += VolHideTimer_Elapsed;
                }
                // The timer keeps running while the popup is open and stops only when it closes
                // the popup.
                if (!volHideTimer.Enabled)
                {
                    volHideTimer.Start();
                }

                if (!volumePopup.IsOpen)
                {
                    volumePopup.IsOpen = true;
                }
            }
            catch { }
        }

        private void VolHideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so this quick check
                // avoids a UI dispatch while something is still hovered.
                if (vm.bVolBtnHover || vm.bVolPopupHover)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // Checked again on the UI thread, because the pointer may have come back
                        // between the first check and the dispatch.
                        if (vm.bVolBtnHover || vm.bVolPopupHover)
                        {
                            return;
                        }

                        volHideTimer.Stop();

                        volumePopup.IsOpen = false;
                    }
                    catch { }
                });
            }
            catch { }
        }

        private void openVolume_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the flag is cleared; closing is left to the timer, so the pointer can move
                // onto the popup before the next tick.
                vm.bVolBtnHover = false;
            }
            catch { }
        }

        private void muteVolume_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                HandleVolBtnEnter();
            }
            catch { }
        }

        private void muteVolume_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bVolBtnHover = false;
            }
            catch { }
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Grid hover counts like button hover in the timer's close check.
                vm.bVolPopupHover = true;
            }
            catch { }
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bVolPopupHover = false;
            }
            catch { }
        }
    }
}
