/*
 * Adds the update record from the context to the data a component step can use. It fails with
 * InvalidArgs unless an earlier step, such as LoadComponentConfig, has put a record there; steps
 * like CheckCanUpload and CreateProcess rely on that order.
 */
using BelvaTra.Update.Model;
using System;

namespace BelvaTra.Update.Task.Step
{
    internal class UpdateRecordTaskStep : ComponentTaskStep
    {
        protected UpdateRecord UpdateRecord
        {
            get;
            private set;
        }

        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                UpdateRecord = context.GetContent<UpdateRecord>();
                if (UpdateRecord == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, "Invalid Update Record!",context);
                    return;
                }
                next();
            });
        }
    }
}
