using System;
using System.Collections.Generic;
using System.Windows;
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
            return Load("Zenterix.Subscribe.dll");
        }

        public static IModulePlugin LoadEnterHistoryPage()
        {
            return Load("Zenterix.HistoryRecord.dll");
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
    }
}
