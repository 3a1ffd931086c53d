/*
 * One step in a task chain: it works on the shared TaskContext and calls next to pass control on.
 */
using System;

namespace BelvaTra.Update.Task.Step
{
    public interface ITaskStep
    {
        void ExecuteStep(TaskContext context, Action next);
    }
}
