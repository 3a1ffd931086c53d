using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYouModuleEntry.ViewModel
{
    /// <summary>
    /// Reaches the companion room modules that the rooms load at run time instead of referencing: each
    /// module type names a dll and its static entry class, whose methods are called by name.
    /// </summary>
    public class ModuleManager
    {
        public enum ModuleType
        {
            MT_JiaoYouViewerModule,
            MT_LoveSong,
            // The order module of the plain room (177).
            JiaoYou
        }

        // MT_LoveSong has no module in this tree: its calls find no entry and do nothing.
        private static readonly Dictionary<ModuleType, KeyValuePair<string, string>> _modules = new Dictionary<ModuleType, KeyValuePair<string, string>>
        {
            { ModuleType.MT_JiaoYouViewerModule, new KeyValuePair<string, string>(Path.Combine("Local", "Zenterix.JiaoYou.dll"), "Zenterix.JiaoYouRoom.JiaoYouImpl") },
            { ModuleType.JiaoYou, new KeyValuePair<string, string>("Zenterix.JiaoYouOrder.dll", "Zenterix.JiaoYouOrder.JiaoYouOrderImpl") }
        };

        private static ModuleManager _instance = new ModuleManager();
        private readonly Dictionary<ModuleType, Type> _entries = new Dictionary<ModuleType, Type>();
        private readonly object _lock = new object();

        public static ModuleManager instance()
        {
            return _instance;
        }

        private Type GetEntry(ModuleType type)
        {
            lock (_lock)
            {
                Type entry;
                if (_entries.TryGetValue(type, out entry))
                {
                    return entry;
                }
                KeyValuePair<string, string> module;
                if (_modules.TryGetValue(type, out module))
                {
                    try
                    {
                        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.Key);
                        entry = Assembly.LoadFile(path).GetType(module.Value);
                    }
                    catch (Exception e)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Exception:ModuleManager->load {0}, {1}", module.Key, e.ToString()), true));
                    }
                }
                // A failed load is kept as null, so it is not retried on every call.
                _entries[type] = entry;
                return entry;
            }
        }

        public MethodInfo GetMethodInfo(ModuleType type, string sMethod)
        {
            return GetEntry(type)?.GetMethod(sMethod);
        }

        private object Invoke(ModuleType type, string sMethod, params object[] args)
        {
            return GetMethodInfo(type, sMethod)?.Invoke(null, args);
        }

        /// <summary>
        /// Puts the module's view into the grid; param goes to the module's CreateView as it is.
        /// </summary>
        public void CreateViwer(Grid grid, ModuleType type, object param)
        {
            var view = Invoke(type, "CreateView", param) as FrameworkElement;
            if (grid != null && view != null && !grid.Children.Contains(view))
            {
                grid.Children.Add(view);
            }
        }

        public void EntryLivingRoom(object room, ModuleType type)
        {
            Invoke(type, "EntryLivingRoom", room);
        }

        public void LeaveLivingRoom(ModuleType type)
        {
            Invoke(type, "LeaveLivingRoom", new object[] { null });
        }

        public Dictionary<long, Action<long, List<byte>>> GetRegisterList(ModuleType type, bool bIsClient)
        {
            return Invoke(type, "GetRegisterList", bIsClient) as Dictionary<long, Action<long, List<byte>>>
                ?? new Dictionary<long, Action<long, List<byte>>>();
        }
    }
}
