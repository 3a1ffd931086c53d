/*
 * Carries one received payload, copied out of the frame buffer past the 4-byte header.
 */
using System;

namespace MessageBus.Pipe
{
	public class PipeDataEventArgs : EventArgs
	{
		public int DataLen { get; set; }
		public byte[] DataBytes { get; set; }

		public PipeDataEventArgs(byte[] pData, int dataLen)
		{
			DataBytes = new byte[dataLen];
			Array.Copy(pData, BasicPipe.HeadLen, DataBytes, 0, dataLen);
			DataLen = dataLen;
		}
	}
}
