/*
 * Event data for received frames. EndPoint uses the byte constructor and sets Len to the whole
 * array, while the string constructor leaves Data null.
 */
using System;

namespace Zenterix.CloudGame.Shared.IPC
{
    public class PipeEventArgs : EventArgs
    {
        public byte[] Data { get; protected set; }

        public int Len { get; protected set; }

        public string String { get; protected set; }

        public PipeEventArgs(string str)
        {
            String = str;
        }

        public PipeEventArgs(byte[] data, int len)
        {
            Data = data;
            Len = len;
        }
    }
}
