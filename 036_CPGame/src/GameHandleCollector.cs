using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CP.Game
{
    /// <summary>
    /// Counts native handles by type in the framework's HandleCollector, so that many open handles
    /// (DCs) make the GC collect sooner.
    /// </summary>
    internal static class GameHandleCollector
    {
        private static readonly List<HandleCollector> _collectors = new List<HandleCollector>();

        // expense is the weight of a handle of the type; HandleCollector counts handles alone.
        internal static Int32 RegisterType(string typeName, Int32 expense, Int32 initialThreshold)
        {
            lock (_collectors)
            {
                _collectors.Add(new HandleCollector(typeName, initialThreshold));
                return _collectors.Count - 1;
            }
        }

        internal static IntPtr Add(IntPtr handle, Int32 type)
        {
            _collectors[type].Add();
            return handle;
        }

        internal static IntPtr Remove(IntPtr handle, Int32 type)
        {
            _collectors[type].Remove();
            return handle;
        }
    }
}
