/*
 * Exposes the home page as a module plugin with a fixed module name. CreateElement builds a
 * HomePageEntry and optionally adds it to a parent collection, while SetBusData passes
 * configuration to the HomePageVm singleton's Init.
 */
using BelvaTra.Plugin.Interface;
using Zenterix.HomePage.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePage
{
    /// <summary>
    /// 插件实例,向HuyaWpf暴露这个实例
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        #region Methods

        public override FrameworkElement CreateElement(UIElementCollection parent = null, 
            Dictionary<string, object> cfg = null)
        {
            // Stays null when construction throws, since the exception is swallowed; if only
            // parent.Add throws, the already created control is still returned.
            FrameworkElement exElement = null;
            try
            {
                var ctrl = new HomePageEntry();
                exElement = ctrl;
                if (parent != null)
                {
                    parent.Add(ctrl);
                }
            }
            catch
            {
            }
            return exElement;
        }

        public override string GetModuleName()
        {
            return "Zenterix.HomePage";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            HomePageVm.Instance.Init(cfg);
        }

        #endregion Methods
    }
}
