/*
 * A toolbar control, also reachable through a lazily created shared instance, that turns user
 * input into JiaoyouVM calls: speaker and microphone volume, denoise and echo-cancel toggles,
 * order dispatch, pairing, and video effect filtering. SetContainer moves this single control
 * between host grids, because a WPF element can have only one parent. Slider changes are
 * throttled. The first change in a burst sets a flag and waits 200 ms, then sends whatever volume
 * the view model holds at that moment. The toggle handlers pass the view model's current flag
 * rather than the sender's state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using Zenterix.JiaoyouPage.ViewModel;
using Wup.Jce;
using VelreNex.WelriVo;

namespace Zenterix.JiaoyouPage.Module
{
    public partial class ToolUserControl : UserControl
    {
        #region Property

        /// <summary>
        /// Each flag is true while a delayed notice is pending, so further slider moves during the
        /// 200 ms wait return at once.
        /// </summary>
        private bool bVolumeRun = false;
        private bool bMicVolumeRun = false;

        private static Lazy<ToolUserControl> lazyInstance = new Lazy<ToolUserControl>(
            () =>
            {
                return new ToolUserControl();
            });

        public static ToolUserControl Instance => lazyInstance.Value;

        #endregion

        #region Method

        public ToolUserControl()
        {
            this.InitializeComponent();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                // This clears every child of the old grid, not only this control. Nothing is
                // removed when the old parent is not a Grid.
                if (this.Parent != null && this.Parent != gr)
                {
                    (this.Parent as Grid)?.Children.Clear();
                }
                // The control is added only to an empty grid. If gr already holds other children,
                // or already holds this control, it is left as is.
                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Event

        private void FXIconButton_Click(object sender, RoutedEventArgs e)
        {
            MikePopup.IsOpen = true;
        }

        private async void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            await NotifyVolumeChanged();
        }

        private async Task NotifyVolumeChanged()
        {
            try
            {
                if (bVolumeRun)
                {
                    return;
                }
                bVolumeRun = true;
                // Example: slider moves 10, 20, 30 within the delay produce one notice, carrying
                // the iVoiceVolume value read after the wait.
                await Task.Delay(200);
                JiaoyouVM vm = JiaoyouVM.Instance;
                vm.NoticeVoiceVolume(vm.iVoiceVolume);
                // A zero volume is not stored, so muting keeps the last audible level. For
                // example, 40 then 0 leaves iOldVoice at 40.
                if (vm.iVoiceVolume > 0)
                {
                    vm.iOldVoice = vm.iVoiceVolume;
                }
                bVolumeRun = false;
            }
            catch
            {
            }
        }

        private async void Mike_volume_slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            await NotifyMicVolumeChanged();
        }

        private async Task NotifyMicVolumeChanged()
        {
            try
            {
                if (bMicVolumeRun)
                {
                    return;
                }
                bMicVolumeRun = true;
                // The same 200 ms coalescing applies to the microphone volume, which has its own
                // flag so the two sliders do not block each other.
                await Task.Delay(200);
                JiaoyouVM vm = JiaoyouVM.Instance;
                vm.NoticeMicVolume(vm.iMikeVolume);
                bMicVolumeRun = false;
            }
            catch
            {
            }
        }

        private void cbDenoise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoyouVM vm = JiaoyouVM.Instance;
                vm.NoticeMicDenoise(vm.bDenoise);
            }
            catch
            {

            }
        }

        private void cbAEC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoyouVM vm = JiaoyouVM.Instance;
                vm.NoticeMicAEC(vm.bAEC);
            }
            catch
            {
            }
        }

        private void BtnSendOrder_OnClick(object sender, RoutedEventArgs e)
        {
            JiaoyouVM.Instance.DispatchOrderCommand(true);
        }

        private void BtnPairing_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoyouVM.Instance.ShowParingWindow(0L);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Video special  effects
        /// </summary>
        private void videoEffectShield_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The filter flag mirrors the checkbox, and a null (indeterminate) state counts as
                // false. The whole setting object is then posted on the message bus.
                JiaoyouVM.Instance.EffectFilterSetting.FilterVideoEffect =
                    this.checkVideoEffectShield.IsChecked == true;
                MsgService.PostMsg(JiaoyouVM.Instance.EffectFilterSetting);

                // A click report is sent with the current pid as its only property, after the
                // setting has been posted.
                List<Tuple<string, string>> ReportParam = new List<Tuple<string, string>>();
                ReportParam.Add(new Tuple<string, string>("pid", JiaoyouVM.Instance.GetCurLPid().ToString()));
                WelriTo.ReportEventWithPropParam("Click/Audience/LiveRoom/BarrageShielding/Gift", "", ReportParam, "", "");
            }
            catch
            {

            }
        }
        #endregion
    }

}
