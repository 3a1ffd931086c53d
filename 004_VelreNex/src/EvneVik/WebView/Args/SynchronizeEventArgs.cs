/*
 * Event arguments with one settable ExitExecution flag that defaults to false.
 */
using System;

namespace EvneVik.WebView.Args
{
    public class SynchronizeEventArgs : EventArgs
    {
        public bool ExitExecution{ get; set;}
    }
}
