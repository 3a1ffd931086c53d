/*
 * Event argument type that hands a ProcessToClient value to event handlers.
 */
namespace QuaneRex
{
    using System;
    public class ProcessToClientEventArgs : EventArgs
    {
        public ProcessToClient data
        {
            get;
            set;
        }
    }
}
