/*
 * Waits on a set of registered wait handles and runs the callback of the first one signaled. The
 * result's ExitExecution tells the caller whether to stop: it is true when no handles are
 * registered, on timeout and on error, and false when a handle fired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zenterix.IPC.Log;
using Zenterix.IPC.WebView.Args;

namespace Zenterix.IPC.WebView.Util
{
    public class SynchronizeEvents
    {
        public delegate bool EventWaitActionDelegate(SynchronizeEventArgs args);
        /// <summary>
        /// Keyed by handle, so registering the same handle twice throws from Dictionary.Add.
        /// </summary>
        private readonly Dictionary<WaitHandle, EventWaitActionDelegate> _mSyncEvents = new Dictionary<WaitHandle, EventWaitActionDelegate>();

        public void AddSyncEvent(WaitHandle waitHandle, EventWaitActionDelegate act)
            => _mSyncEvents.Add(waitHandle, act);

        /// <summary>
        /// Registers a handle with no callback; a signal on it still yields ExitExecution false.
        /// </summary>
        public void AddSyncEvent(WaitHandle waitHandle) => AddSyncEvent(waitHandle, null);

        /// <summary>
        /// The callback receives the args it will return, so it can change them; its bool result is
        /// ignored.
        /// </summary>
        public SynchronizeEventArgs WaitEvents(int millisecondsTimeout)
        {
            var args = new SynchronizeEventArgs { ExitExecution = true };
            if (_mSyncEvents.Count == 0) return args;
            try
            {
                var handles = _mSyncEvents.Keys.ToArray();
                // When several handles are signaled, WaitAny reports the lowest index, so the
                // order of Keys decides which callback runs.
                var index = WaitHandle.WaitAny(handles, millisecondsTimeout);
                if (WaitHandle.WaitTimeout == index) return args;
                if (index < handles.Length)
                {
                    args.ExitExecution = false;
                    _mSyncEvents[handles[index]]?.Invoke(args);
                    return args;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception($"Sync Wait Event Failed! exception=>{ex}");
                args.ExitExecution = true;
            }

            return args;
        }
    }
}
