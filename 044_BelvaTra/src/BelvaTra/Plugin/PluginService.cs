using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BelvaTra.Log;
using BelvaTra.Plugin.Interface;

namespace BelvaTra.Plugin
{
    /// <summary>
    /// Loads plug-in assemblies from the program's folder and keeps one PluginImpl per file name.
    /// </summary>
    public class PluginService
    {
        public static readonly PluginService Instance = new PluginService();

        private const string LogTag = "PluginService";
        private readonly Dictionary<string, IModulePlugin> _plugins = new Dictionary<string, IModulePlugin>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Folder the plug-in files are looked for in.</summary>
        public string PluginDir { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Returns the plug-in of the file, creating it on first use; null when the file, or a
        /// PluginImpl class deriving from IModulePlugin in it, is missing.
        /// </summary>
        public IModulePlugin LoadPlugin(string dllName)
        {
            if (string.IsNullOrEmpty(dllName))
                return null;
            lock (_plugins)
            {
                if (_plugins.TryGetValue(dllName, out var loaded))
                    return loaded;

                try
                {
                    string path = Path.Combine(PluginDir, dllName);
                    if (!File.Exists(path))
                    {
                        LogUtils.Error(LogTag, "plugin not found: " + path);
                        return null;
                    }

                    Assembly assembly = Assembly.LoadFrom(path);
                    // PluginImpl is often internal, so all types are searched, not only exported ones.
                    Type type = GetTypes(assembly).FirstOrDefault(t => t.Name == "PluginImpl" && !t.IsAbstract && typeof(IModulePlugin).IsAssignableFrom(t));
                    if (type == null)
                    {
                        LogUtils.Error(LogTag, "no PluginImpl in " + dllName);
                        return null;
                    }

                    var plugin = (IModulePlugin)Activator.CreateInstance(type, true);
                    _plugins[dllName] = plugin;
                    LogUtils.Log(LogTag, "loaded " + dllName);
                    return plugin;
                }
                catch (Exception ex)
                {
                    LogUtils.Error(LogTag, "load " + dllName + " error: " + ex);
                    return null;
                }
            }
        }

        private static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }

        public bool SetBusData(string dllName, Dictionary<string, object> data)
        {
            var plugin = LoadPlugin(dllName);
            if (plugin == null)
                return false;
            try
            {
                plugin.SetBusData(data);
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogTag, "SetBusData " + dllName + " error: " + ex);
                return false;
            }
        }

        /// <summary>
        /// Asks the plug-in through SetBusData; its answers come back in data.
        /// </summary>
        public bool GetBusData(string dllName, Dictionary<string, object> data)
        {
            return SetBusData(dllName, data);
        }
    }
}
