using System;
using System.Collections.Generic;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using VelreNex.SolvoVo;
using Wup.Jce;

namespace DaldeVio.ViewModel
{
    /// <summary>
    /// Turns the page messages of the bus into the page plug-ins they name. Pages that live in
    /// this assembly (search, subscribe, history) and the live room (SolteRen.exe) have no entry.
    /// Touches no WPF type, so the routing can run without a window.
    /// </summary>
    public class PluginLoader
    {
        private static readonly Dictionary<string, string> PagePlugins = new Dictionary<string, string>
        {
            { typeof(EnterHomePage).ToString(), "Zenterix.HomePage.dll" },
            { typeof(EnterLives).ToString(), "Zenterix.LivesPage.dll" },
            { typeof(EnterClass).ToString(), "Zenterix.ClassPage.dll" },
            { typeof(EnterMatch).ToString(), "Zenterix.MatchPage.dll" },
        };

        private readonly Func<string, IModulePlugin> _load;
        private readonly Dictionary<string, IModulePlugin> _plugins = new Dictionary<string, IModulePlugin>();

        public PluginLoader() : this(PluginService.Instance.LoadPlugin)
        {
        }

        public PluginLoader(Func<string, IModulePlugin> load)
        {
            _load = load;
        }

        /// <summary>
        /// The plug-in file of a message's full type name, or null when it opens no page plug-in.
        /// </summary>
        public static string GetPluginName(string uri)
        {
            return uri != null && PagePlugins.TryGetValue(uri, out var name) ? name : null;
        }

        /// <summary>
        /// Loads the plug-in of the message on first use (again after a failed load) and hands it
        /// the message keyed by its type name, as the plug-ins' SetBusData expect.
        /// Returns false when the message names no plug-in or the plug-in cannot be loaded.
        /// </summary>
        public bool Route(JceStruct msg)
        {
            var uri = msg?.GetType().ToString();
            var name = GetPluginName(uri);
            if (name == null)
            {
                return false;
            }

            IModulePlugin plugin;
            lock (_plugins)
            {
                if (!_plugins.TryGetValue(name, out plugin) || plugin == null)
                {
                    plugin = _load(name);
                    _plugins[name] = plugin;
                }
            }

            if (plugin == null)
            {
                LogHelper.LogError($"page plugin {name} not loaded for {uri}");
                return false;
            }

            plugin.SetBusData(new Dictionary<string, object> { { uri, msg } });
            return true;
        }

        /// <summary>
        /// The plug-in already loaded for a page message, or null.
        /// </summary>
        public IModulePlugin GetLoaded(string uri)
        {
            var name = GetPluginName(uri);
            lock (_plugins)
            {
                return name != null && _plugins.TryGetValue(name, out var plugin) ? plugin : null;
            }
        }
    }
}
