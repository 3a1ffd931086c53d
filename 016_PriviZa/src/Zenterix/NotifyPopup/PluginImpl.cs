using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.NotifyPopup.Advertise.ViewModel;
using Zenterix.NotifyPopup.ViewModel;

namespace Zenterix.NotifyPopup
{
    /// <summary>
    /// Entry the main client loads; the popups are windows of their own, so it gives no element.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            // Registers the notify-popup ad reply on the bus.
            _ = AdvertiseVM.Instance;
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.NotifyPopup";
        }

        /// <summary>
        /// The notify switches of the client's settings.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg == null)
                    return;
                if (cfg.TryGetValue("RecvSubLiveNotify", out var sub) && sub is bool bSub)
                    AdViewModel.Instance.bRecvSubLiveNotify = bSub;
                if (cfg.TryGetValue("RecvRecommendNotify", out var rec) && rec is bool bRec)
                    AdViewModel.Instance.bRecvRecommendNotify = bRec;
                if (cfg.TryGetValue("IsAnchor", out var anchor) && anchor is bool bAnchor)
                    AdViewModel.Instance.bIsAnchor = bAnchor;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("SetBusData error: " + ex.Message);
            }
        }
    }
}
