/*
 * Runs tasks on a fixed set of dedicated background threads at a chosen priority. QueueTask puts
 * each task in a shared blocking queue, and every thread loops taking tasks first in, first out
 * and executing them; inline execution is refused, so all tasks pass through the queue.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BelvaTra.LoginProxy.Utils
{
    public class SchedulerBase : TaskScheduler
    {
        public SchedulerBase(int iThreads, ThreadPriority priority)
        {
            try
            {
                for (int i = 0; i < iThreads; i++)
                {
                    // Background threads do not keep the process alive once foreground threads
                    // end.
                    var thread = new Thread(DoRun)
                    {
                        IsBackground = true,
                        Priority = priority
                    };
                    thread.Start();
                }
            }
            catch
            {
            }
        }

        private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        private void DoRun()
        {
            try
            {
                // A timeout of -1 blocks until a task arrives, so idle threads wait rather than
                // spin.
                while (m_queue.TryTake(out var task, -1))
                    try
                    {
                        TryExecuteTask(task);
                    }
                    catch
                    {
                    }
            }
            catch
            {
            }
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return m_queue;
        }

        protected override void QueueTask(Task task)
        {
            m_queue.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Returning false keeps a waiting caller from running the task on its own thread.
            return false;
        }
    }
}
