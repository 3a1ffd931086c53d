using System;
using System.Linq;

namespace Zenterix.AnchorFrame.Func
{
    /// <summary>
    /// Tells subscribers whether the program starts with the system.
    /// </summary>
    class StartupEventArgs : EventArgs
    {
        /// <summary>
        /// Whether to boot from the system
        /// </summary>
        public bool bStartup { get; set; }
    }
}
