using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BelvaTra.Dispatcher
{
    /// <summary>
    /// Runs tasks on its own fixed set of background threads, first in, first out; with one
    /// thread the tasks run strictly in queue order.
    /// </summary>
    public class FxTaskScheduler : TaskScheduler, IDisposable
    {
        private readonly BlockingCollection<Task> _tasks = new BlockingCollection<Task>();
        private readonly List<Thread> _threads = new List<Thread>();

        public FxTaskScheduler(int threadCount, ThreadPriority priority = ThreadPriority.Normal)
        {
            if (threadCount < 1)
                throw new ArgumentOutOfRangeException(nameof(threadCount));

            for (int i = 0; i < threadCount; i++)
            {
                var thread = new Thread(Run) { IsBackground = true, Priority = priority, Name = "FxTaskScheduler" };
                _threads.Add(thread);
                thread.Start();
            }
        }

        public override int MaximumConcurrencyLevel => _threads.Count;

        private void Run()
        {
            foreach (var task in _tasks.GetConsumingEnumerable())
            {
                TryExecuteTask(task);
            }
        }

        protected override void QueueTask(Task task)
        {
            _tasks.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Inline only on our own threads and only if not queued, so the order is kept.
            return !taskWasPreviouslyQueued && _threads.Contains(Thread.CurrentThread) && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return _tasks.ToArray();
        }

        public void Dispose()
        {
            _tasks.CompleteAdding();
        }
    }
}
