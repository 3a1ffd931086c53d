/*
 * Preset settings that point updates at a local web server, with a 10 second timeout expressed as
 * 10000 milliseconds, a 12 hour interval and two kept history versions.
 */
using System;

namespace BelvaTra.Update.Setting
{
    public class LocalhostDebugSettings : PropertyUpdateSettings
    {
        public LocalhostDebugSettings()
        {
            UpdateHost = "http://localhost/huyapc/update";
            UpdateTimeout = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
            UpdateInterval = TimeSpan.FromHours(12);
            HistoryVersionLimit = 2;
        }
    }
}
