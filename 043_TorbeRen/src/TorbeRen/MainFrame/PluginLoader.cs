using System;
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
        /// Puts the page's element into the main window's page area, once, when its plugin is
        /// loaded; it shows while the frame is in the page's mode.
        /// </summary>
        public static void ShowPage(IModulePlugin plugin, MainVM.PageModeTag mode)
        {
            if (plugin == null || MainVM.Instance.mainWnd == null)
                return;
            Helper.InvokeOnUIAsync(() => AddPage(plugin, mode));
        }

        private static void AddPage(IModulePlugin plugin, MainVM.PageModeTag mode)
        {
            try
            {
                var page = plugin.CreateElement(MainVM.Instance.mainWnd.PageContainer.Children);
                if (page == null)
                {
                    LogUtils.Error(nameof(PluginLoader), $"page of {plugin.GetModuleName()} not created");
                    return;
                }
                page.Visibility = MainVM.Instance.ModeTag == mode ? Visibility.Visible : Visibility.Collapsed;
                MainVM.Instance.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(MainVM.ModeTag))
                    {
                        Helper.InvokeOnUIAsync(() => page.Visibility = MainVM.Instance.ModeTag == mode ? Visibility.Visible : Visibility.Collapsed);
                    }
                };
            }
            catch (Exception ex)
            {
                LogUtils.Error(nameof(PluginLoader), ex.Message);
            }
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
