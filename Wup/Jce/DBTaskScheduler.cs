using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Wup.Jce
{
    /// <summary>
    /// Runs the IM's local database work one task at a time, in order, on one background thread,
    /// so a database context is never used from two threads at once.
    /// </summary>
    public sealed class DBTaskScheduler : TaskScheduler
    {
        public static DBTaskScheduler Current { get; } = new DBTaskScheduler();

        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly Thread thread;

        private DBTaskScheduler()
        {
            thread = new Thread(() =>
            {
                foreach (var t in tasks.GetConsumingEnumerable())
                {
                    TryExecuteTask(t);
                }
            });
            thread.IsBackground = true;
            thread.Name = "DBTaskScheduler";
            thread.Start();
        }

        public override int MaximumConcurrencyLevel => 1;

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return Thread.CurrentThread == thread && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return tasks.ToArray();
        }
    }
}
