/*
 * Entry point through which the plugin host reaches the association module: it supplies no
 * embedded element, names the module, and opens the main frame when bus data arrives.
 */
using BelvaTra.Plugin.Interface;
using System;
using System.Collections.Generic;
using Zenterix.Association.ViewModel;
using System.Windows.Controls;
using System.Windows;

namespace Zenterix.Association
{
    public class PluginImpl : IModulePlugin
    {
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.Association";
        }

        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                // The configuration passed in is ignored, so any call opens the main frame through
                // the shared view model.
                AssociationViewModel.VM.ShowMainFrame();
            }
            catch (System.Exception)
            {
            }
        }
    }
}
