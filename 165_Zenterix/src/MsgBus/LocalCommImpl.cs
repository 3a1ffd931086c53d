/*
 * Routes LocalCommDefine messages to registered callbacks inside the process. Register and
 * UnRegister are queued through StartInOrder, so each applies on a background thread in the order
 * it was called, while RegisterSpecial applies at once on the caller's thread. The first
 * PostMessage runs handlers on a new thread, the pack overload runs several messages one after
 * another on one thread, and SendMessage runs handlers on the caller's thread. _msgLock guards the
 * handler table in every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

namespace MsgBus
{
    public class LocalCommImpl
    {
        /// <summary>
        /// Created on the first Instance() call rather than when the type loads.
        /// </summary>
        private static LocalCommImpl _instance;
        private ReaderWriterLockSlim _msgLock = new ReaderWriterLockSlim();
        private readonly object _regOrderLock = new object();
        /// <summary>
        /// The last queued registration thread; each new one waits for it to finish.
        /// </summary>
        private Thread _lastRegThread;
        private Dictionary<LocalCommDefine, List<Action<LocalCommDefine, object>>> DictRegAction = new Dictionary<LocalCommDefine, List<Action<LocalCommDefine, object>>>();

        private LocalCommImpl()
        {
        }

        /// <summary>
        /// Each new thread joins the one queued before it, so work runs in call order even though
        /// the caller returns at once. For example, Register(A) followed by UnRegister(A) always
        /// ends with A removed. A post made right after Register may still run before the
        /// registration lands.
        /// </summary>
        private void StartInOrder(ThreadStart work)
        {
            lock (_regOrderLock)
            {
                var prevThread = _lastRegThread;
                var thread = new Thread(() =>
                {
                    prevThread?.Join();
                    work();
                });
                _lastRegThread = thread;
                thread.Start();
            }
        }

        public static LocalCommImpl Instance()
        {
            if (_instance == null)
            {
                _instance = new LocalCommImpl();
            }

            return _instance;
        }

        /// <summary>
        /// Runs synchronously and skips the queue, so it can take effect before Register calls made
        /// earlier that are still waiting. Errors are swallowed.
        /// </summary>
        public void RegisterSpecial(LocalCommDefine eCommType, Action<LocalCommDefine, object> actCall)
        {
            try
            {
                _msgLock.EnterWriteLock();
                try
                {
                    if (DictRegAction.ContainsKey(eCommType))
                    {
                        DictRegAction[eCommType].Add(actCall);
                    }
                    else
                    {
                        DictRegAction[eCommType] = new List<Action<LocalCommDefine, object>>();
                        DictRegAction[eCommType].Add(actCall);
                    }
                }
                finally
                {
                    _msgLock.ExitWriteLock();
                }
            }
            catch
            {
            }
        }

        public void Register(LocalCommDefine eCommType, Action<LocalCommDefine, object> actCall)
        {
            StartInOrder(() =>
            {
                _msgLock.EnterWriteLock();
                try
                {
                    if (DictRegAction.ContainsKey(eCommType))
                    {
                        DictRegAction[eCommType].Add(actCall);
                    }
                    else
                    {
                        DictRegAction[eCommType] = new List<Action<LocalCommDefine, object>>();
                        DictRegAction[eCommType].Add(actCall);
                    }
                }
                finally
                {
                    _msgLock.ExitWriteLock();
                }
            });
        }

        /// <summary>
        /// Loops over a ToList copy so that Remove does not break the loop. A callback added twice
        /// matches twice and is removed twice. The key stays in the table, even when its list ends
        /// up empty.
        /// </summary>
        public void UnRegister(LocalCommDefine eCommType, Action<LocalCommDefine, object> actCall)
        {
            StartInOrder(() =>
            {
                _msgLock.EnterWriteLock();
                try
                {
                    if (DictRegAction.ContainsKey(eCommType))
                    {
                        foreach (var act in DictRegAction[eCommType].ToList())
                        {
                            if (act == actCall)
                            {
                                DictRegAction[eCommType].Remove(actCall);
                            }
                        }
                    }
                }
                finally
                {
                    _msgLock.ExitWriteLock();
                }
            });
        }

        

        /// <summary>
        /// Handlers run while the read lock is held, so queued Register and UnRegister threads wait
        /// for them to finish. An exception in one handler stops the remaining ones.
        /// </summary>
        public void PostMessage(LocalCommDefine eUri, object obj)
        {
            try
            {
                var PostThread = new Thread(() =>
                {
                    _msgLock.EnterReadLock();
                    try
                    {
                        if (DictRegAction.ContainsKey(eUri))
                        {
                            foreach (var act in DictRegAction[eUri])
                            {
                                act?.Invoke(eUri, obj);
                            }

                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        _msgLock.ExitReadLock();
                    }

                });
                PostThread.Start();

            }
            catch
            {
            }
        }

        public void SendMessage(LocalCommDefine eUri, object obj)
        {
            try
            {
                List<Action<LocalCommDefine, object>> acts = null;
                // A handler running under PostMessage's read lock may call this on the same
                // thread. Taking the read lock again would throw under ReaderWriterLockSlim's
                // default no-recursion policy, so the lock is skipped when it is already held.
                bool held = _msgLock.IsReadLockHeld;
                if (!held) _msgLock.EnterReadLock();
                try
                {
                    if (DictRegAction.ContainsKey(eUri))
                    {
                        // The list is copied and the lock released before any handler runs, so
                        // handlers run outside the lock.
                        acts = DictRegAction[eUri].ToList();
                    }
                }
                finally
                {
                    if (!held) _msgLock.ExitReadLock();
                }
                if (acts != null)
                {
                    foreach (var act in acts)
                    {
                        act?.Invoke(eUri, obj);
                    }

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// One new thread handles the pairs in array order, and each pair is dispatched completely
        /// before the next starts. An empty array does nothing. A handler exception ends the work
        /// for all remaining pairs.
        /// </summary>
        public void PostMessage(params KeyValuePair<LocalCommDefine, object>[] vPack)
        {
            try
            {
                var PostThread = new Thread(() =>
                {
                    try
                    {
                        foreach (var pack in vPack)
                        {
                            List<Action<LocalCommDefine, object>> acts = null;
                            _msgLock.EnterReadLock();
                            try
                            {
                                if (DictRegAction.ContainsKey(pack.Key))
                                {
                                    acts = DictRegAction[pack.Key].ToList();
                                }
                            }
                            finally
                            {
                                _msgLock.ExitReadLock();
                            }
                            if (acts != null)
                            {
                                foreach (var act in acts)
                                {
                                    // Unlike the other dispatch paths, this calls the handler
                                    // directly. A null entry throws and ends the whole pack.
                                    act(pack.Key, pack.Value);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                });
                PostThread.Start();
            }
            catch
            {
            }
        }
    }
}
