/*
 * Lets the chain continue only when more time than the configured interval has passed since the
 * record's last update; otherwise it raises ConditionFailed and no later step runs. For example,
 * with a one-hour interval and a last update 30 minutes ago, the step fails.
 */
using BelvaTra.Update.Task.Step;
using System;

namespace BelvaTra.Update.Task.Step
{
    internal class CheckCanUpload : UpdateRecordTaskStep
    {
        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                if ((DateTime.Now - UpdateRecord.LastUpdateTime) > CurrentSettings.GetUpdateInterval())
                {
                    next();
                    return;
                }

                context.RaiseError(ErrorType.ConditionFailed, "Update Internal NOT Reached!", ComponentUpdateTask.UpdateErrorType.CheckCanUpdateError);
            });
        }
    }
}
