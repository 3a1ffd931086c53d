using BelvaTra.Log;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;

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
