/*
 * Event arguments that carry one settable string naming a pipe.
 */
using System;

namespace Zenterix.HomePage.VideoFunc
{
    public class PipeErrorEventArgs : EventArgs
    {
        public string sPipeName { get; set; }
    }
}
