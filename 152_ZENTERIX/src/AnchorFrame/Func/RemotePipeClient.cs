/*
 * Event data for pipe reads, whose bytes are copied out of a received buffer, and for pipe errors,
 * whose details are filled in through setters after construction.
 */
namespace Zenterix.AnchorFrame.Func {
    using System;
    using Zenterix.MessageBus;

    #region " 事件拉管道 "

    internal class PipeReadEventArgs : System.EventArgs {
        public byte[] byteBuf { get; set; }

        public PipeReadEventArgs(ref byte[] recvBuf, int iLen) : base() {
            byteBuf = new byte[iLen];
            // Skips recvBuf's first 4 bytes, so it must hold at least iLen + 4 bytes; e.g. iLen 10
            // copies indices 4 to 13.
            Array.Copy(recvBuf, 4, byteBuf, 0, iLen);
        }
    }

    public class PipeErrorEventArgs : System.EventArgs {
        public string sPipeName { get; set; }
        public int iErrorType { get; set; }
        public int iDataLength { get; set; }

        public PipeErrorEventArgs() : base() { }
    }

    #endregion
}
