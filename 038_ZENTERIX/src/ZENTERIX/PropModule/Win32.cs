using System;

namespace Zenterix.PropModule
{
    internal static class Win32
    {
        /// <summary>Milliseconds since the system started.</summary>
        public static ulong GetTickCount64()
        {
            return (ulong)Environment.TickCount64;
        }
    }
}
