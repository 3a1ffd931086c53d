/*
 * Runs tasks on a fixed set of dedicated threads fed from one blocking queue. QueueTask adds to
 * the queue, and each thread started in the constructor loops in DoRun, taking and executing
 * tasks. Inlining is refused, so every task runs on one of those threads. GetScheduledTasks
 * exposes the queue to debuggers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Log;

namespace Zenterix.Advertise.ViewModel
{
    /// <summary>
    /// 调度器
    /// </summary>
    class SchedulerBase : TaskScheduler
    {
        /// <summary>
        /// Unbounded queue shared by all worker threads, so adding a task does not block.
        /// </summary>
        private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="iThreads">线程数</param>
        /// <param name="priority">线程优先级</param>
        public SchedulerBase(int iThreads, ThreadPriority priority)
        {
            // Threads start immediately and loop for the life of the process; iThreads is the most
            // tasks that run at once.
            for (int i = 0; i < iThreads; i++)
            {
                new Thread(DoRun)
                {
                    IsBackground = true,  // So that the app doesn't need to wait for this thread to complete
                    Priority = priority
                }.Start();
            }
        }

        /// <summary>
        /// 线程处理
        /// </summary>
        private void DoRun()
        {
            try
            {
                while (true)
                {
                    // With Timeout.Infinite this blocks until a task arrives. It returns false
                    // only once the queue is marked complete for adding and is empty, which ends
                    // the thread.
                    if (m_queue.TryTake(out Task? task, Timeout.Infinite))
                    {
                        try
                        {
                            if (task != null)
                            {
                                // TryExecuteTask stores a task's own exception in the Task, so the
                                // catch here only sees errors from the call itself.
                                TryExecuteTask(task);
                            }
                        }
                        catch (Exception e)
                        {
                            LogUtils.Error("Advertise", $"广告下载模块：" + e.Message, 2);
                        }
                    }
                    else // shutdown queue
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"广告下载模块：" + ex.Message, 2);
            }
        }

        /// <summary>
        /// 当调试器或诊断工具将当前任务计划程序队列中的任务列表公开给调试器或诊断工具时，如果任务无法内联到当前线程中，则会调用该任务。必须从将当前计划任务的线程使用该方法。
        /// </summary>
        /// <returns>可枚举对象</returns>
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            // Debuggers see the live queue rather than a copy.
            return m_queue;
        }

        /// <summary>
        /// 将 Task 添加到该计划程序中。
        /// </summary>
        /// <param name="task">要添加的 Task。</param>
        protected override void QueueTask(Task task)
        {
            m_queue?.Add(task);
        }

        /// <summary>
        /// 确定是否可以在当前线程上内联化任务
        /// </summary>
        /// <param name="task">任务</param>
        /// <param name="taskWasPreviouslyQueued">true，如果任务先前形成排队，则为 false</param>
        /// <returns></returns>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Returning false keeps tasks off the calling thread, so long blocking waits run only
            // on this scheduler's threads.
            return false;
        }
    }
}
