/*
 * Event data naming the pipe that failed, so handlers can ignore stale pipes.
 */
using System;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    public class PipeErrorEventArgs : EventArgs
    {
        public string sPipeName { get; set; }

        public PipeErrorEventArgs()
        {

        }
    }
}
