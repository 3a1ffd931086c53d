/*
 * Defines the event data for pipe errors and pipe reads, and copies a read payload out of the
 * receive buffer.
 */
using System;

namespace Zenterix.PlayerModel.VideoFunc
{
    public class PipeErrorEventArgs : EventArgs
    {
        public string sPipeName { get; set; }
        public int iErrorType { get; set; }
        public int iDataLength { get; set; }
    }
    internal class PipeReadEventArgs : EventArgs
    {
        public byte[] byteBuf { get; set; }
        public PipeReadEventArgs(ref byte[] recvBuf, int iLen)
        {
            byteBuf = new byte[iLen];
            // Skips the first 4 bytes of recvBuf and copies the next iLen bytes, so recvBuf must
            // hold at least iLen + 4 bytes.
            Array.Copy(recvBuf, 4, byteBuf, 0, iLen);
        }
    }
}
