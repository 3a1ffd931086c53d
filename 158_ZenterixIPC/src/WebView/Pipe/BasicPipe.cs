/*
 * Base for both pipe ends. Outgoing bytes are wrapped in an OblaRa.SecBusiness and handed to the
 * subclass's SendNotify. Subclasses report incoming data, connection, closing and errors through
 * the protected On methods, which log and raise the public events. Connection state is left to the
 * subclass.
 */
using System;
using System.Collections.Generic;
using Zenterix.IPC.Log;

namespace Zenterix.IPC.WebView.Pipe
{
	public abstract class BasicPipe
	{
		public class PipeDataReadEventArgs : EventArgs
		{
			public byte[] DataBytes { get; set; }
		}

		public delegate void ReadPipeDataEventDelegate(object sender, PipeDataReadEventArgs args);

		public delegate void PipeConnectEventDelegate(object sender, EventArgs e);

		public delegate void PipeClosedEventDelegate(object sender, EventArgs e);

		public delegate void PipeErrorEventDelegate(object sender, ErrorArgs e);

		public event ReadPipeDataEventDelegate EventReadData;
		public event PipeConnectEventDelegate EventPipeConnect;
		public event PipeClosedEventDelegate EventPipeClosed;

		public event PipeErrorEventDelegate EventPipeError;

		protected abstract void SendNotify(OblaRa.SecBusiness notifyContent);

		public void WriteByteArray(byte[] contents)
		{
			// The byte array is copied into a new list, so later changes to contents do not alter
			// what is sent.
			var content = new OblaRa.SecBusiness
			{
				vData = new List<byte>(contents)
			};
			SendNotify(content);
		}

		protected void OnReadPipeData(object sender, PipeDataReadEventArgs args)
		{
			try
			{
				EventReadData?.Invoke(sender, args);
			}
			catch (Exception e)
			{
				// A subscriber that throws is treated as a broken pipe: the error is logged and
				// EventPipeClosed is raised, but the subclass's ClosePipe is not called here.
				Logging.Impl.Exception($"Read Pipe Data Failed! dataLen=>{args?.DataBytes?.Length}, exception=>{e}");

				OnClosePipe(this, null);
			}
		}

		protected void OnClosePipe(object sender, EventArgs args)
		{
			Logging.Impl.Info("Pipe Closed!");

			EventPipeClosed?.Invoke(sender, args);
		}

		protected void OnPipeConnected(object sender, EventArgs args)
		{
			Logging.Impl.Info("Pipe Connected!");
			EventPipeConnect?.Invoke(sender, args);
		}

		protected void OnPipeError(object sender, ErrorArgs e)
		{
			Logging.Impl.Error($"Pipe Error! error=>{e}");
			EventPipeError?.Invoke(sender, e);
		}

		protected abstract bool IsPipeConnected();

		public bool IsConnected
		{
			get { return IsPipeConnected(); }
		}

		public abstract void ClosePipe();
	}
}
