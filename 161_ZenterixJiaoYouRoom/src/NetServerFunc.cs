/*
 * Routes network push messages to handlers keyed by a long uri. InitPush hooks OnEventArgsPush
 * into NetImpl, and views add or remove their handler sets through RegisterByUri and
 * UnRegisterByUri. Those usually run when the views become visible or hidden. All three share
 * vTafPushDict behind one ReaderWriterLockSlim. Registration takes the write lock and dispatch
 * takes the read lock. Each wait is capped at one second. On a timeout the call is dropped
 * silently.
 */
using Zenterix.MessageBus.CmdNet;

namespace Zenterix.JiaoYouRoom
{
    using Zenterix.MessageBus;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    internal class NetServerFunc
    {
        #region singleSorg

        private NetServerFunc()
        {
        }

        public static NetServerFunc Instance()
        {
            // The single instance is created on the first call.
            return _instance ?? (_instance = new NetServerFunc());
        }

        private static NetServerFunc _instance = null;

        #endregion

        /// <summary>
        /// Maps each uri to its handlers. Keys with no handlers left are removed, so a present key
        /// always has a non-empty list.
        /// </summary>
        private Dictionary<long, List<Action<long, List<byte>>>> vTafPushDict = new Dictionary<long, List<Action<long, List<byte>>>>();
        private ReaderWriterLockSlim lockRegDict = new ReaderWriterLockSlim();

        //  初始化ResultPush.接口回调函数
        internal void InitPush()
        {
            try
            {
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
                // If the lock is not gained within 1000 ms, the whole set of handlers is skipped.
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (var act in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(act.Key))
                            {
                                bool alreadyRegistered = false;
                                foreach (Action<long, List<byte>> p in vTafPushDict[act.Key])
                                {
                                    // Delegates are compared by value. Registering the same target
                                    // and method twice leaves only one entry, so repeated show
                                    // events do not double-deliver.
                                    if (act.Value == p)
                                    {
                                        alreadyRegistered = true;
                                        break;
                                    }
                                }

                                if (!alreadyRegistered)
                                {
                                    vTafPushDict[act.Key].Add(act.Value);
                                }
                            }
                            else
                            {
                                var vPush = new List<Action<long, List<byte>>> { act.Value };
                                vTafPushDict.Add(act.Key, vPush);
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

        internal void UnRegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (var act in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(act.Key))
                            {
                                // Only the first matching handler is removed. The break right
                                // after Remove also leaves the foreach before the changed list
                                // would make its enumerator throw.
                                foreach (var p in vTafPushDict[act.Key])
                                {
                                    if (act.Value == p)
                                    {
                                        vTafPushDict[act.Key].Remove(act.Value);
                                        break;
                                    }
                                }

                                // Dropping the empty list keeps the invariant that a present key
                                // always has handlers.
                                if (vTafPushDict[act.Key].Count == 0)
                                {
                                    vTafPushDict.Remove(act.Key);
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
                // Pushes with uri 0 or null data are ignored, as is any push that cannot get the
                // read lock within one second.
                if (e.lUri != 0 && e.vData != null && lockRegDict.TryEnterReadLock(1000))
                {
                    try
                    {
                        if (vTafPushDict.ContainsKey(e.lUri) && vTafPushDict[e.lUri] != null)
                        {
                            foreach (var a in vTafPushDict[e.lUri])
                            {
                                if (a != null)
                                {
                                    // Each handler has its own try, so an exception in one does
                                    // not stop the later handlers. Handlers run on the thread that
                                    // delivers the push, while the read lock is held.
                                    try
                                    {
                                        a(e.lUri, e.vData);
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
            {
            }
        }
    }
}
