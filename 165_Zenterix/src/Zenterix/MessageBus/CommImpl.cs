/*
 * In-process message dispatcher keyed by an object's exact runtime type. Register and Unregister
 * maintain a list of handlers per type. PostMessage hands a message to those handlers on a
 * thread-pool thread and SendMessage runs them on the caller's thread, and both invoke every
 * handler while holding the same lock. TafLog messages bypass the handler table and go
 * synchronously to WriteLogAction. RegisterFunc and Request form a separate table with one handler
 * per type for synchronous calls. Every public method swallows its exceptions, so a failure shows
 * up only as handlers not being called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using Zenterix.MessageBus.CmdLog;

namespace Zenterix.MessageBus
{
    public class CommImpl
    {
        /// <summary>
        /// Lookups use the exact type, so a handler registered for a base class or interface does
        /// not see derived messages.
        /// </summary>
        private Dictionary<Type, List<Action<Object>>> _dictActions = new Dictionary<Type, List<Action<object>>>();
        /// <summary>
        /// Holds at most one handler per type, since RegisterFunc never replaces an existing entry.
        /// </summary>
        private Dictionary<Type, Action<Object>> _dictFuncs = new Dictionary<Type, Action<object>>();

        /// <summary>
        /// Receives every posted TafLog; when this is null, log messages are dropped.
        /// </summary>
        public Action<TafLog> WriteLogAction { get; set; }

        static private CommImpl _impl;
        private CommImpl()
        {
        }
        static public CommImpl Impl
        {
            get
            {
                if (_impl == null)
                {
                    _impl = new CommImpl();
                }
                return _impl;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so registering the same delegate twice makes it
        /// run twice per message. The lock makes this wait while a dispatch is running.
        /// </summary>
        public void Register(Type t, Action<Object> act)
        {
            try
            {
                lock (_dictActions)
                {
                    if (_dictActions.ContainsKey(t))
                    {
                        if (_dictActions[t] == null)
                        {
                            _dictActions[t] = new List<Action<object>>();
                        }
                        _dictActions[t].Add(act);
                    }
                    else
                    {
                        _dictActions[t] = new List<Action<object>>();
                        _dictActions[t].Add(act);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Removes one occurrence of a delegate equal to act, so callers must pass the same
        /// delegate (same target and method) they registered. A type or delegate that was never
        /// registered is ignored.
        /// </summary>
        public void Unregister(Type t, Action<Object> act)
        {
            try
            {
                lock (_dictActions)
                {
                    if (_dictActions.ContainsKey(t) &&
                        _dictActions[t].Contains(act))
                    {
                        _dictActions[t].Remove(act);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Returns once the work item is queued, and each post becomes its own thread-pool item, so
        /// two posts may reach handlers in either order. A null message throws at GetType and ends
        /// up in the debug log.
        /// </summary>
        public void PostMessage(object obj)
        {
            try
            {
                // Logs never reach registered handlers and are handled synchronously on the
                // caller's thread.
                if (obj is TafLog)
                {
                    TafLog log = obj as TafLog;
                    WriteLogAction?.Invoke(log);
                    return;
                }

                Type t = obj.GetType();
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        // Handlers run inside the lock, so only one dispatch happens at a time. A
                        // handler that registers or unregisters for the same type changes the list
                        // during enumeration, and the resulting exception skips the remaining
                        // handlers.
                        lock (_dictActions)
                        {
                            if (_dictActions.ContainsKey(t))
                            {
                                foreach (var act in _dictActions[t])
                                {
                                    act?.Invoke(obj);
                                }
                            }
                        }
                    }
                    catch { }
                });
            }
            catch (Exception ee)
            {
                Debugger.Log(3, null, String.Format("[huyainfo] PostMessage error {0} ", ee.Message));
            }
        }

        /// <summary>
        /// The synchronous counterpart of PostMessage: handlers run on the calling thread before it
        /// returns. TafLog gets no special treatment here, so a TafLog sent this way goes only to
        /// registered handlers.
        /// </summary>
        public void SendMessage(object obj)
        {
            try
            {
                Type t = obj.GetType();
                lock (_dictActions)
                {
                    if (_dictActions.ContainsKey(t))
                    {
                        foreach (var act in _dictActions[t])
                        {
                            act?.Invoke(obj);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The first registration wins and a later call for the same type is ignored, so
        /// UnregisterFunc must come first to replace a handler.
        /// </summary>
        public void RegisterFunc(Type t, Action<Object> act)
        {
            try
            {
                if (!_dictFuncs.ContainsKey(t))
                {
                    _dictFuncs.Add(t, act);
                }
            }
            catch (Exception)
            {

            }
        }
        public void UnregisterFunc(Type t)
        {
            try
            {
                if (_dictFuncs.ContainsKey(t))
                {
                    _dictFuncs.Remove(t);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Calls the single handler registered for the exact type, synchronously; with none
        /// registered, nothing happens and the caller gets no sign of it.
        /// </summary>
        public void Request(Object obj)
        {
            try
            {
                Type t = obj.GetType();
                if (_dictFuncs.ContainsKey(t))
                {
                    _dictFuncs[t]?.Invoke(obj);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
