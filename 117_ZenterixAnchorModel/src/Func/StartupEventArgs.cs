/*
 * Event arguments that carry a single boolean flag to handlers.
 */
namespace Zenterix.AnchorModel.Func
{
    using System;

    internal class StartupEventArgs : EventArgs
    {
        public bool bStartup { get; set; }
    }
}
