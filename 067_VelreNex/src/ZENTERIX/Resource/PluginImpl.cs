/*
 * Module plugin that names itself "Zenterix.Resource", creates no UI element and passes its bus
 * data on to ResourceManagerHelper.
 */
using BelvaTra.Plugin.Interface;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Resource
{
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Each constructor call overwrites this static field, so it refers to the most recently
        /// created instance.
        /// </summary>
        public static PluginImpl Instance;

        public PluginImpl()
        {
            Instance = this;
        }

        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object>? cfg = null)
        {
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.Resource";
        }

        public override void SetBusData(Dictionary<string, object>? cfg)
        {
            // cfg is passed on with the null-forgiving operator rather than checked, and any
            // exception thrown while handing it on is caught and dropped here.
            try
            {
                ResourceManagerHelper.Instance.SetData(cfg!);
            }
            catch { }
        }
    }
}
