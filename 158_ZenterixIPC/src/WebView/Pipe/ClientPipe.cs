/*
 * Client end of the pipe. It wraps a PipeClient, turns its connect, timeout, data and error events
 * into the base class's events, and keeps its own connected flag. Construct it, subscribe to its
 * events, then call Connect; the flag turns true only when the PipeClient reports a connection.
 */
using System;
using Zenterix.IPC.Log;

namespace Zenterix.IPC.WebView.Pipe
{
	public class ClientPipe : BasicPipe
	{
		private readonly PipeClient _mPipeClient = new PipeClient();
		private bool _mIsConnected;
		private readonly string _pipeName;

		protected override bool IsPipeConnected()
		{
			return _mIsConnected;
		}

		public ClientPipe(string serverName, string pipeName)
		{
			_pipeName = pipeName;

			_mPipeClient.EventConnected += OnHandlePipeConnected;
			_mPipeClient.EventTimeout += OnHandlePipeTimeout;
			_mPipeClient.EventBusiness += OnHandlePipeReadData;
			_mPipeClient.EventError += OnHandleEventError;
		}

		private void OnHandleEventError(object sender, ErrorArgs e)
		{
			OnPipeError(sender,e);
		}

		private void OnHandlePipeConnected(object sender, EventArgs args)
		{
			Logging.Impl.Info("Pipe Connected. pipeName=>" + _pipeName);
			_mIsConnected = true;

			OnPipeConnected(sender, args);
		}

		private void OnHandlePipeTimeout(object sender, EventArgs args)
		{
			Logging.Impl.Error("Pipe Timeout!! pipeName=>" + _pipeName);
			_mIsConnected = false;
			// A timeout closes the underlying client and clears the flag before listeners hear of
			// the closing.
			_mPipeClient.close();

			OnClosePipe(sender, args);
		}

		private void OnHandlePipeReadData(object sender, RecvArgs args)
		{
			try
			{
				// Incoming bytes are a serialized SecBusiness; only its vData payload reaches the
				// base class, and a decode failure is logged and dropped.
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

		public void Connect()
		{
			_mPipeClient.Connect(_pipeName);
		}

		protected override void SendNotify(OblaRa.SecBusiness req)
		{
			_mPipeClient.Send(req);
		}

		public override void ClosePipe()
		{
			_mIsConnected = false;
			_mPipeClient.close();
		}
	}
}
