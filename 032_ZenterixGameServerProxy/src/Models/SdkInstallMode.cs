namespace Zenterix.GameServerProxy.Models
{
    // support sdk mode
    public enum SdkInstallMode
    {
        /// <summary>
        /// Install modes supported by the SDK.
        /// </summary>
        Normal,
        Auto,
        Silent
    }
}
