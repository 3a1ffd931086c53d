/*
 * Event data that hands a received message's payload bytes to subscribers.
 */
using System;

namespace Zenterix.IPC
{
    public class RecvArgs : EventArgs
    {
        public byte[] vData { get; set; }
    }
}
