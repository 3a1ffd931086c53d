/*
 * Carries the peer's process id from its hello when EndPoint raises ConnectedEvent.
 */
using System;

namespace Zenterix.CloudGame.Shared.IPC
{
    public class PipeConnectedEventArgs : EventArgs
    {
        public int Pid { get; protected set; }

        public PipeConnectedEventArgs(int pid)
        {
            Pid = pid;
        }
    }
}
