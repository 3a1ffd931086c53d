using System;
using System.Reflection;

namespace Zenterix.TitleLayout.ViewModel
{
    public class AssociationVM
    {
        private static AssociationVM _instance = null;
        private static Object LockInstance = new Object();
        /// <summary>
        /// Double-checked lock, so concurrent first callers share one instance.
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
        internal void OpenAssociationWnd()
        {
            try
            {
                // The lookup is cached once found. If no FrameImpl type exists, the method stays
                // null, so every call rescans the assembly and invokes nothing.
                if (showAssociationMethod == null)
                {
                    string path = Environment.CurrentDirectory + "\\Zenterix.Association.dll";
                    Assembly assembly = Assembly.LoadFile(path);
                    Type[] types = assembly.GetTypes();

                    foreach (Type type in types)
                    {
                        if (type.Name == "FrameImpl")
                        {
                            // ShowAssociationWnd is invoked as a static method with no arguments.
                            this.showAssociationMethod = type.GetMethod("ShowAssociationWnd");
                            break;
                        }
                    }
                }
                showAssociationMethod?.Invoke(null, null);
            }
            catch { }
        }
    }
}
