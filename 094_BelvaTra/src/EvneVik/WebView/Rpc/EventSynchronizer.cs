/*
 * Lets a caller block until the reply to a request id arrives while its thread's dispatcher keeps
 * pumping. The waiting side pushes a nested dispatcher frame that runs until the reply comes or
 * the wait is cancelled. Replies are matched by id in two tables under one lock. One holds callers
 * already waiting, and the other holds replies that came before their caller registered, so the
 * order of reply and wait does not matter.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace EvneVik.WebView.Rpc;

internal class EventSyncHandler
{
    private readonly DispatcherFrame _dispatcherFrame = new();

    public long EventId { get; set; }

    public byte[]? EventSyncResult { get; set; } = null;

    public bool IsShutdown { get; set; } = false;

    public void StartSync()
    {
        Trace.WriteLine($"[Kov][wb] start id = {EventId}");
        // Returns once StopSync sets Continue to false; Continue is then set back to true.
        Dispatcher.PushFrame(_dispatcherFrame);
        _dispatcherFrame.Continue = true;
        Trace.WriteLine($"[Kov][wb] end id = {EventId}");
    }

    public void StopSync(bool bShutdown)
    {
        Trace.WriteLine("[Kov][wb]  StopSync()");
        // true marks a cancelled wait, which SyncEventResult turns into a null result.
        IsShutdown = bShutdown;
        _dispatcherFrame.Continue = false;
    }

    public void ReceiveSync(byte[]? dataBytes)
    {
        EventSyncResult = dataBytes;
        StopSync(false);
    }

    public bool IsEvent(long eventId)
    {
        return EventId == eventId;
    }
}

internal class EventSynchronizer : DispatcherObject
{
    /// <summary>
    /// Callers currently waiting, by request id.
    /// </summary>
    private readonly IDictionary<long, EventSyncHandler> _eventSyncHandlers = new Dictionary<long, EventSyncHandler>();
    /// <summary>
    /// Replies that arrived before their caller started waiting.
    /// </summary>
    private readonly IDictionary<long, byte[]?> _readySyncHandlers = new Dictionary<long, byte[]?>();
    private readonly object syncLock = new object();

    public byte[]? SyncEventResult(long eventId)
    {
        Trace.WriteLine($"[Kov][wb]  enter sssssssss  Thread={Thread.CurrentThread.ManagedThreadId} READY id = {eventId} !!");

        byte[]? eventResult = null;
        var toSendSync = new EventSyncHandler() { EventId = eventId };

        lock (syncLock)
        {
            // A reply already stored is removed and returned at once, without blocking.
            if (_readySyncHandlers.ContainsKey(eventId)) // 处理在发送前收到返回消息
            {
                Trace.WriteLine("[Kov][wb]  ***CONTAIN !!");

                var handlerVal = _readySyncHandlers[eventId];
                _readySyncHandlers.Remove(eventId);
                return handlerVal;
            }
            else if (_eventSyncHandlers.ContainsKey(eventId))
            {
                // A second wait on the same id cancels the first, whose caller gets null, and
                // takes its place.
                _eventSyncHandlers[eventId].StopSync(true);
                _eventSyncHandlers[eventId] = toSendSync;
            }
            else
            {
                _eventSyncHandlers.Add(eventId, toSendSync);
            }
        }

        if (eventResult == null)
        {
            // Blocks here, outside the lock, so OnSyncEvent can take the lock and end the wait.
            toSendSync.StartSync();
            eventResult = toSendSync.IsShutdown ? null : toSendSync.EventSyncResult;
        }

        return eventResult;
    }

    public void OnSyncEvent(long eventId, byte[]? dataBytes)
    {
        Trace.WriteLine($"[Kov][wb] xxxxxxxx Thread ={Thread.CurrentThread.ManagedThreadId} eventId={eventId}");
        lock (syncLock)
        {
            // A reply for a registered waiter ends its wait; any other reply is stored for a later
            // SyncEventResult. A second stored reply with the same id makes Add throw.
            if (_eventSyncHandlers.ContainsKey(eventId)) // 从send返回队列里找，如果能找到，证明在这里等待收到返回消息
            {
                _eventSyncHandlers[eventId].ReceiveSync(dataBytes);
                _eventSyncHandlers.Remove(eventId);
                Trace.WriteLine("[Kov][wb]  Compare Yes !!");
            }
            else // 如果在返回队列里找不到，插入到Ready队列里，让Send处理时，会先找Ready队列
            {
                Trace.WriteLine("[Kov][wb]  Compare Ready add !!");
                _readySyncHandlers.Add(eventId, dataBytes);
            }
        }
    }

    public void ShutDown()
    {
        // Cancels every wait, so each blocked caller gets null.
        foreach (var handler in _eventSyncHandlers)
        {
            handler.Value.StopSync(true);
        }

        _eventSyncHandlers.Clear();
    }
}
