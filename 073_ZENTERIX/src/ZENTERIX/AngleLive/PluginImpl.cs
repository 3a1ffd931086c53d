/*
 * Plugs the module into the host by creating the entry view, reporting its module name and
 * forwarding bus data to the shared AngleLiveVM.
 */
using System;
using System.Collections.Generic;

using BelvaTra.Plugin.Interface;
using System.Windows;
using System.Windows.Controls;
using Zenterix.AngleLive.ViewModel;

namespace Zenterix.AngleLive
{
    public class PluginImpl : IModulePlugin
    {
        public PluginImpl()
        {
        }

        /// <summary>
        /// Builds an EntryLayout and adds it to parent only when cfg is null; any non-null cfg, or
        /// an exception while building, returns null.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement fe = null ;
            try
            {
                if (cfg == null)
                {
                    fe = new EntryLayout();
                    parent?.Add(fe);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return fe;
        }

        public override string GetModuleName()
        {
            return @"Zenterix.AngleLive";
        }

        /// <summary>
        /// Errors from the view model are logged, not passed back to the host.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                AngleLiveVM.Instance.SetBusData(cfg);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public static bool bIsDiskSpaceEnough = true;
    }
}
