using System;
using System.IO;
using System.Reflection;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.JiaoYouModuleEntry.ViewModel
{
    /// <summary>
    /// Reaches the companion modules, which the rooms load from their files instead of referencing,
    /// through the static methods of each module's entry class.
    /// </summary>
    public class ModuleManager
    {
        public enum ModuleType
        {
            JiaoYou = 0,
        }

        private static ModuleManager _instance = null;
        private static object LockInstance = new object();

        public static ModuleManager instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new ModuleManager();
                    }
                }
            }
            return _instance;
        }

        private ModuleManager()
        {
        }

        /// <summary>
        /// The public static method of the module's entry class, or null when the module's file is
        /// not installed beside the client or has no such method.
        /// </summary>
        public MethodInfo GetMethodInfo(ModuleType type, string sMethodName)
        {
            try
            {
                string sDll;
                string sEntry;
                switch (type)
                {
                    case ModuleType.JiaoYou:
                        sDll = "Zenterix.JiaoYouOrder.dll";
                        sEntry = "Zenterix.JiaoYouOrder.JiaoYouOrderImpl";
                        break;
                    default:
                        return null;
                }

                string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sDll);
                if (!File.Exists(sPath))
                {
                    return null;
                }
                Type entry = Assembly.LoadFrom(sPath).GetType(sEntry);
                return entry?.GetMethod(sMethodName, BindingFlags.Public | BindingFlags.Static);
            }
            catch (Exception e)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("ModuleManager.GetMethodInfo {0}.{1}: {2}", type, sMethodName, e.Message), true));
                return null;
            }
        }
    }
}
