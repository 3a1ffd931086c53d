/*
 * Minimal contract for an update task: a single call starts its execution.
 */
namespace BelvaTra.Update.Task
{
    public interface ITask
    {
        void StartExecuteTask();
    }
}
