/*
 * Maps each MessageType to one handler that takes an EventMessage and returns reply bytes. The
 * registration methods return this, so calls can be chained. Typed variants decode the contents
 * into a JCE structure before calling user code.
 */
using System;
using System.Collections.Generic;
using Zenterix.IPC.Log;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;

namespace Zenterix.IPC.WebView.Rpc
{
	public class EventHandlers
	{
		public delegate byte[] EventHandlerDelegate(EventMessage message);

		public delegate void EventHandler<in T>(T content);

		private readonly Dictionary<MessageType, EventHandlerDelegate> _mEventHandlers =
			new Dictionary<MessageType, EventHandlerDelegate>();

		public EventHandlers OnHandleRaw(MessageType eventType, EventHandlerDelegate handler)
		{
			// Registering the same type again replaces the earlier handler.
			_mEventHandlers[eventType] = handler;

			return this;
		}

		public EventHandlers OnHandle(MessageType messageType, Action act)
		{
			return OnHandleRaw(messageType, message =>
			{
				act();
				return null;
			});
		}

		public EventHandlers OnHandle<T>(MessageType eventType, EventHandler<T> act) where T : Wup.Jce.JceStruct, new()
		{
			return OnHandleRaw(eventType, eventMessage =>
			{
				var content = JceSerializer.FromBytes<T>(eventMessage.Contents);

				act(content);

				// For a sync message, the reply is the same structure serialized again, including
				// any changes act made to it; async messages get no reply bytes.
				return eventMessage.IsSyncMessage ? JceSerializer.ToBytes(content) : null;
			});
		}

		public EventHandlers OnHandleSimple<T>(MessageType messageType, Action<T> act)
		{
			return OnHandle<SimpleJceObject<T>>(messageType, simpleJceObject => act(simpleJceObject.Object));
		}

		public HandleResult HandleEvent(EventMessage eventMessage)
		{
			var result = new HandleResult
			{
				IsHandled = false,
				Message =  eventMessage,
				Result = null,
			};

			// Unregistered types come back with IsHandled false.
			if (!_mEventHandlers.ContainsKey(eventMessage.MessageType))
			{
				return result;
			}

			try
			{
				result.Result = _mEventHandlers[eventMessage.MessageType](eventMessage);
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"Handle Event Failed! event=>{eventMessage}, exception=>{e}");
			}
			finally
			{
				// Set even when the handler throws, so a failed handler counts as handled with a
				// null Result.
				result.IsHandled = true;
			}

			return result;
		}
	}
}
