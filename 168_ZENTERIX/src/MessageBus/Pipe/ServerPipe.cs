/*
 * Server side of the pipe: creates a message-mode, in-out named pipe server and starts waiting for
 * a client in the constructor. When a client connects, the callback ends the wait, raises
 * PipeConnectEvent and only then starts reading; failures there are swallowed.
 */
using System;
using System.IO.Pipes;


namespace MessageBus.Pipe
{
	public class ServerPipe : BasicPipe
	{
		private readonly NamedPipeServerStream _mPipe;
		private readonly int _mNPipeId;
		public event EventHandler<EventArgs> PipeConnectEvent;

		public ServerPipe(string sPipeName, int nPipeId)
		{
			_mNPipeId = nPipeId;

			_mPipe = new NamedPipeServerStream(
				sPipeName,
				PipeDirection.InOut,
				NamedPipeServerStream.MaxAllowedServerInstances,
				PipeTransmissionMode.Message,
				PipeOptions.Asynchronous
				);
			SetPipeStream(_mPipe, sPipeName);

			//等待客户端连接
			_mPipe.BeginWaitForConnection(asyncResult => {
				var pipe = asyncResult.AsyncState as ServerPipe;
				pipe?.GotPipeConnection(asyncResult);
			}, this);
		}

		private void GotPipeConnection(IAsyncResult ar)
		{
			try
			{
				_mPipe?.EndWaitForConnection(ar);
				PipeConnectEvent?.Invoke(this,new EventArgs());
				StartPipeReading();
			}
			catch (Exception)
			{
			}
		}

		internal override int PipeId()
		{
			return _mNPipeId;
		}
	}
}
