/*
 * Plain EventArgs, not Jce-serialized, carrying one flag named ExitExecution.
 */
using System;

namespace Zenterix.IPC.WebView.Args
{
    public class SynchronizeEventArgs : EventArgs
    {
        public bool ExitExecution { get; set; }
    }
}
