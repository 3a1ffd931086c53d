/*
 * Shows the offline advertisement, bound to the OfflineAdvInfo held by the AdvertiseVm singleton,
 * and registers itself on that singleton so other code can reach this view. A resize keeps the
 * first-page grid at this control's size, but only while an ad is playing. Mouse enter and leave
 * set a hover flag on the model. Each handler logs an exception under the ad's show type instead
 * of letting it escape.
 */
using Zenterix.WatchPageEx.Advertise.Model;
using BelvaTra.Report;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchPageEx.Advertise.View
{
    /// <summary>
    /// OfflineAdvView.xaml 的交互逻辑
    /// </summary>
    public partial class OfflineAdvView : UserControl
    {
        private OfflineAdvInfo vm;

        public OfflineAdvView()
        {
            InitializeComponent();

            this.DataContext = this.vm = AdvertiseVm.Instance.advOfflineInfo;
            // Exposes this instance through the singleton; a later OfflineAdvView would replace
            // the reference.
            AdvertiseVm.Instance.offlineAdvView = this;

            this.SizeChanged += OfflineAdvView_SizeChanged;
        }

        private void OfflineAdvView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Before playback begins, resizes are ignored, and this handler runs again only on
                // the next size change.
                if (vm.bBeginPlayingAdv)
                {
                    FirstPageGrid.BackGrid.Width = this.ActualWidth;
                    FirstPageGrid.BackGrid.Height = this.ActualHeight;
                    FirstPageGrid.SetParentSize(this.ActualWidth, this.ActualHeight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        private void Adv_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                vm.bMouseEnter = true;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.eAdvShowType, ex.ToString() ?? "");
            }
        }

        private void Adv_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                vm.bMouseEnter = false;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.eAdvShowType, ex.ToString() ?? "");
            }
        }
    }
}
