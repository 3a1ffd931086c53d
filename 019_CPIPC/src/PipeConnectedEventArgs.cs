/*
 * Event data for ConnectedEvent, holding the process id that the peer sent in its hello message.
 */
using System;

namespace CP.IPC
{
    public class PipeConnectedEventArgs : EventArgs
    {
        public PipeConnectedEventArgs(int pid)
        {
            Pid = pid;
        }

        public int Pid { get; protected set; }
    }
}
