/*
 * Client side of the pipe: opens an in-out asynchronous stream to a named pipe on a given server.
 * Connect blocks until connected, starts reading, then raises PipeConnectEvent; failures are
 * swallowed and raise no event.
 */
using System;
using System.IO.Pipes;


namespace MessageBus.Pipe
{
	public class ClientPipe : BasicPipe
	{
		private readonly NamedPipeClientStream _mPipe;
		public event EventHandler<EventArgs> PipeConnectEvent;

		public ClientPipe(string sServerName, string sPipeName)
		{
			_mPipe = new NamedPipeClientStream(
				sServerName,
				sPipeName,
				PipeDirection.InOut,
				PipeOptions.Asynchronous
				);
			SetPipeStream(_mPipe, sPipeName);
		}


		/// <summary>
		/// 连接
		/// </summary>
		public void Connect()
		{
			try
			{
				_mPipe.Connect();
				StartPipeReading();
				if (PipeConnectEvent != null)
					PipeConnectEvent(this, new EventArgs());
			}
			catch (Exception)
			{
			}
		}

		internal override int PipeId()
		{
			return 0;
		}
	}
}
