/*
 * Root of every step: it fetches the owning task from the context, which StepGroupTask registers
 * first, and only then calls next. Because of this, a derived step's own checks run inside that
 * continuation.
 */
using System;

namespace BelvaTra.Update.Task.Step
{
    abstract class BaseTaskStep : ITaskStep
    {
        protected ITask CurrentTask
        {
            get;
            private set;
        }

        public virtual void ExecuteStep(TaskContext context, Action next)
        {
            CurrentTask = context.GetContent<ITask>();
            if (CurrentTask == null)
            {
                context.RaiseError(ErrorType.InvalidArgs, "Invalid Task Object!",context);
                return;
            }
            next();
        }
    }
}
