/*
 * Code-behind for a small video overlay window that binds to the shared home page view model and
 * shows or hides the video controls. Mouse enter and leave toggle the controls directly. Volume
 * keys picked up by VolumeInputCapture change the volume, show the controls, and start a
 * 2.5-second timer that hides them again unless the pointer is over the window. Key capture runs
 * only while the window is loaded and visible. The enter-room buttons switch to the view model's
 * room ids and post a click report.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MsgBus;
using Zenterix.ViewFrame.HomePageEx.UI;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using Zenterix.ViewFrame.HomePageEx.Util;
using System.Windows.Input;
using Zenterix.MessageBus.CmdSwitchRoom;
using Zenterix.MessageBus.CommImpl;
using System.Windows.Interop;
using System.Timers;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.ViewFrame.HomePageEx
{
    /// <summary>
    /// VideoToolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class VideoToolWindow : Window
    {
        HomePageExViewModel vm = null;

        public VideoToolWindow()
        {
            // DataContext is assigned before InitializeComponent, so bindings created while the
            // XAML loads already find the shared view model.
            vm = HomePageExViewModel.Instance();
            DataContext = vm;

            InitializeComponent();
            this.UseLayoutRounding = true;

            _hideToolBarTimer.Elapsed += OnHideToolBarTimerOnElapsed;
            _volumeInputCapture.VolumeUp = OnHandleVolumeUp;
            _volumeInputCapture.VolumeDown = OnHandleVolumeDown;
        }

        readonly VolumeInputCapture _volumeInputCapture = new VolumeInputCapture();
        /// <summary>
        /// 2500 ms countdown for hiding the controls after a volume key. Its Elapsed event is
        /// raised on a thread-pool thread, not the UI thread.
        /// </summary>
        readonly Timer _hideToolBarTimer = new Timer(2500);
        private void OnHideToolBarTimerOnElapsed(object sender, ElapsedEventArgs args)
        {
            _hideToolBarTimer.Stop();
            // bSwitchLiveBtnVisible is true while the mouse is over the window (see
            // Window_MouseEnter), so the controls stay visible in that case.
            if (!vm.bSwitchLiveBtnVisible)
            {
                vm.bVideoControlVisible = false;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            _volumeInputCapture.Start();
        }

        /// <summary>
        /// Stop followed by Start restarts the countdown. For example, a press at 0 s shows the
        /// controls, a second press at 2 s restarts the timer, and the controls hide at 4.5 s.
        /// </summary>
        private void OnHandleVolumeUp()
        {
            vm.iVolumeValue = Volume.Increase(vm.iVolumeValue);
            if (!vm.bVideoControlVisible)
            {
                vm.bVideoControlVisible = true;
                _hideToolBarTimer.Start();
            }
            else
            {
                _hideToolBarTimer.Stop();
                _hideToolBarTimer.Start();
            }
        }

        private void OnHandleVolumeDown()
        {
            vm.iVolumeValue = Volume.Decrease(vm.iVolumeValue);
            if (!vm.bVideoControlVisible)
            {
                vm.bVideoControlVisible = true;
                _hideToolBarTimer.Start();
            }
            else
            {
                _hideToolBarTimer.Stop();
                _hideToolBarTimer.Start();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _volumeInputCapture.Stop();
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bVideoControlVisible = true;
                    vm.bSwitchLiveBtnVisible = true;
                    // The enter-room button is shown only while the view model reports a live
                    // stream. Mouse leave hides it in every case.
                    if(vm.IsLiving)
                    {
                        EnterLiveRoomButton.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception) { }
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bVideoControlVisible = false;
                    vm.bSwitchLiveBtnVisible = false;                   
                 
                }
                EnterLiveRoomButton.Visibility = Visibility.Hidden;
            }
            catch (Exception) { }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (vm != null)
            {
                // The slider value is truncated toward zero by the int cast, so 37.8 becomes 37.
                vm.iVolumeValue = (int)double.Parse(e.NewValue.ToString());
            }
        }

        private void lineStream_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                lineStreamPopup.IsOpen = true;
            }
            catch (Exception) { }
        }

        private void popup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Compares the string form of the new value with that of true, which copies
                    // the popup's visibility into bVideoControlPopupVisible.
                    if (e.NewValue.ToString() == true.ToString())
                    {
                        vm.bVideoControlPopupVisible = true;
                    }
                    else
                    {
                        vm.bVideoControlPopupVisible = false;
                    }
                }
            }
            catch (Exception) { }
        }

        private void EnterLiveRoomButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    CenterInfo.Instance().SwitchRoom(vm.lPid, vm.lTid, vm.lSid, "");
                }

                // Several controls share this handler. The control named EnterLiveRoomButton posts
                // the first event key, and any other Control posts the second.
                if (sender is Control btn)
                {
                    if (btn.Name == "EnterLiveRoomButton")
                    {
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/Video/EnterLiveroom1" });
                    }
                    else
                    {
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/Video/EnterLiveroom2" });
                    }
                }
            }
            catch { }
        }

        private void VideoControlGrid_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void CheckWindowFocus()
        {
            try
            {
                if (vm.IsLiving && !this.IsFocused)
                {
                    this.Focus();
                }
            }
            catch { }
        }

        private void EnterLiveRoomButton_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Starts key capture when the window becomes visible and stops it when hidden, so volume
        /// keys act only while the overlay can be seen.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue.ToString() == true.ToString())
            {
                _volumeInputCapture.Start();
            }
            else
            {
                _volumeInputCapture.Stop();
            }
        }
    }
}
