/*
 * Holds one packet's payload, copied out of the receive buffer without the 4-byte length prefix.
 */
using System;

namespace Zenterix.AnchorModel.Pipe
{
    public class PipeDataEventArgs : EventArgs
    {
        public int DataLen { get; set; }
        public byte[] DataBytes { get; set; }

        public PipeDataEventArgs(byte[] pData, int dataLen)
        {
            DataBytes = new byte[dataLen];
            // Copies dataLen bytes starting at index 4; for a 14-byte packet that is source bytes
            // 4 to 13 into a new 10-byte array.
            Array.Copy(pData, 4, DataBytes, 0, dataLen);
            DataLen = dataLen;
        }
    }
}
