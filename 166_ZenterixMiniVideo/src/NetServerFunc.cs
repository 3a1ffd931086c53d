/*
 * Keeps a table from push URI to callback lists and fans each incoming push out to the callbacks
 * registered for its URI. InitPush installs OnEventArgsPush with the message-bus implementation.
 * RegisterByUri and UnRegisterByUri edit the table under a write lock, while dispatch reads it
 * under a read lock, so table edits and dispatch do not overlap. Every failure is swallowed,
 * including a lock not obtained within one second, so callers get no signal that a change did not
 * happen.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zenterix.MessageBus.CmdNet;
using static Zenterix.MessageBus.NetImpl;



namespace Zenterix.MiniVideo
{
    //! 微页面注册有关的回调 注意线程安全
    internal class NetServerFunc                
    {
        /// <summary>
        /// Lazily created without locking; callers share this one instance and its table.
        /// </summary>
        private static NetServerFunc _instance;
        private NetServerFunc()
        {
        }

        public static NetServerFunc Instance()
        {
            return _instance ?? (_instance = new NetServerFunc());
        }

        //! 初始化push信息
        internal void InitPush()
        {
            try
            {
                Impl.SetArgsPush(OnEventArgsPush);
            }
            catch
            {
            }
        }
        /// <summary> 以protocal形式保存一份动态回调函数列表
        /// Key:taf push事件ID 
        /// Value：相应的回调函数列表
        /// 优点：减少频繁的List创建和销毁
        /// LOW、第一版是使用数组形式 频繁调用new 和 维护不清
        /// </summary>
        private Dictionary<long, List<Action<long, List<byte>>>> vTafPushDict = new Dictionary<long, List<Action<long, List<byte>>>>();
        /// <summary>
        /// Guards vTafPushDict: writers and readers each wait up to 1000 ms, and on timeout the
        /// whole operation is skipped.
        /// </summary>
        private ReaderWriterLockSlim lockRegDict = new ReaderWriterLockSlim();
        //! Push信道统一走子频道，实现中有子频道订阅管理
        internal void RegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        // Each key maps to a list without duplicates. Delegate == compares target
                        // and method, so registering the same method on the same object twice adds
                        // it once; e.g. registering A and then A again for URI 5 leaves [A].
                        foreach (var pair in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(pair.Key))
                            {
                                bool bExits = false;
                                foreach (var onePushAct in vTafPushDict[pair.Key])
                                {
                                    if (pair.Value == onePushAct)
                                    {
                                        bExits = true;
                                        break;
                                    }
                                }
                                if (!bExits)
                                {
                                    vTafPushDict[pair.Key].Add(pair.Value);
                                }
                            }
                            else
                            {
                                // A new key gets a fresh single-item list, so every stored list
                                // starts non-empty.
                                List<Action<long, List<byte>>> oneActList = new List<Action<long, List<byte>>>();
                                oneActList.Add(pair.Value);
                                vTafPushDict.Add(pair.Key, oneActList);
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
                        foreach (var pair in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(pair.Key))
                            {
                                // Removing inside the foreach works only because the loop breaks
                                // right after, before the enumerator advances; only the first
                                // matching delegate is removed.
                                foreach (var onePushAct in vTafPushDict[pair.Key])
                                {
                                    if (pair.Value == onePushAct)
                                    {
                                        vTafPushDict[pair.Key].Remove(pair.Value);
                                        break;
                                    }
                                }
                                // Empty lists are dropped so the table holds only URIs with at
                                // least one callback, and a later register recreates the entry.
                                if (vTafPushDict[pair.Key].Count == 0)
                                {
                                    vTafPushDict.Remove(pair.Key);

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
                // Pushes with URI 0 or null data are ignored; the read lock lets several pushes
                // dispatch at once while holding edits off.
                if (e.lUri != 0 && e.vData != null && lockRegDict.TryEnterReadLock(1000))
                {
                    try
                    {
                        if (vTafPushDict.ContainsKey(e.lUri) && vTafPushDict[e.lUri] != null)
                        {
                            // Each callback runs inside its own try, so one throwing callback does
                            // not stop later ones for the same URI. Callbacks run on the push's
                            // thread while the read lock is held.
                            foreach (var onePushAct in vTafPushDict[e.lUri])
                            {
                                try
                                {
                                    onePushAct?.Invoke(e.lUri, e.vData);
                                }
                                catch
                                {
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
            catch (Exception e1)
            {

            }
        }
    }
}
