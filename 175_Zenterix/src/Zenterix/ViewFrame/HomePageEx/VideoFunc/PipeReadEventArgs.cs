/*
 * Holds one received pipe frame body, copied out of the shared receive buffer.
 */
using System;

namespace Zenterix.ViewFrame.HomePageEx.VideoFunc
{
    class PipeReadEventArgs : EventArgs
    {
        public byte[] byteBuf { get; set; }

        public PipeReadEventArgs(ref byte[] recvBuf, int iLen)
        {
            byteBuf = new byte[iLen];
            // Starts at offset 4 to skip the length header; recvBuf must hold at least 4 + iLen
            // bytes.
            Array.Copy(recvBuf, 4, byteBuf, 0, iLen);
        }

    }
}
