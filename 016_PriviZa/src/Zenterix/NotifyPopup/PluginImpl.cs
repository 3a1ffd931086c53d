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
                AdViewModel.Instance.SetBusData(cfg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("SetBusData error: " + ex.Message);
            }
        }
    }
}
