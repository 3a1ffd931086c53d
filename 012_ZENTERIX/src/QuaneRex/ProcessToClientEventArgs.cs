/*
 * Event argument that carries one ProcessToClient message to its handlers.
 */
using System;

namespace QuaneRex
{
    public class ProcessToClientEventArgs : EventArgs
    {
        public ProcessToClient data { get; set; }
    }
}
