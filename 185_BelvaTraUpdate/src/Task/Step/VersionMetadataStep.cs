/*
 * Runs the base step first, then takes the VersionMetadata from the context and keeps it in
 * Metadata. When none is present, it raises InvalidArgs and ends the chain by not calling next.
 */
using System;
using BelvaTra.Update.Model;

namespace BelvaTra.Update.Task.Step
{
    class VersionMetadataStep : UpdateRecordTaskStep
    {
        public VersionMetadata Metadata { get; private set; }
        
        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context,() =>
            {
                Metadata = context.GetContent<VersionMetadata>();
                if (Metadata == null)
                {
                    context.RaiseError(ErrorType.InvalidArgs, $"Invalid Version Metadata!");
                    return;
                }

                next();
            });
        }
    }
}
