/*
 * Records the newly installed version as current, using the present time as both its update
 * timestamp and the record's last update time. It then adds the version to the history and deletes
 * the directories of versions pushed out by the history limit. Exceptions are caught and ignored,
 * so next() always runs afterwards.
 */
using BelvaTra.Update.Component;
using BelvaTra.Update.Model;
using System;
using System.Security.Cryptography;
using System.IO;
using BelvaTra.Update.Task.Step;
using BelvaTra.Update.Utility;

namespace BelvaTra.Update.Task.Step
{
    internal class UpdateConfig : VersionMetadataStep
    {
        public override void ExecuteStep(TaskContext context, Action next)
        {
            base.ExecuteStep(context, () =>
            {
                UpdateComponentConfig(Metadata.Version);
                next();
            });
        }


        private void UpdateComponentConfig(string newVersion)
        {
            try
            {
                var historyVersionCtrl = new HistoryVersionControl();
                historyVersionCtrl.HistoryVersionLimit = CurrentSettings.GetHistoryVersionLimit();

                var latestVersion = ComponentVersion.NewVersion(newVersion);

                UpdateRecord.CurrentVersion = latestVersion;
                // On later runs, CheckCanUpload measures the interval from the LastUpdateTime set
                // here.
                UpdateRecord.CurrentVersion.UpdateTimestamp = DateTime.Now;
                UpdateRecord.LastUpdateTime = DateTime.Now;

                var willRemoveHistoryVersion = historyVersionCtrl.PushNewHistoryVersion(UpdateRecord, latestVersion);
                if (willRemoveHistoryVersion == null)
                {
                    return;
                }

                foreach (var willRemove in willRemoveHistoryVersion)
                {
                    // Entries marked default are skipped, so only non-default versions lose their
                    // directories.
                    if (!willRemove.IsDefault)
                    {
                        var versionDir = CurrentComponent.GetVersionDir(willRemove.Version);
                        if (Directory.Exists(versionDir))
                        {
                            Directory.Delete(versionDir, true);
                        }
                    }
                }

            }
            catch
            {

            }
        }

    }
}
