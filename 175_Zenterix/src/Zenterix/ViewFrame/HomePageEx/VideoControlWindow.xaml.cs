/*
 * Tool window over the home page video, bound to the shared HomePageExViewModel instance. Mouse
 * enter and leave toggle the view model's control visibility flags, and the enter-live-room button
 * is shown only while IsLiving is true. The volume slider and the line popup feed their state back
 * into the view model. Clicking enter-live posts navigation and play messages with the view
 * model's IDs, then a click report whose key depends on which control raised the click.
 */
using System;
using QuaneRex;
using Zenterix.ViewFrame.HomePageEx.VideoFunc;
using static Zenterix.MessageBus.CommImpl;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ViewFrame.HomePageEx.Model.Enum;
using Zenterix.ViewFrame.HomePageEx.ViewModel;
using Zenterix.ViewFrame.HomePageEx.Model;
using Zenterix.ViewFrame.HomePageEx.UI;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdReport;
namespace Zenterix.ViewFrame.HomePageEx
{
    public partial class VideoToolWindow : Window
    {

        private HomePageExViewModel vm = null;
        public VideoToolWindow()
        {
            // The DataContext is set before InitializeComponent so XAML bindings resolve to the
            // view model at once.
            vm = HomePageExViewModel.Instance();
            this.DataContext = vm;
            InitializeComponent();
        }

        private void Window_MouseEnter(Object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bVideoControlVisible = true;
                    vm.bSwitchLiveBtnVisible = true;
                    if (vm.IsLiving) EnterLiveRoomButton.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {
            }
        }

        private void Window_MouseLeave(Object sender, MouseEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.bVideoControlVisible = false;
                    vm.bSwitchLiveBtnVisible = false;
                }

                // The button is hidden even when vm is null, unlike the flags above.
                EnterLiveRoomButton.Visibility = Visibility.Hidden;
            }
            catch (Exception)
            {
            }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<System.Double> e)
        {
            if (vm != null)
            {
                // The slider value goes through its string form and is then truncated toward zero,
                // so 37.8 becomes 37.
                vm.iVolumeValue = (int)(Double.Parse(e.NewValue.ToString()));
            }
        }

        private void lineStream_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                lineStreamPopup.IsOpen = true;
            }
            catch (Exception)
            {
            }
        }

        private void popup_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // A bool NewValue prints as "True" or "False", so this mirrors the popup's
                    // visibility into bVideoControlPopupVisible.
                    if (e.NewValue.ToString() == "True")
                    {
                        vm.bVideoControlPopupVisible = true;
                    }
                    else
                    {
                        vm.bVideoControlPopupVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shared by more than one control: GoWatch is posted before PlayVideo, and the report key
        /// is chosen by the sender's Name, with "EnterLiveRoomButton" mapped to the first key and
        /// any other control to the second.
        /// </summary>
        private void EnterLiveRoomButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    Impl.PostMessage(new Zenterix.MessageBus.CmdPage.GoWatch());
                    Zenterix.MessageBus.CmdVideo.PlayVideo data = new Zenterix.MessageBus.CmdVideo.PlayVideo();
                    data.lTid = vm.lTid;
                    data.lSid = vm.lSid;
                    data.lPid = vm.lPid;
                    Impl.PostMessage(data);
                }

                Control cont = sender as Control;
                if (cont != null)
                {
                    if (cont.Name == "EnterLiveRoomButton")
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/Video/EnterLiveroom1" });
                    else
                        Impl.PostMessage(new ClickEvent { sEventKey = "Audience/HomePage_New/Video/EnterLiveroom2" });
                }

            }
            catch
            {
            }
        }
    }
}
