/*
 * Keeps an update record's history newest-first and returns the versions trimmed from its end, so
 * the caller can delete their files.
 */
using BelvaTra.Update.Model;
using System.Collections.Generic;

namespace BelvaTra.Update.Utility
{
    /// <summary>
    /// 历史版本控制器
    /// </summary>
    internal class HistoryVersionControl
    {
        public int HistoryVersionLimit
        {
            get;
            set;
        }

        public List<ComponentVersion> PushNewHistoryVersion(UpdateRecord updateRecord, ComponentVersion newComponentVersion)
        {
            // A default version is not added to the history, and nothing is removed.
            if (newComponentVersion.IsDefault)
            {
                return null;
            }

            List<ComponentVersion> willRemoveHistoryVersion = null;

            try
            {
                var historyVersions = updateRecord.HistoryVersions;
                historyVersions.Insert(0, newComponentVersion);

                // With a limit of 3 and history v3, v2, v1, pushing v4 gives v4, v3, v2 and
                // returns v1. A limit of 0 or less empties the list, including the new version.
                // Null is returned when nothing was removed.
                while (historyVersions.Count > 0 && historyVersions.Count > HistoryVersionLimit)
                {
                    if (willRemoveHistoryVersion == null)
                    {
                        willRemoveHistoryVersion = new List<ComponentVersion>();
                    }

                    willRemoveHistoryVersion.Add(historyVersions[historyVersions.Count - 1]);
                    historyVersions.RemoveAt(historyVersions.Count - 1);
                }
            }
            catch
            {

            }

            return willRemoveHistoryVersion;
        }
    }
}
