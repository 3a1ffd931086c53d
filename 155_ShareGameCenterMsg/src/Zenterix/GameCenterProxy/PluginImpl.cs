using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;

namespace Zenterix.GameCenterProxy
{
    /// <summary>
    /// Loads the game center when it is loaded and hands it to BusImpl, which forwards the bus's
    /// game messages to it.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
            BusImpl.Instance.SetGameCenterPlugin(PluginService.Instance.LoadPlugin("Zenterix.GameCenter.dll"));
        }

        public override string GetModuleName()
        {
            return "Zenterix.GameCenterProxy";
        }

        /// <summary>
        /// This module has no view of its own; the game center adds its element to the parent.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            return BusImpl.Instance.GameCenterPlugin?.CreateElement(parent, cfg);
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            BusImpl.Instance.AnswerBusData(cfg);
        }
    }
}
