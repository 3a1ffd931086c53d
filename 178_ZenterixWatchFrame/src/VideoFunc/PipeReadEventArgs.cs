using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using ZENTERIX;
using System;
using System.Windows.Forms;

namespace Zenterix.WatchFrame.VideoFunc
{
    /// <summary>
    /// Carries the payload of one pipe read.
    /// </summary>
    internal class PipeReadEventArgs : EventArgs
    {
        /// <summary>
        ///     Gets the bytes that were read from the pipe.
        /// </summary>
        /// <value>A <see cref="byte[]"/> containing the bytes.</value>
        public byte[] byteBuf { get; set; }

        public PipeReadEventArgs(ref Byte[] recvBuf, int iLen)
        {
            byteBuf = new byte[iLen];
            // The copy starts at offset 4, so the first four bytes of recvBuf are skipped; recvBuf
            // must hold at least iLen + 4 bytes.
            System.Buffer.BlockCopy(recvBuf, 4, byteBuf, 0, iLen);
        }
    }
}
