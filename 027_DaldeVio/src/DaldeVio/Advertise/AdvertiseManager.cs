/*
 * Loads the advertise plugin on demand and then signals it to initialise itself. The manager is a
 * single lazily created instance. InitAdvertiseModule loads the plugin on a scheduler task when
 * none is held yet, waits for that task, and then passes the plugin a bus-data dictionary keyed
 * "InitAdvertiseModule". Errors at either step are logged and swallowed.
 */
using System;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DaldeVio.Advertise
{
    public class AdvertiseManager
    {
        private IModulePlugin _advertisePlugin;
        private readonly object _pluginLock = new object();
        private static readonly Lazy<AdvertiseManager> Lazy = new Lazy<AdvertiseManager>(() =>
        {
            return new AdvertiseManager();
        });

        public static AdvertiseManager Instance => Lazy.Value;

        private void LoadAdvertiseModule()
        {
            try
            {
                lock (_pluginLock)
                {
                    // A failed load is caught below and leaves _advertisePlugin as it was, so a
                    // later InitAdvertiseModule call tries again.
                    _advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        public async void InitAdvertiseModule()
        {
            try
            {
                if (_advertisePlugin == null)
                {
                    // The await keeps SetBusData from running until the load task has finished on
                    // the TaskService.OneTask scheduler.
                    await Task.Factory.StartNew(LoadAdvertiseModule, default, TaskCreationOptions.None, TaskService.OneTask);
                }

                var busData = new Dictionary<string, object>
                {
                    { "InitAdvertiseModule", null }
                };

                // The null-conditional call skips the signal when loading failed and left no
                // plugin.
                _advertisePlugin?.SetBusData(busData);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }
    }
}
