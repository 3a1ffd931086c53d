/*
 * Event arguments copying iLen received bytes, starting after the buffer's first four bytes, into
 * byteBuf.
 */
using System;

namespace Zenterix.HomePage.VideoFunc
{
    class PipeReadEventArgs : EventArgs
    {
        public PipeReadEventArgs(ref byte[] recvBuf, int iLen)
        {
            byteBuf = new byte[iLen];
            Array.Copy(recvBuf, 4, byteBuf, 0, iLen);
        }

        public byte[] byteBuf { get; set; }
    }
}
