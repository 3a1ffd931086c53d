/*
 * Holds one component's current version, its earlier versions and its last update time.
 */
using System;
using System.Collections.Generic;

namespace BelvaTra.Update.Model
{
    class UpdateRecord
    {
        public ComponentVersion CurrentVersion { get; set; } = ComponentVersion.Default;
        
        public List<ComponentVersion> HistoryVersions { get; set; } = new List<ComponentVersion>();
        
        public DateTime LastUpdateTime { get; set; } = new DateTime(0);
        
        /// <summary>
        /// Joins the version name, the culture-formatted time and the history count with dashes,
        /// such as "1.2-&lt;time&gt;-3".
        /// </summary>
        public string Snapshot()
        {
            return $"{CurrentVersion.Version}-{LastUpdateTime}-{HistoryVersions.Count}";
        }
    }
}
