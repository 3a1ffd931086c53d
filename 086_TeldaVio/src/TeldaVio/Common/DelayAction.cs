/*
 * Runs a callback on a given dispatcher after a delay, using a one-shot threading timer that stays
 * idle until the first Defer call. Each Defer restarts the wait. The callback receives the
 * instance itself, so it can call Defer again to schedule another run. Dispose stops all further
 * runs.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace TeldaVio.Common
{
    /// <summary>
    /// 延迟任务
    /// </summary>
    public sealed class DelayAction : IDisposable
    {
        private DelayAction(Action<DelayAction> action, Dispatcher cur_dispatcher)
        {
            // The single-argument Timer constructor leaves both due time and period infinite, so
            // nothing fires before Defer is called.
            DelayTimer = new System.Threading.Timer((s) =>
            {
                // Invoke blocks the timer thread until the action finishes on the dispatcher
                // thread. With a null dispatcher the action is never run.
                cur_dispatcher?.Invoke(() =>
                {
                    action(this);
                });
            });
        }
        /// <summary>
        /// 创建使用，不释放很可能造成调用时候 <seealso cref="ObjectDisposedException"/> 
        /// </summary>
        /// <param name="action">参数是自己，在函数内部可以决定下次时间</param>
        /// <returns>不再需要可以释放</returns>
        public static DelayAction Create(Action<DelayAction> action, Dispatcher cur_dispatcher)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            return new DelayAction(action, cur_dispatcher);
        }
        /// <summary>
        /// 延迟执行，再次调用会重新计时
        /// </summary>
        /// <param name="delay">延迟时间，负数，零立刻执行，需要小于 <seealso cref=" System.Threading.Timeout.InfiniteTimeSpan"/> </param>
        public void Defer(TimeSpan delay)
        {
            // The infinite period makes every schedule fire once, and a new call replaces any
            // pending due time. After Dispose this throws ObjectDisposedException.
            DelayTimer.Change(delay, System.Threading.Timeout.InfiniteTimeSpan);
        }
        /// <summary>
        /// 计划任务
        /// </summary>
        readonly  System.Threading.Timer DelayTimer;
        /// <summary>
        /// 是否释放过了
        /// </summary>
        private bool IsDisposed = false;
        public void Dispose()
        {
            // Repeated Dispose calls return here, so the timer is disposed only once.
            if (IsDisposed)
            {
                return;
            }
            IsDisposed = true;
            DelayTimer.Dispose();
        }
    }

}
