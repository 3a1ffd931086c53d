/*
 * Supplies the client version, the update host, the timeout, the check interval and how many
 * history versions to keep.
 */
using System;

namespace BelvaTra.Update.Setting
{
    public interface IUpdateSettings
    {
        string GetClientVersion();
        string GetUpdateHost();

        int GetUpdateTimeout();

        TimeSpan GetUpdateInterval();

        int GetHistoryVersionLimit();
    }
}
