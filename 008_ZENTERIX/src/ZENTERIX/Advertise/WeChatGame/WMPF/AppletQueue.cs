/*
 * Keeps a first-in, first-out list of distinct items shared across threads, with a lock on the
 * list and a semaphore that counts items for waiters. A consumer calls WaitNext, which blocks
 * until a permit is free, and then Dequeue. Enqueue adds one permit per new item, while Dequeue
 * takes none. Clear empties both the list and the permits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Zenterix.Advertise.WeChatGame.WMPF
{
    /// <summary>
    /// 线程安全的队列
    /// 实现类似 LinkedBlockingQueue
    /// </summary>
    internal class AppletQueue<T> where T : System.IEquatable<T>
    {
        private LinkedList<T> _datas;
        private SemaphoreSlim _slim;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AppletQueue()
        {
            _datas = new LinkedList<T>();
            _slim = new SemaphoreSlim(0);
        }

        /// <summary>
        /// 添加元素
        /// </summary>
        public void Enqueue(T data)
        {
            lock (_datas)
            {
                // Duplicates, judged by IEquatable equality, are dropped with no permit released,
                // so the permits stay in step with the items added.
                if (!_datas.Contains(data))
                {
                    _datas.AddLast(data);
                    _slim.Release();
                }
            }
        }

        /// <summary>
        /// 等待下一个元素时 WaitNext 会 block, block是由 SemaphoreSlim 提供。当下一个元素被添加时代码才会继续
        /// </summary>
        public void WaitNext()
        {
            _slim.Wait();
        }

        /// <summary>
        /// 绕过 SemaphoreSlim, 强制继续代码, 当你的代码要求必须等待时, 可以使用本方法来绕过 WaitNext() 正在等待的 block
        /// </summary>
        public void ReleaseWait()
        {
            // Adds a permit with no item behind it, so a consumer woken this way may find the list
            // empty, and Dequeue then throws InvalidOperationException.
            _slim.Release();
        }

        /// <summary>
        /// 弹出元素
        /// </summary>
        public T Dequeue()
        {
            lock (_datas)
            {
                if (_datas.Count == 0)
                {
                    throw new InvalidOperationException("Queue is empty");
                }

                var data = _datas.First.Value;
                _datas.RemoveFirst();
                return data;
            }
        }

        /// <summary>
        /// 重置队列
        /// </summary>
        public void Clear()
        {
            lock (_datas)
            {
                _datas.Clear();
                // Wait(0) takes one permit without blocking; draining all permits stops a later
                // WaitNext from returning for items that were cleared.
                while (_slim.CurrentCount > 0)
                {
                    _slim.Wait(0);
                }
            }
        }

        /// <summary>
        /// 不修改队列的情况下，返回所有元素
        /// </summary>
        public List<T> PeekAll()
        {
            lock (_datas)
            {
                // Returns a copy, so later changes to the queue do not affect the list handed out.
                return new List<T>(_datas);
            }
        }

        /// <summary>
        /// 不修改队列的情况下，返回最后一个元素
        /// </summary>
        public T PeekLastOne()
        {
            lock (_datas)
            {
                if (_datas.Count == 0)
                {
                    throw new InvalidOperationException("Queue is empty");
                }
                return _datas.Last.Value;
            }
        }
    }
}
