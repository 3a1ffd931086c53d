/*
 * Routes pushed network messages to handlers by uri. InitPush installs OnEventArgsPush as the push
 * callback. RegisterByUri and UnRegisterByUri add and remove handlers in a shared
 * uri-to-handler-list dictionary under a write lock, and dispatch reads that dictionary under a
 * read lock. Handlers must be registered before a push for their uri arrives, because pushes with
 * no entry are dropped.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Collections.Concurrent;

using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus;

namespace Zenterix.AnchorFrame
{
    class NetServerFunc
    {
        private static NetServerFunc _instance = null;

        private NetServerFunc()
        {

        }

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static NetServerFunc Instance()
        {
            try
            {
                if (null == _instance)
                {
                    _instance = new NetServerFunc();
                }

                return _instance;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps a uri to its handlers in registration order. A uri key is present only while its
        /// list holds at least one entry, because unregistering removes emptied lists.
        /// </summary>
        private Dictionary<long, List<Action<long, List<byte>>>> vTafPushDict
            = new Dictionary<long, List<Action<long, List<byte>>>>();

        /// <summary>
        /// 偶现出现多线程处理问题，加个读写锁
        /// </summary>
        private ReaderWriterLockSlim lockRegDict = new ReaderWriterLockSlim();

        internal void InitPush()
        {
            try
            {
                // Hooks dispatch into the message bus; without this call, registered handlers
                // receive nothing through this class.
                Zenterix.MessageBus.NetImpl.Impl.SetArgsPush(OnEventArgsPush);
            }
            catch
            {
            }
        }

        internal void RegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                // Waits up to 1000 ms for the write lock; on a timeout the whole batch is skipped
                // silently and nothing is registered.
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (var item in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(item.Key))
                            {
                                bool bEx = false;
                                // Delegate equality compares target and method, so registering the
                                // same handler twice for one uri keeps a single entry. For
                                // example, with {5: [A]}, adding {5: A} leaves [A], while adding
                                // {5: B} gives [A, B].
                                foreach (var inAct in vTafPushDict[item.Key])
                                {
                                    if (item.Value == inAct)
                                    {
                                        bEx = true;
                                        break;
                                    }
                                }

                                if (!bEx)
                                {
                                    vTafPushDict[item.Key].Add(item.Value);
                                }
                            }
                            else
                            {
                                List<Action<long, List<byte>>> objList = new List<Action<long, List<byte>>>();
                                objList.Add(item.Value);
                                vTafPushDict.Add(item.Key, objList);
                            }
                        }
                    }
                    finally
                    {
                        lockRegDict.ExitWriteLock();
                    }
                }
            }
            catch { }
        }

        internal void UnRegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                // Uses the same 1000 ms wait as registration; on a timeout nothing is removed and
                // the handlers keep receiving pushes.
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (var item in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(item.Key))
                            {
                                foreach (var inAct in vTafPushDict[item.Key])
                                {
                                    if (item.Value == inAct)
                                    {
                                        // Removing inside the foreach works only because the loop
                                        // breaks right after, before the enumerator moves on and
                                        // detects the changed list.
                                        vTafPushDict[item.Key].Remove(item.Value);
                                        break;
                                    }
                                }

                                // Drops the key once its last handler goes. For example, {5: [A]}
                                // minus A removes uri 5 entirely, so dispatch finds no entry for
                                // it.
                                if (vTafPushDict[item.Key].Count == 0)
                                {
                                    vTafPushDict.Remove(item.Key);
                                }
                            }
                        }
                    }
                    finally
                    {
                        lockRegDict.ExitWriteLock();
                    }
                }
            }
            catch 
            { 

            }
        }

        private void OnEventArgsPush(object sender, PushArgs e)
        {
            try
            {
                // Pushes with uri 0 or no payload are ignored before any locking.
                if (e.lUri == 0L || e.vData == null)
                {
                    return;
                }

                // If the read lock is not obtained within 1000 ms, the push is dropped for all of
                // its handlers.
                if (lockRegDict.TryEnterReadLock(1000))
                {
                    try
                    {
                        if (vTafPushDict.ContainsKey(e.lUri) && vTafPushDict[e.lUri] != null)
                        {
                            // Handlers run in registration order, each inside its own try, so one
                            // that throws does not stop the rest.
                            foreach (var item in vTafPushDict[e.lUri])
                            {
                                if (item != null)
                                {
                                    // Handlers run on the pushing thread inside the read lock. A
                                    // handler that registers or unregisters here would need the
                                    // write lock and fail to get it.
                                    try
                                    {
                                        item(e.lUri, e.vData);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        lockRegDict.ExitReadLock();
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
