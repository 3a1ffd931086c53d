using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using Zenterix.GameAcceleratorProxy.Helpers;
using Zenterix.GameAcceleratorProxy.ViewModels;

namespace Zenterix.GameAcceleratorProxy
{
    /// <summary>
    /// Loaded by name by the title bars (027): "CreateEntry" builds the booster entry, and the bus
    /// key "LaunchGameAccelerator" opens the accelerator.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            MainViewModel.Instance ??= new MainViewModel();
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            if (cfg == null || !cfg.ContainsKey("CreateEntry"))
                return null;

            var entry = new EntryLayout();
            parent?.Add(entry);
            return entry;
        }

        public override string GetModuleName()
        {
            return "Zenterix.GameAcceleratorProxy";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg != null && cfg.ContainsKey("LaunchGameAccelerator"))
            {
                LogHelper.LogInfo("SetBusData LaunchGameAccelerator");
                MainViewModel.Instance.OpenAccelerator("");
            }
        }
    }
}
