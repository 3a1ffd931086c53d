/*
 * Holds one shared advertise plugin and routes UI element creation and bus data to it.
 * InitAdvertiseModule must run first: until the plugin is loaded, CreateAdvertiseElement returns
 * null and SetAdvertiseBusData returns false. The init message is sent from a task scheduled on
 * TaskService.Current, not on the caller's stack.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;

namespace DaldeVio.Helpers
{
    public class AdvertiseManager
    {
        private static readonly Lazy<AdvertiseManager> Lazy = new Lazy<AdvertiseManager>(() => new AdvertiseManager());
        public static AdvertiseManager Instance => Lazy.Value;

        private IModulePlugin _advertisePlugin;

        public void InitAdvertiseModule()
        {
            try
            {
                // ??= keeps repeated calls from loading the plugin again; if loading gives null,
                // the next call tries again.
                _advertisePlugin ??= PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                if (_advertisePlugin != null)
                {
                    Task.Factory.StartNew(() =>
                    {
                        var parms1 = new Dictionary<string, object> { { "InitAdvertiseModule", null } };
                        _advertisePlugin?.SetBusData(parms1);
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public FrameworkElement CreateAdvertiseElement(Grid gr, Dictionary<string, object> cfg)
        {
            if (gr == null)
            {
                return null;
            }

            // The grid's Children collection is handed to the plugin together with cfg; null also
            // comes back while no plugin is loaded.
            return _advertisePlugin?.CreateElement(gr.Children, cfg);
        }

        public bool SetAdvertiseBusData(Dictionary<string, object> cfg)
        {
            if (_advertisePlugin == null)
            {
                return false;
            }

            _advertisePlugin.SetBusData(cfg);
            return true;
        }
    }
}
