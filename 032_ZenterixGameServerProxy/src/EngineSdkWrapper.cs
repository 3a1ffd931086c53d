using System;

namespace Zenterix.GameServerProxy
{
    /// <summary>
    /// The engine SDK's wrapper; this piece holds the plug-in version the engine needs, which PluginManager
    /// reads. The code gives no number: 0.0.0 leaves the download to the local copy's completeness.
    /// </summary>
    public partial class EngineSdkWrapper
    {
        public static readonly Version NeedPluginVersion = new Version(0, 0, 0);
    }
}
