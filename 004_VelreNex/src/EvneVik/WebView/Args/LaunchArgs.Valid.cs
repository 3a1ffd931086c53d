using System;

namespace EvneVik.WebView.Args
{
    public partial class LaunchArgs
    {
        /// <summary>
        /// The web view needs the window it is shown in (the rule of Zenterix.IPC's LaunchArgs).
        /// </summary>
        public bool IsValid => ParentWindow != IntPtr.Zero;
    }
}
