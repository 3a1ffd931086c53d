/*
 * Lets a thread wait for the reply to a numbered message while still pumping its WPF dispatcher. A
 * waiter registers an EventSyncHandler and pushes a nested DispatcherFrame; when the reply
 * arrives, the handler stores the bytes and ends the frame. Replies that arrive before anyone
 * waits are parked under their id and taken directly, and both dictionaries share one lock.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace Zenterix.IPC.WebView.Rpc
{
	class EventSyncHandler
	{
		private readonly DispatcherFrame _dispatcherFrame = new DispatcherFrame();

		public long EventId { get; set; }
		public byte[] EventSyncResult { get; set; }

		public bool IsShutdown { get; set; }

		public void StartSync()
		{
			Trace.WriteLine(string.Format("[Kox][wb] start id = {0}", this.EventId));
			// Blocks here, processing dispatcher messages, until StopSync sets Continue to false.
			Dispatcher.PushFrame(this._dispatcherFrame);  
			this._dispatcherFrame.Continue = true;
			Trace.WriteLine(string.Format("[Kox][wb] end id = {0}", this.EventId));
		}

		public void StopSync(bool bShutdown)
		{
			Trace.WriteLine(string.Format("[Kox][wb]  StopSync()"));
			IsShutdown = bShutdown;
			_dispatcherFrame.Continue = false;
		}

		public void ReceiveSync(byte[] dataBytes)
		{
			EventSyncResult = dataBytes;
			StopSync(false);
		}

		public bool IsEvent(long eventId)
		{
			return EventId == eventId;
		}
	}

	class EventSynchronizer : DispatcherObject
	{
		readonly IDictionary<long, EventSyncHandler> _eventSyncHandlers = new Dictionary<long, EventSyncHandler>();
		/// <summary>
		/// Results that arrived before their waiter registered, keyed by event id.
		/// </summary>
		readonly IDictionary<long, byte[]> _readySyncHandlers = new Dictionary<long, byte[]>();

		private readonly object syncLock = new object();

		public byte[] SyncEventResult(long eventId)
		{
			Trace.WriteLine(string.Format("[Kox][wb]  enter sssssssss  Thread={0} READY id = {1} !!", Thread.CurrentThread.ManagedThreadId, eventId));

			byte[] bytes = null;
			bool isReady = false;
			var handler = new EventSyncHandler
			{
				EventId = eventId,
			};

			lock (syncLock)
			{
				if (_readySyncHandlers.ContainsKey(eventId))
				{
					Trace.WriteLine(string.Format("[Kox][wb]  ***CONTAIN !!"));
					var readyResult = _readySyncHandlers[eventId];
					_readySyncHandlers.Remove(eventId);
					bytes = readyResult;
					isReady = true;
				}
				else
				{
					if (_eventSyncHandlers.ContainsKey(eventId))
					{
						// A second wait on the same id replaces the earlier waiter in the
						// dictionary.
						_eventSyncHandlers[eventId] = handler;
					}
					else
					{
						_eventSyncHandlers.Add(eventId, handler);
					}
				}
				
			}

			// The frame is pushed outside the lock, so OnSyncEvent can take the lock and end the
			// wait.
			if (!isReady)
			{
				handler.StartSync();

				// After ShutDown, the result is discarded and null is returned.
				bytes = handler.IsShutdown ? null : handler.EventSyncResult;
			}

			return bytes;
		}

		public void OnSyncEvent(long eventId, byte[] dataBytes)
		{
			Trace.WriteLine(string.Format("[Kox][wb] xxxxxxxx Thread ={0} eventId={1}", Thread.CurrentThread.ManagedThreadId, eventId));
			lock (syncLock)
			{
				if (_eventSyncHandlers.ContainsKey(eventId))
				{
					_eventSyncHandlers[eventId].ReceiveSync(dataBytes);
					_eventSyncHandlers.Remove(eventId);
					Trace.WriteLine(string.Format("[Kox][wb]  Compare Yes !!"));
				}
				else
				{
					Trace.WriteLine(string.Format("[Kox][wb]  Compare Ready add !!"));
					// No one waits yet, so the result is parked for a later SyncEventResult call.
					_readySyncHandlers.Add(eventId, dataBytes);
				}
			}
		}

		public void ShutDown()
		{
			foreach (var s in _eventSyncHandlers)
			{
				s.Value.StopSync(true);
			}
		}
	}
}
