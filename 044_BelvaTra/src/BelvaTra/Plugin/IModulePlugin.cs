using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BelvaTra.Plugin.Interface
{
    /// <summary>
    /// Entry of a plug-in assembly: its class named PluginImpl derives from this.
    /// </summary>
    public abstract class IModulePlugin
    {
        public abstract FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null);

        public abstract string GetModuleName();

        /// <summary>
        /// Data exchange with the plug-in; it may also write its answers into cfg.
        /// </summary>
        public abstract void SetBusData(Dictionary<string, object> cfg);
    }
}
