/*
 * Carries one directory path, sEngineDir, as event data for handlers.
 */
using System;

namespace Zenterix.AnchorFrame.Func
{
    public class StartupPathEventArgs : EventArgs
    {
        /// <summary>
        /// Start path
        /// </summary>
        public string sEngineDir { get; set; }
    }
}
