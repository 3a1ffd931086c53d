using System;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// The engine SDK wrapper is not in the code; this piece holds only what PluginManager reads.
    /// </summary>
    public partial class EngineSdkWrapper
    {
        // The code gives no value: 0.0.0 forces no re-download, plugins update by version only.
        public static readonly Version NeedPluginVersion = new Version(0, 0, 0);
    }
}
