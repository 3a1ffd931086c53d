/*
 * Server end of the pipe. It wraps a PipeServer, forwards its events to the base class and creates
 * the named pipe as soon as it is constructed. It counts as connected only while both its read and
 * write sides are connected.
 */
using System;
using Zenterix.IPC.Log;

namespace Zenterix.IPC.WebView.Pipe
{
	public class ServerPipe : BasicPipe
	{
		private readonly PipeServer _mPipeServer = new PipeServer();

		public ServerPipe(string pipeName, int unUsed)
		{
			// Handlers are attached before the pipe is created, so events raised during or right
			// after creation reach them.
			_mPipeServer.EventConnected += OnPipeConnected;
			// A timeout goes straight to OnClosePipe, raising EventPipeClosed without closing the
			// server.
			_mPipeServer.EventTimeout += OnClosePipe;
			_mPipeServer.EventBusiness += OnHandlePipeReadData;
			_mPipeServer.EventError += OnHandleEventError;

			StartPipe(pipeName);
		}

		private void OnHandleEventError(object sender, ErrorArgs e)
		{
			OnPipeError(sender,e);
		}

		private void OnHandlePipeReadData(object sender, RecvArgs args)
		{
			try
			{
				var contents = Wup.WupHelper.ByteToResp<OblaRa.SecBusiness>(args.vData);

				var dataArgs = new PipeDataReadEventArgs
				{
					DataBytes = contents.vData.ToArray()
				};
				OnReadPipeData(sender, dataArgs);
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"EventBusiness Handle Failed! exception=>{e}");
			}
		}

		protected override void SendNotify(OblaRa.SecBusiness req)
		{
			_mPipeServer.Send(req);
		}

		protected override bool IsPipeConnected()
		{
			return _mPipeServer.bReadConnected && _mPipeServer.bWriteConnected;
		}

		public override void ClosePipe()
		{
			_mPipeServer.ClosePipe();
		}

		private void StartPipe(string pipeName)
		{
			_mPipeServer.CreatePipe(pipeName);
		}
	}
}
