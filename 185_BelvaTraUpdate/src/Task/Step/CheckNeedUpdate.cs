/*
 * Continues only when the offered version is strictly newer than the installed one. When it is
 * not, the step neither calls next nor raises an error, so the chain ends quietly.
 */
using System;
using BelvaTra.Update.Task.Step;
using BelvaTra.Update.Utility;
using Logging = BelvaTra.Log.Logging;

namespace BelvaTra.Update.Task.Step
{
    internal class CheckNeedUpdate : VersionMetadataStep
    {
        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                var isNeedUpdate = IsNeedUpdate();
                Logging.Impl.Info($"need update:{isNeedUpdate}");
                if (isNeedUpdate)
                {
                    next();
                }
            });
        }

        private bool IsNeedUpdate()
        {
            // A record marked default means the bundled version is installed, so its number comes
            // from the component. For example, installed 1.2.0 against offered 1.3.0 compares to
            // -1 and the update proceeds, while equal versions give 0 and the chain stops.
            var latestVersion = UpdateRecord.CurrentVersion.Version;
            if (UpdateRecord.CurrentVersion.IsDefault)
            {
                latestVersion = CurrentComponent.GetDefaultVersion();
            }
            return ComponentHelper.CompareVersion(latestVersion, Metadata.Version) < 0;
        }
    }
}
