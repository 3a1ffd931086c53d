/*
 * A task scheduler that runs queued tasks only on its own fixed set of background threads, all
 * sharing one blocking queue. Tasks are never run inline on the caller's thread.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zenterix.JiaoyouPage.ImageAnimation
{
    internal class SchedulerBase : TaskScheduler
    {
        private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        public SchedulerBase(int iThreads, ThreadPriority priority)
        {
            for(var i = 0; i < iThreads; i++)
                new Thread(DoRun) {IsBackground = true, Priority = priority}.Start();
        }

        private void DoRun()
        {
            try
            {
                // A timeout of -1 blocks without limit, so each thread sleeps until a task
                // arrives. The loop ends only when TryTake reports false.
                while(m_queue.TryTake(out var task, -1))
                    try
                    {
                        if(task != null) TryExecuteTask(task);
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
            m_queue?.Add(task);
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }
    }
}
