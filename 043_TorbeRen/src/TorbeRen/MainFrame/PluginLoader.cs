using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.UI;

namespace TorbeRen.MainFrame
{
    /// <summary>
    /// The page plug-ins of the frame, one file each, loaded from the program's folder. The lite
    /// frame has no home page, so none is loaded for it.
    /// </summary>
    public static class PluginLoader
    {
        public static IModulePlugin LoadEnterLives()
        {
            return Load("Zenterix.LivesPage.dll");
        }

        public static IModulePlugin LoadEnterClass()
        {
            return Load("Zenterix.ClassPage.dll");
        }

        public static IModulePlugin LoadEnterMatch()
        {
            return Load("Zenterix.MatchPage.dll");
        }

        public static IModulePlugin LoadEnterWatch()
        {
            return Load("Zenterix.WatchPageEx.dll");
        }

        public static IModulePlugin LoadEnterSearch()
        {
            return Load("Zenterix.SearchPage.dll");
        }

        public static IModulePlugin LoadEnterSubscribe()
        {
            return LoadFrame("Zenterix.Subscribe.dll");
        }

        public static IModulePlugin LoadEnterHistoryPage()
        {
            return LoadFrame("Zenterix.HistoryRecord.dll");
        }

        /// <summary>
        /// Puts the page's element in the main window's page area, shown while the frame is in the
        /// page's mode. Queued on the UI thread behind the skin that the plug-in's constructor
        /// queues, so the page finds its resources. The key of cfg names the element for plug-ins
        /// that make more than one.
        /// </summary>
        public static void CreatePage(IModulePlugin plugin, MainVM.PageModeTag mode, Dictionary<string, object> cfg = null)
        {
            if (plugin == null)
            {
                return;
            }
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    var page = plugin.CreateElement(MainVM.Instance.mainWnd?.PageContainer.Children, cfg);
                    if (page == null)
                    {
                        return;
                    }
                    MainVM.Instance.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == nameof(MainVM.ModeTag))
                        {
                            Helper.InvokeOnUIAsync(() => page.Visibility = MainVM.Instance.ModeTag == mode ? Visibility.Visible : Visibility.Collapsed);
                        }
                    };
                    page.Visibility = MainVM.Instance.ModeTag == mode ? Visibility.Visible : Visibility.Collapsed;
                }
                catch (Exception ex)
                {
                    LogUtils.Error(nameof(PluginLoader), ex.ToString());
                }
            });
        }

        /// <summary>
        /// Null when the file or its PluginImpl is missing; MainVM then tries again on the next
        /// message of that page.
        /// </summary>
        private static IModulePlugin Load(string dllName)
        {
            var plugin = PluginService.Instance.LoadPlugin(dllName);
            if (plugin == null)
            {
                LogUtils.Error(nameof(PluginLoader), $"page plugin {dllName} not loaded");
            }
            return plugin;
        }
   
        /// <summary>
        /// The follow and history pages hold no PluginImpl: their entry is the static
        /// Impl.CreateFrame of the file in the Local folder, as the view frame (076) loads them.
        /// </summary>
        private static IModulePlugin LoadFrame(string dllName)
        {
            var createFrame = FindCreateFrame(dllName);
            if (createFrame == null)
            {
                LogUtils.Error(nameof(PluginLoader), $"page {dllName} not loaded");
                return null;
            }
            return new FramePlugin(dllName, createFrame);
        }

        public static MethodInfo FindCreateFrame(string dllName)
        {
            try
            {
                string path = Path.Combine(PluginService.Instance.PluginDir, "Local", dllName);
                if (!File.Exists(path))
                {
                    return null;
                }
                var impl = Assembly.LoadFrom(path).GetType(Path.GetFileNameWithoutExtension(dllName) + ".Impl");
                return impl?.GetMethod("CreateFrame", BindingFlags.Public | BindingFlags.Static);
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(PluginLoader), ex.ToString());
                return null;
            }
        }

        private class FramePlugin : IModulePlugin
        {
            private readonly string _dllName;
            private readonly MethodInfo _createFrame;

            public FramePlugin(string dllName, MethodInfo createFrame)
            {
                _dllName = dllName;
                _createFrame = createFrame;
            }

            public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
            {
                var page = _createFrame.Invoke(null, null) as Page;
                if (page != null)
                {
                    parent?.Add(page);
                }
                return page;
            }

            public override string GetModuleName()
            {
                return Path.GetFileNameWithoutExtension(_dllName);
            }

            // The pages read their lists themselves; the Enter message carries nothing for them.
            public override void SetBusData(Dictionary<string, object> cfg)
            {
            }
        }
    }
}
