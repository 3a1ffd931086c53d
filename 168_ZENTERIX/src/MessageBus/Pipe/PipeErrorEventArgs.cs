/*
 * Describes a read failure: pipe name, error code and message.
 */
using System;

namespace MessageBus.Pipe
{
	public class PipeErrorEventArgs : EventArgs
	{
		public string PipeName { get; set; } = "";
		public int ErrCode { get; set; }
		public string ErrDesc { get; set; } = "";
	}
}
