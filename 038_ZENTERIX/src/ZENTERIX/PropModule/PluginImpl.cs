using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.PropModule.Module.Banner;
using Zenterix.PropModule.Module.BarrageEasterEgg.UI;
using Zenterix.PropModule.ViewModel;
using WeekStarViewModel = Zenterix.PropModule.Module.WeekStar.ViewModel.WeekStarViewModel;

namespace Zenterix.PropModule
{
    /// <summary>
    /// Entry the watch and anchor pages load as Zenterix.PropModule.dll: CreateElement builds the
    /// view named by the key of cfg, SetBusData hands BeginLiving on to the view models.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            try
            {
                MsgBusImpl.Instance.RegiserMsg();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement result = null;
            try
            {
                if (cfg == null)
                {
                    return null;
                }
                // The toolbar goes into the caller's container; the layers are placed by the caller.
                if (cfg.ContainsKey("PropToolbar"))
                {
                    result = new PropToolbarEntry();
                    parent?.Add(result);
                }
                else if (cfg.ContainsKey("GiftAnimation"))
                {
                    result = new SendGiftAnimationLayout();
                }
                else if (cfg.ContainsKey("WorldBanner"))
                {
                    result = new BannerLayout();
                }
                else if (cfg.ContainsKey("BarrageEasterEggEffect"))
                {
                    result = new BarrageEasterEggEffectCtrl();
                }
                else if (cfg.ContainsKey("BarrageEasterEggPopup"))
                {
                    result = new BarrageEasterEggPopupParentCtrl();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return result;
        }

        public override string GetModuleName()
        {
            return "Zenterix.PropModule";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
            {
                return;
            }
            PropBarVM.Instance.SetBusData(cfg);
            EffectVM.Instance.SetBusData(cfg);
            WorldBannerVM.Instance.SetBusData(cfg);
            WeekStarViewModel.Instance.SetBusData(cfg);
        }
    }
}
