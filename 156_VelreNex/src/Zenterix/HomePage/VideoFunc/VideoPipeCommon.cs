/*
 * Wraps pipe events: an error event carrying a pipe name, and a read event copying a received
 * payload.
 */
using System;

namespace Zenterix.HomePage.VideoFunc
{
    public class PipeErrorEventArgs : EventArgs
    {
        public string sPipeName { get; set; }

    }

    class PipeReadEventArgs : EventArgs
    {
        public byte[] byteBuf { get; set; }

        public PipeReadEventArgs(ref byte[] recvBuf, int iLen)
        {
            byteBuf = new byte[iLen];
            // Skips the buffer's first four bytes, so recvBuf must hold at least iLen + 4 bytes.
            Array.Copy(recvBuf, 4, byteBuf, 0, iLen);
        }
    }
}
