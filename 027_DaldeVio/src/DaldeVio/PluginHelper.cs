/*
 * Loads a module plugin by name through the shared PluginService instance. It runs either directly
 * on the caller's thread or as a task on the TaskService.OneTask scheduler. Both paths catch any
 * exception, log only its message and return null, so callers must test the result for null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using BelvaTra.Plugin;

using System.Threading;
using System.Threading.Tasks;

namespace DaldeVio
{
    class PluginHelper
    {
        public static IModulePlugin LoadModelPage(string name)
        {
            try
            {
               return PluginService.Instance.LoadPlugin(name);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
            return null;
        }

        /// <summary>
        /// The task completes with null rather than faulting when loading fails.
        /// </summary>
        public static Task<IModulePlugin> LoadModelPageAsync(string name)
        {
            return Task.Factory.StartNew<IModulePlugin>(() =>
            {
                IModulePlugin plugin = null;
                try
                {
                    plugin = PluginService.Instance.LoadPlugin(name);
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
                return plugin;
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
        }
    }
}
