/*
 * Keeps a process-wide registry that maps a push URI (a long) to a list of callbacks, and fans
 * each incoming push out to the callbacks registered for its URI. InitPush subscribes
 * OnEventArgsPush to NetImpl.Impl.EventArgsPush, and from then on each push is looked up by e.lUri
 * under a read lock. RegisterByUri and UnRegisterByUri take batches of URI–callback pairs and edit
 * the registry under the write lock of the same ReaderWriterLockSlim. Every entry point swallows
 * exceptions, so lock timeouts and errors are never reported to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using ZENTERIX;

namespace Zenterix.Jiaoyou.Order
{
    /// <summary>
    /// 长连接服务端功能类
    /// </summary>
    class NetServerFunc
    {
        #region 单件构造
        static NetServerFunc _instance = null;

        NetServerFunc()
        {
        }

        /// <summary>
        /// Returns the shared instance, creating it on the first call; the private constructor
        /// makes this the only way to obtain one.
        /// </summary>
        public static NetServerFunc Instance()
        {
            return _instance ?? (_instance = new NetServerFunc());
        }
        #endregion

        #region 推送字典
        /// <summary>
        /// 推送节点的注册字典：key=uri：值=回调列表
        /// </summary>
        Dictionary<long, List<Action<long, List<byte>>>> vTafPushDict = new Dictionary<long, List<Action<long, List<byte>>>>();
        /// <summary>
        /// vTafPushDict字典锁
        /// </summary>
        System.Threading.ReaderWriterLockSlim lockRegDict = new System.Threading.ReaderWriterLockSlim();

        /// <summary>
        /// Subscribes the dispatcher to the network push event; under normal C# event semantics,
        /// calling this twice subscribes twice and each push is then dispatched twice.
        /// </summary>
        internal void InitPush()
        {
            try
            {
                NetImpl.Impl.EventArgsPush += OnEventArgsPush;
            }
            catch { }
        }

        /// <summary>
        /// Adds each URI–callback pair, creating the URI's list on first use and skipping a
        /// callback already in that list, so registering the same dictionary twice leaves one copy.
        /// If the write lock is not obtained within 1000 ms, the whole batch is skipped. Because
        /// the input is a dictionary, one call can add at most one callback per URI.
        /// </summary>
        internal void RegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (var item in vDictActs)
                        {
                            //字典中包含key，则需要遍历list，检查单独的act是否包含在list中
#region
                            if (vTafPushDict.ContainsKey(item.Key))
                            {
                                bool contains = false;
                                foreach (var inneritem in vTafPushDict[item.Key])
                                {
                                    // Delegate == compares by value (same method and same target),
                                    // so an equal delegate built separately also counts as
                                    // present.
                                    if (item.Value == inneritem)
                                    {
                                        contains = true;
                                        break;
                                    }
                                }
                                if (!contains)
                                    vTafPushDict[item.Key].Add(item.Value);
                            }
                            else
                            {
                                List<Action<long, List<byte>>> listAct = new List<Action<long, List<byte>>>();
                                listAct.Add(item.Value);

                                vTafPushDict.Add(item.Key, listAct);
                            }
#endregion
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

        /// <summary>
        /// Removes the matching callback for each URI, then drops the key once its list is empty,
        /// so OnEventArgsPush finds no entry for that URI. URIs that are not registered are
        /// ignored, and the same 1000 ms timeout applies as for registration.
        /// </summary>
        internal void UnRegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (var item in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(item.Key))
                            {
                                foreach (var inneritem in vTafPushDict[item.Key])
                                {
                                    if (item.Value == inneritem)
                                    {
                                        vTafPushDict[item.Key].Remove(item.Value);
                                        // Leaving the loop right after Remove matters: enumerating
                                        // the list again after changing it would throw
                                        // InvalidOperationException.
                                        break;
                                    }
                                }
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
            catch { }
        }

        /// <summary>
        /// Runs on whatever thread raises EventArgsPush. Pushes with URI 0 or null data are
        /// ignored, and if the read lock is not obtained within 3 ms, the push is dropped instead
        /// of blocking. For example, a push for URI 5 with two registered callbacks calls both with
        /// (5, data), in the order they were added. Handlers run while the read lock is held, so
        /// register and unregister calls wait until they finish.
        /// </summary>
        private void OnEventArgsPush(object sender, PushArgs e)
        {
            try
            {
                if (e.lUri != 0 && e.vData != null && lockRegDict.TryEnterReadLock(3))
                {
                    try
                    {
                        if (vTafPushDict.ContainsKey(e.lUri) && vTafPushDict[e.lUri] != null)
                        {
                            // Every handler receives the same data list instance.
                            foreach (var act in vTafPushDict[e.lUri])
                            {
                                if (act != null)
                                {
                                    // Each handler is isolated: an exception in one is swallowed,
                                    // and the loop moves on to the rest.
                                    try
                                    {
                                        act(e.lUri, e.vData);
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
            catch (Exception) { }
        }
        #endregion
    }
}
