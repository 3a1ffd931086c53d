/*
 * Lazily created singleton that opens the association window through a plug-in assembly. On first
 * use it loads the assembly from the application folder, picks the first type named PluginImpl,
 * creates an instance and resolves its SetBusData method; later calls reuse both. Every failure is
 * swallowed.
 */
using System;
using System.Reflection;

namespace Zenterix.TitleLayout.ViewModel
{
    public class AssociationVM
    {
        private static AssociationVM _instance = null;
        private static Object LockInstance = new Object();
        /// <summary>
        /// This uses double-checked locking: the lock is taken only while _instance is still null,
        /// and the second check stops two threads from both creating an instance.
        /// </summary>
        internal static AssociationVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new AssociationVM();
                    }
                }
            }
            return _instance;
        }

        System.Reflection.MethodInfo showAssociationMethod = null;
        object associationPlugin = null;
        internal void OpenAssociationWnd()
        {
            try
            {
                // The lookup is cached once found.
                if (showAssociationMethod == null)
                {
                    string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zenterix.Association.dll");
                    Assembly assembly = Assembly.LoadFile(path);
                    Type[] types = assembly.GetTypes();

                    foreach (Type type in types)
                    {
                        if (type.Name == "PluginImpl")
                        {
                            // The plug-in opens its window on any bus data (SetBusData(null)).
                            this.showAssociationMethod = type.GetMethod("SetBusData");
                            this.associationPlugin = Activator.CreateInstance(type);
                            break;
                        }
                    }
                }
                // If no PluginImpl type exists, the method stays null, nothing is invoked, and the
                // next call scans the assembly again.
                showAssociationMethod?.Invoke(associationPlugin, new object[] { null });
            }
            catch { }
        }
    }
}
