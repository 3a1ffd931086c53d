using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;

namespace BelvaTra.Scheduler
{
    public static class TaskService
    {
        /// <summary>Shared background threads for general work.</summary>
        public static readonly TaskScheduler Current = new FxTaskScheduler(4);

        /// <summary>One shared thread, for work that must keep its order.</summary>
        public static readonly TaskScheduler OneTask = new FxTaskScheduler(1);

        public static TaskScheduler CreateNewScheduler(int threadCount, ThreadPriority priority)
        {
            return new FxTaskScheduler(threadCount, priority);
        }
    }
}
