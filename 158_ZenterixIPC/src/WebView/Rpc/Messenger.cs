/*
 * Request and reply layer over a BasicPipe. SendMessage stamps a fresh positive id, writes the
 * serialized EventMessage and blocks in the EventSynchronizer until the matching RpcCallSyncRet
 * arrives; PostMessage only writes. Incoming bytes are decoded and passed to Handler, and sync
 * ones are answered with an RpcCallSyncRet carrying the HandleResult. Pipe must be assigned before
 * sending, or every send fails.
 */
using System;
using Zenterix.IPC.Log;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.Pipe;

namespace Zenterix.IPC.WebView.Rpc
{
	public class Messenger
	{
		private long _syncMessageIdCounter;
		private BasicPipe _mPipe;
		/// <summary>
		/// Pre-increments, so the first id is 1 and ids stay above 0, which is what marks a message
		/// as sync.
		/// </summary>
		private long SyncMessageId => ++_syncMessageIdCounter;

		public BasicPipe Pipe
		{
			set
			{
				_mPipe = value;

				if (_mPipe == null)
				{
					return;
				}

				_mPipe.EventReadData += (sender, args) => OnHandleEventMessage(args.DataBytes);
				_mPipe.EventPipeError += OnPipeError;
			}
		}

		private void OnPipeError(object sender, ErrorArgs e)
		{
			Logging.Impl.Error($"Pipe Error, Closing Pipe Now! e=>{e}");
			_mPipe.ClosePipe();
		}


		public bool IsConnected
		{
			get { return _mPipe != null && _mPipe.IsConnected; }
		}

		public EventHandlers Handler { get; } = new EventHandlers();

		private readonly EventSynchronizer _eventSynchronizer = new EventSynchronizer();


		public Messenger()
		{
			// Replies from the other side arrive as RpcCallSyncRet messages and are routed to the
			// synchronizer here.
			Handler.OnHandle<HandleResult>(MessageType.RpcCallSyncRet, OnReceiveEventResult);
		}

		public bool SendMessage(EventMessage message, Action<byte[]> act)
		{                          
			if (_mPipe == null || !IsConnected)
			{
				Logging.Impl.Error($"Pipe Did not Connected! event=>{message}");

				return false;
			}

			message.MessageId = SyncMessageId;

			_mPipe?.WriteByteArray(JceSerializer.ToBytes(message));

			// Blocks until the reply for this id arrives or Shutdown ends the wait; act then gets
			// the reply bytes, or null.
			var resultBytes = _eventSynchronizer.SyncEventResult(message.MessageId);
			act?.Invoke(resultBytes);


			return true;
		}

		public bool SendEvent<T>(MessageType messageType, T args, Action<T> act) where T : Wup.Jce.JceStruct, new()
		{
			return SendMessage(EventMessage.OfMessage(messageType, args), bytes =>
			{
				var result = JceSerializer.FromBytes<T>(bytes);
				act(result);
			});
		}

		public void PostMessage(EventMessage message)
		{
			if (_mPipe == null || !IsConnected)
			{
				Logging.Impl.Error($"Pipe Did not Connected! event=>{message}");

				return;
			}

			try
			{
				_mPipe?.WriteByteArray(JceSerializer.ToBytes(message));
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"Write Pipe Data Failed! event=>{message}, exception=>{e}");
			}
		}

		public void PostEvent<T>(MessageType messageType, T args) where T : Wup.Jce.JceStruct
		{
			PostMessage(EventMessage.OfMessage(messageType, args));
		}

		public void Shutdown()
		{
			_eventSynchronizer.ShutDown();
		}

		private void OnReceiveEventResult(HandleResult args)
		{
			try
			{
				if (args!=null)
				{
					// The echoed message id selects the waiter; an unhandled call resolves it with
					// null.
					_eventSynchronizer.OnSyncEvent(args.Message.MessageId, args.IsHandled ? args.Result : null);
				}
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"Failed To Receive Event Result! result=>{args}, exception=>{e}");
			}
		}

		private void OnHandleEventMessage(byte[] eventBytes)
		{
			EventMessage eventMessage = null;
			HandleResult handleResult = null;
			try
			{
				eventMessage = JceSerializer.FromBytes<EventMessage>(eventBytes);
				handleResult = Handler.HandleEvent(eventMessage);
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"EventHandler Exception! exception=>{e}");
			}
			finally
			{
				if (eventMessage!=null)
				{
					if (eventMessage.IsSyncMessage)
					{
						// If dispatch produced no result, a bare HandleResult still carries the id
						// back so the sender stops waiting.
						handleResult ??= new HandleResult { Message = eventMessage };
						// OfMessage leaves the reply's id at 0, so the other side never answers it
						// and no reply loop forms.
						PostMessage(EventMessage.OfMessage(MessageType.RpcCallSyncRet, handleResult));
					}

				}
				else
				{
					// When the bytes could not be decoded, an RpcCallSyncRet with no contents is
					// still posted.
					PostMessage(EventMessage.OfMessage(MessageType.RpcCallSyncRet, null));
				}
				
			} 
		}
	}
}
