/*
 * Drives a playback toolbar bound to the shared VideoVM instance. Seek notices arrive through
 * CommImpl and are applied on the UI thread to the time labels and to a progress slider scaled
 * 0–10000. Releasing the slider turns its position back into milliseconds using the last total
 * time seen. Play, pause, stop, mute and restore update VideoVM and call VideoImpl. Full-screen
 * and minimised-mode requests are posted through CenterInfo.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.PlayerModel.ViewModel;
using MsgBus;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.PlayerModel
{
    using MsgBus = global::MsgBus;
    /// <summary>
    /// Interaction logic for VodToolBar.xaml
    /// </summary>
    public partial class VodToolBar : UserControl
    {
        /// <summary>
        /// Written by each seek notice and read when the slider is released, to turn slider units
        /// into milliseconds.
        /// </summary>
        private int _iLastTotaltime = 0;
        private VideoVM video_vm_;
        /// <summary>
        /// Set by the slider's mouse enter and leave handlers. Together with the left button state,
        /// it tells whether the user is dragging.
        /// </summary>
        private bool bMouseOnSlider = false;

        public VodToolBar()
        {
            InitializeComponent();
            // Starts hidden until OnVideoToolVisibleChanged shows it.
            this.Visibility = Visibility.Hidden;
            video_vm_ = VideoVM.Instance();
            video_vm_.FullScreenModeChangedAction = _onFullScreenModeChangedAction;
            this.DataContext = video_vm_;

            CommImpl.Impl.Register(typeof(WndSeekVodNotice),
                (obj) =>
                {
                    WndSeekVodNotice seek_vod_notice = obj as WndSeekVodNotice;
                    if (seek_vod_notice == null) return;
                    // A notice with a seek time of zero is dropped entirely, and its total time is
                    // not recorded either.
                    if (seek_vod_notice.iSeekTime == 0) return;
                    _iLastTotaltime = seek_vod_notice.iTotalTime;
                    // Runs directly when already on the UI thread and otherwise queues to the
                    // dispatcher, because the notice callback can arrive on another thread.
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (Mouse.LeftButton == MouseButtonState.Pressed && bMouseOnSlider)
                        {
                            //鼠标已经按下了不要设置slider的值，就允许拖动操作了
                            return;
                        }

                        // Reset disables the toolbar, and the next real notice turns it back on.
                        if (!IsEnabled)
                        {
                            IsEnabled = true;
                        }
                        CurrentTimeTextBlock.Text = FormatTime(seek_vod_notice.iSeekTime);
                        TotalTimeTextBlock.Text = FormatTime(seek_vod_notice.iTotalTime);
                        if (seek_vod_notice.iTotalTime > 0)
                        {
                            // A seek of 30000 ms in a total of 120000 ms puts the slider at 2500.
                            ProgressSlider.Value = (float)seek_vod_notice.iSeekTime / (float)seek_vod_notice.iTotalTime * 10000;

                        }
                        else
                        {
                            // A total of zero would divide by zero, so the slider resets to the
                            // start instead.
                            ProgressSlider.Value = 0;
                        }
                    });
                });
        }

        private string FormatTime(int elapsed)
        {
            var time_span = TimeSpan.FromMilliseconds(elapsed);
            // Uses only the Hours component, so days are dropped. For example, 90061000 ms shows
            // as 01:01:01.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", time_span.Hours, time_span.Minutes, time_span.Seconds);
        }

        private void _onFullScreenModeChangedAction(bool fullscreen)
        {

        }

        private void OnClickPlay(object sender, RoutedEventArgs e)
        {
            // The flag is set before the resume call, so bound controls update even if the call
            // fails.
            VideoVM.Instance().bPlaying = true;
            VideoImpl.ResumeVod();
        }

        private void OnClickPause(object sender, RoutedEventArgs e)
        {
            VideoVM.Instance().bPlaying = false;
            VideoImpl.PauseVideo();
        }

        private void OnClickStop(object sender, RoutedEventArgs e)
        {
            VideoVM.Instance().bPlaying = false;
            VideoImpl.StopVideo();
        }

        private void VolumeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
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
                // Seeking while paused resumes playback first.
                if (!VideoVM.Instance().bPlaying)
                {
                    VideoVM.Instance().bPlaying = true;
                    VideoImpl.ResumeVod();
                }

                // Reverses the notice scaling: a slider value of 2500 with a total of 120000 gives
                // 30000 ms.
                video_vm_.iProgressValue = (int)(ProgressSlider.Value / 10000 * _iLastTotaltime);
            }
            catch
            {
            }
        }

        private void OnClickVolumeClose(object sender, RoutedEventArgs e)
        {
            try
            {
                // Remembers the volume before muting so OnClickVolumeOpen can restore it.
                VideoVM.Instance().iLastVolumeValue = VideoVM.Instance().iVolumeValue;
                VideoVM.Instance().iVolumeValue     = 0;
            }
            catch
            {
            }
        }
        private void OnClickVolumeOpen(object sender, RoutedEventArgs e)
        {
            try
            {
               // Restores whatever was saved at the last mute. With no earlier mute, it uses
               // VideoVM's current iLastVolumeValue.
               VideoVM.Instance().iVolumeValue  = VideoVM.Instance().iLastVolumeValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Showing sets Visibility directly, so the caller has to be on the UI thread, while hiding
        /// is dispatched. Visibility is only written when it actually changes.
        /// </summary>
        internal void OnVideoToolVisibleChanged(bool bVisible)
        {
            if (bVisible)
            {
                if (this.Visibility != Visibility.Visible)
                    this.Visibility = Visibility.Visible;
            }
            else
            {
                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (this.Visibility != Visibility.Collapsed)
                        this.Visibility = Visibility.Collapsed;
                });
            }
        }

        private void OnClickEnterFull(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().PostMessage(LocalCenterDefine.LC_UI2Mainframe_NotifyFullScreen, new MsgBus.LocalCenter.NotifyFullScreen() { bFull = true });

                // A log entry is posted only when entering full screen, not when leaving.
                MessageBus.CmdLog.TafLog log = new TafLog("Click Full Screen", false);
                CommImpl.Impl.PostMessage(log);
            }
            catch 
            {                
            }
        }

        private void OnClickExitFull(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().PostMessage(LocalCenterDefine.LC_UI2Mainframe_NotifyFullScreen, new MsgBus.LocalCenter.NotifyFullScreen() { bFull = false });
            }
            catch
            {
            }
        }

        private void OnClickEnterMin(object sender, RoutedEventArgs e)
        {
            try
            {
                // Enters minimised mode with bPlayVideo false and then sets the view-model flag.
                // Exceptions are swallowed.
                CenterInfo.Instance().PostMessage(LocalCenterDefine.LC_UI2Mainframe_NotifyVideoMin, new MsgBus.LocalCenter.NotifyVideoMin() { bEnter = true, bPlayVideo = false });
                video_vm_.bMinVideoMode = true;
            }
            catch
            {
            }
        }

        private void OnClickExitMin(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers, this one has no try block, so an exception from
            // PostMessage propagates.
            CenterInfo.Instance().PostMessage(LocalCenterDefine.LC_UI2Mainframe_NotifyVideoMin, new MsgBus.LocalCenter.NotifyVideoMin() { bEnter = false });
            video_vm_.bMinVideoMode = false;
        }

        /// <summary>
        /// Clears the progress display and disables the toolbar until the next non-zero seek notice
        /// re-enables it.
        /// </summary>
        public void Reset()
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ProgressSlider.Value = 0;
                CurrentTimeTextBlock.Text = "00:00:00";
                TotalTimeTextBlock.Text = "00:00:00";
                IsEnabled = false;
            });
        }

        private void ProgressSlider_MouseEnter(object sender, MouseEventArgs e)
        {
            bMouseOnSlider = true;
        }

        private void ProgressSlider_MouseLeave(object sender, MouseEventArgs e)
        {
            bMouseOnSlider = false;
        }
    }
}
