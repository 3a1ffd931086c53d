using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZENROLIX.Scheduler
{
    /// <summary>
    /// Runs tasks on a fixed number of background threads of the given priority, so image file
    /// and download work never takes thread-pool threads from the UI.
    /// </summary>
    public class FxSchedulerBase : TaskScheduler
    {
        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly int threadCount;

        public FxSchedulerBase(int threadCount, ThreadPriority priority)
        {
            this.threadCount = threadCount;
            for (int i = 0; i < threadCount; i++)
            {
                var t = new Thread(() =>
                {
                    foreach (var task in tasks.GetConsumingEnumerable())
                    {
                        TryExecuteTask(task);
                    }
                });
                t.IsBackground = true;
                t.Priority = priority;
                t.Start();
            }
        }

        public override int MaximumConcurrencyLevel => threadCount;

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return tasks.ToArray();
        }
    }
}
