/*
 * Makes the component and settings from the shared context available to every derived step,
 * checking them after the base has found the task. A step that raises an error returns without
 * calling next, which ends the chain.
 */
using System;
using BelvaTra.Update.Component;
using BelvaTra.Update.Setting;

namespace BelvaTra.Update.Task.Step
{
    internal class ComponentTaskStep : BaseTaskStep
    {
        protected IComponent CurrentComponent
        {
            get;
            private set;
        }

        protected IUpdateSettings CurrentSettings
        {
            get;
            private set;
        }

        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                // GetContent returns the first matching object, so this is the IComponent put in
                // by the task's StartExecuteTask or by the caller.
                CurrentComponent = context.GetContent<IComponent>();
                if (CurrentComponent == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "Invalid Component Object!",context);
                    return;
                }

                CurrentSettings = context.GetContent<IUpdateSettings>();
                if (CurrentComponent == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "Invalid Settings Object!",context);
                    return;
                }

                next();
            });
        }
    }
}
