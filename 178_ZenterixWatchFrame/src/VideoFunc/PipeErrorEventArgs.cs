/*
 * Event arguments that carry one value, the pipe name sPipeName.
 */
using System;

namespace Zenterix.WatchFrame.VideoFunc
{
    public class PipeErrorEventArgs : EventArgs
    {
        public string sPipeName { get; set; } 
    }
}
