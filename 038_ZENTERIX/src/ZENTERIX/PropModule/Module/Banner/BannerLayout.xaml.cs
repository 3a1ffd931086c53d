/*
 * Shows or hides the world-banner and marquee areas based on the effect-filter flags read from
 * WorldBannerVM and HorseRaceVM. The constructor subscribes to the filter-change notification and
 * applies the current flags once. Each later change is queued to the UI thread and applied again.
 * Each child layout is created the first time its area is unfiltered and is then kept, so
 * filtering it again only collapses its grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.PropModule.Module.Banner.HorseRaceLamp;
using Zenterix.PropModule.Module.Banner.WorldBanner;
using Zenterix.PropModule.ViewModel;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.UI;

namespace Zenterix.PropModule.Module.Banner
{
    /// <summary>
    /// UI布局-动画效果容器
    /// </summary>
    public partial class BannerLayout : System.Windows.Controls.UserControl
    {
        private HorseRaceLayout       _horseRaceLayout;
        private WorldBannerLayout     _worldBannerLayout;

        public BannerLayout()
        {
            this.InitializeComponent();

            var vm = WorldBannerVM.Instance;
            // The subscription keeps this control in step with later filter changes; the direct
            // call below covers the flags as they stand at construction.
            vm.ActEffectFilterChange += this.OnEffectFilterOptionChange;

            this.EffectFilterOptionChange();
        }

        #region effect filter option change callback
        /// <summary>
        /// 跑马灯、广播横幅显示配置
        /// </summary>
        private void OnEffectFilterOptionChange()
        {
            // Queued through Helper.InvokeOnUIAsync because the method below changes grid
            // visibility and children, which WPF only permits on the UI thread.
            Helper.InvokeOnUIAsync(() =>
                {
                    this.EffectFilterOptionChange();
                });
        }

        /// <summary>
        /// 跑马灯、广播横幅显示配置
        /// </summary>
        private void EffectFilterOptionChange()
        {
            try
            {
                //是否过滤世界广播横幅
                var bWorldBannerFilter = WorldBannerVM.Instance.BEffectFilter;
                //控制台设置检测
                this.WorldBannerGrid.Visibility = bWorldBannerFilter ? Visibility.Collapsed : Visibility.Visible;
                // The null check means only the first unfiltered pass builds the layout, so
                // toggling the filter off and on never adds a second child.
                if (!bWorldBannerFilter && _worldBannerLayout == null)
                {
                    _worldBannerLayout = new WorldBannerLayout();
                    this.WorldBannerGrid.Children.Add(_worldBannerLayout);
                }

                //是否过滤跑马灯
                var bHorseRaceFilter = HorseRaceVM.Instance.bEffectFilter;
                //控制台设置检测
                this.HorseRaceGrid.Visibility = bHorseRaceFilter ? Visibility.Collapsed : Visibility.Visible;
                if (!bHorseRaceFilter && _horseRaceLayout == null)
                {
                    _horseRaceLayout = new HorseRaceLayout();
                    this.HorseRaceGrid.Children.Add(_horseRaceLayout);
                }
            }
            catch (Exception e)
            {
                // Any failure is only logged, with a null message logged as an empty string.
                LogHelper.LogError(e.Message ?? "");
            }
        }
        #endregion
    }
}
